/*
 * Builds and sends batches of unit add, update and delete requests from UnitInfo rows, grouped
 * first by media ID and then by account name. Each public method makes up to five attempts. In
 * each attempt, a preparation pass checks every row, marks rejected rows with OperateResult "忽略"
 * and a message, and builds per-media, per-account collections of objects to send, with
 * index-aligned lists of the rows they came from. A sending pass then submits each collection
 * through the account's client service and folds the results back into the rows and a summary
 * OperateInfo. Rows that already carry an OperateResult are skipped, so a retry only queues rows
 * still unresolved. When adding, missing plans can be queued and sent before the units. The
 * errData map persists across calls on one instance and remembers accounts whose lookup reported a
 * system error.
 */
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Entity;
using NorraTor.Function;
using FennoRix;
using SEAPICommons;
using SEAPICommons.common;
using SEAPICommons.common.Entity.baiduV3;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorraTor.RENTETIX.Operate
{
    /// <summary>
    /// Members called here but not defined in this class, such as AddPlan, the dictionary overload
    /// of AddUnit, ResetResult, AnalyseResult, GetResult, GetErrorMsg and getErrPreFix, come from
    /// its base type. An instance keeps errData between calls, so reusing one instance carries
    /// account errors forward.
    /// </summary>
    public class UnitOperate : BaseOperate
    {
        /// <summary>
        /// Sums the lengths of every row list in a media → account → rows map, skipping null lists;
        /// a null or empty map gives 0. Example: media 1 with account lists of 2 and 0 rows, plus
        /// media 2 with one list of 3 rows, gives 5.
        /// </summary>
        private int GetOpCnt(Dictionary<int, Dictionary<string, List<OperateInfo>>> dic)
        {
            int count = 0;

            if (dic != null && dic.Keys.Count > 0)
            {
                List<OperateInfo> infos;

                foreach (int key in dic.Keys)
                {
                    foreach (string acc in dic[key].Keys)
                    {
                        infos = dic[key][acc];

                        if (infos != null && infos.Count > 0)
                        {
                            count += infos.Count;
                        }
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Adds units from the given rows and creates missing plans only when needAddPlan is true.
        /// newPlanCnt is set once AddPlan returns and stays 0 if no attempt gets that far. The
        /// returned summary describes only the last attempt, because each attempt starts a fresh
        /// OperateInfo.
        /// </summary>
        public OperateInfo AddUnit(List<OperateInfo> units, bool needAddPlan, out int newPlanCnt)
        {
            OperateInfo opInfo = new OperateInfo();
            newPlanCnt = 0;

            #region 预处理数据
            // tryCnt counts failed attempts. A throw in either preparation or sending adds one,
            // and five failures end the loop.
            int tryCnt = 0;

            while (tryCnt < 5)
            {
                // Stays true unless preparation throws; in that case sending is skipped and the
                // loop starts the next attempt.
                bool isPrepared = true;

                //本次循环的新的OperateInfo
                opInfo = new OperateInfo();

                // The four maps share the key shape media ID → account name. planDic and unitDic
                // hold the objects to send, and planInfoList and infoList hold the source rows.
                // All four are rebuilt on every attempt, so nothing queued by a failed attempt is
                // carried over.
                Dictionary<int, Dictionary<string, SEPlanCollection>> planDic = new Dictionary<int, Dictionary<string, SEPlanCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> planInfoList = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                Dictionary<int, Dictionary<string, SEUnitCollection>> unitDic = new Dictionary<int, Dictionary<string, SEUnitCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> infoList = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                try
                {
                    UnitInfo unit;
                    string accName, planName, unitName, pause;
                    AGAPI api;
                    long planId;
                    SEUnit seUnit;
                    double ratio, ratioPc;
                    SEPlan plan;

                    // Rows that already have an OperateResult, whether from the caller or from an
                    // earlier attempt, are passed over. The rest must pass checkUnit_Add, which
                    // marks its own rejections as "忽略".
                    for (int i = 0; i < units.Count; i++)
                    {
                        unit = units[i] as UnitInfo;

                        if (!string.IsNullOrEmpty(unit.OperateResult))
                        {
                            continue;
                        }
                        else if (!checkUnit_Add(unit))
                        {
                            // The rejected row's error text is collected into this attempt's
                            // summary.
                            opInfo.OperateMsg += GetErrorMsg(units[i]);
                            continue;
                        }

                        accName = unit.AccName;
                        planName = unit.PlanName;
                        unitName = unit.Name;
                        pause = unit.Pause;

                        // The per-media maps are created on first use. Below, the per-account
                        // entries are created in pairs, so an object collection and its row list
                        // always exist together.
                        if (!planDic.ContainsKey(unit.MediaID))
                        {
                            planDic.Add(unit.MediaID, new Dictionary<string, SEPlanCollection>());
                        }
                        if (!planInfoList.ContainsKey(unit.MediaID))
                        {
                            planInfoList.Add(unit.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }
                        if (!unitDic.ContainsKey(unit.MediaID))
                        {
                            unitDic.Add(unit.MediaID, new Dictionary<string, SEUnitCollection>());
                        }
                        if (!infoList.ContainsKey(unit.MediaID))
                        {
                            infoList.Add(unit.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }

                        if (!planDic[unit.MediaID].ContainsKey(accName))
                        {
                            planDic[unit.MediaID].Add(accName, new SEPlanCollection());
                            planInfoList[unit.MediaID].Add(accName, new List<OperateInfo>());
                        }
                        if (!unitDic[unit.MediaID].ContainsKey(accName))
                        {
                            unitDic[unit.MediaID].Add(accName, new SEUnitCollection());
                            infoList[unit.MediaID].Add(accName, new List<OperateInfo>());
                        }

                        #region 判断是否已存在

                        // Only this attempt's batch for the account is checked, by plan name, unit
                        // name and media ID. Example: two rows "P1"/"U1" for the same account
                        // queue the first one; the second is ignored with "不许重复添加单元".
                        if (unitDic[unit.MediaID][accName].Contains(planName, unitName, unit.MediaID))
                        {
                            unit.OperateResult = "忽略";
                            unit.OperateMsg = "不许重复添加单元";

                            opInfo.OperateMsg += GetErrorMsg(units[i]);
                            continue;
                        }

                        #endregion

                        // checkUnit_Add has already rejected rows whose account lookup gave no
                        // API. A plan ID above 0 from GetPlanIdByName is taken to mean the plan
                        // exists.
                        api = AGAPICache.GetAPIPro(unit.MediaID, accName);
                        planId = api.clService.GetPlanIdByName(planName);

                        // A plan that is not found is acceptable only when needAddPlan is true.
                        // Otherwise the row falls to the else branch and is ignored with
                        // "推广计划不存在".
                        if (planId > 0 || needAddPlan)
                        {
                            #region 创建新对象

                            seUnit = new SEUnit();
                            //计划名称
                            seUnit.PlanName = planName;
                            //单元名称
                            seUnit.UnitName = unitName;
                            seUnit.UnitNameSpecified = true;
                            //出价
                            seUnit.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unit.MediaID);
                            // Every new unit gets the media's default max price, because the row
                            // supplies no bid of its own.
                            seUnit.MaxPriceSpecified = true;
                            //unit优化小助手
                            seUnit.UnitLine = unit.LineNum;
                            //单元暂停
                            seUnit.Pause = pause == "暂停";
                            // PauseStatus is Update only for the exact words "暂停" or "启用"; any
                            // other text, including empty, gives -1. Pause is true only for "暂停".
                            // Example: "启用" gives Pause false with Update; "" gives Pause false
                            // with -1.
                            seUnit.PauseStatus = (pause == "暂停" || pause == "启用") ? (int)ObjectUpdateStatus.Update : -1;

                            //移动出价比例
                            ratio = 1;
                            // The mobile ratio is sent only when the text parses, rounded to two
                            // places; "1.256" goes out as 1.26. checkUnit_Add has already limited
                            // parsable values to 0.1–10. An empty value leaves PriceRatioSpecified
                            // unset.
                            if (!string.IsNullOrEmpty(unit.PriceRatio)
                                && double.TryParse(unit.PriceRatio, out ratio))
                            {
                                seUnit.PriceRatio = Math.Round(ratio, 2);
                                seUnit.PriceRatioSpecified = true;
                            }
                            //PC出价比例
                            ratioPc = 1;
                            // checkUnit_Add does not range-check the PC ratio, so any parsable
                            // number is rounded and sent. Example: "20.004" goes out as 20.
                            if (!string.IsNullOrEmpty(unit.PcPriceRatioStr)
                                && double.TryParse(unit.PcPriceRatioStr, out ratioPc))
                            {
                                seUnit.PcPriceRatio = Math.Round(ratioPc, 2);
                                seUnit.PcPriceRatioSpecified = true;
                            }

                            #endregion

                            // A unit under an existing plan is tied to it by ID. A unit under a
                            // new plan carries only PlanName, which is why the plan batch is sent
                            // before the unit batch below.
                            if (planId > 0)
                            {
                                #region 已经存在的计划

                                //计划ID
                                seUnit.PlanId = planId;
                                #endregion
                            }
                            else if (!planDic[unit.MediaID][accName].Contains(planName, unit.MediaID))
                            {
                                #region 尚不存在的计划

                                // A new plan is queued once per plan name, media and account.
                                // Later rows for the same plan add only their units. planInfoList
                                // keeps just the first row that referenced the plan.
                                plan = new SEPlan();
                                //计划名称
                                plan.PlanName = planName;
                                plan.PlanNameSpecified = true;
                                //预算
                                plan.Budget = DefaultSettings.GetDefaultPlanBudget(unit.MediaID);
                                plan.BudgetSpecified = true;
                                //暂停
                                plan.Pause = DefaultSettings.GetDefaultPause(unit.MediaID);
                                // A new plan takes its budget, pause and ratio from
                                // DefaultSettings for the media, not from the row. PauseStatus is
                                // always Update, so the default pause state is applied on
                                // creation.
                                plan.PauseStatus = (int)ObjectUpdateStatus.Update;
                                //推广设备
                                plan.Device = DeviceKey.All;
                                plan.DeviceSpecified = true;
                                //计划投放方式
                                plan.ShowProb = 1;
                                plan.ShowProbSpecified = true;

                                //百度出价优先方式
                                if (unit.MediaID == 1)
                                {
                                    // For media ID 1, the default ratio goes to the PC or the
                                    // mobile ratio according to the configured bid preference.
                                    // Every other media gets it as PriceRatio.
                                    plan.BidPrefer = DefaultSettings.bidPrefer;
                                    plan.BidPreferSpecified = true;

                                    if (plan.BidPrefer == (int)BidPrefer.PcPriority)
                                    {
                                        plan.PcPriceRatio = DefaultSettings.GetDefaultRatio(unit.MediaID);
                                        plan.PcPriceRatioSpecified = true;
                                    }
                                    else
                                    {
                                        plan.PriceRatio = DefaultSettings.GetDefaultRatio(unit.MediaID);
                                        plan.PriceRatioSpecified = true;
                                    }
                                }
                                else
                                {
                                    plan.PriceRatio = DefaultSettings.GetDefaultRatio(unit.MediaID);
                                    plan.PriceRatioSpecified = true;
                                }

                                //计划优化小助手
                                plan.PlanLine = unit.LineNum;

                                // The plan and the row that triggered it are added together, so
                                // planInfoList stays index-aligned with planDic.
                                planDic[unit.MediaID][accName].Add(plan);
                                planInfoList[unit.MediaID][accName].Add(unit);
                                #endregion
                            }

                            //单元
                            unitDic[unit.MediaID][accName].Add(seUnit);
                            // Each queued SEUnit and its row are appended in the same step, which
                            // keeps unitDic and infoList index-aligned per account.
                            infoList[unit.MediaID][accName].Add(unit);
                        }
                        else
                        {
                            unit.OperateResult = "忽略";
                            unit.OperateMsg = "推广计划不存在";

                            opInfo.OperateMsg += GetErrorMsg(units[i]);
                            continue;
                        }
                    }
                }
                catch (Exception exc)
                {
                    // A throw anywhere in preparation drops this attempt's maps and summary. Rows
                    // marked before the throw keep their OperateResult and are skipped on the next
                    // attempt.
                    isPrepared = false;

                    tryCnt++;
                    CLLog.Error("添加单元.预处理数据时发生错误！", exc);
                    opInfo.OperateMsg += string.Format("第{0}次操作\r\n添加单元.预处理数据时发生错误！错误原因：\r\n{1}", tryCnt, exc.Message);

                    // Waits one second before the next attempt.
                    System.Threading.Thread.Sleep(1000);
                }
                #endregion

                if (isPrepared)
                {
                    try
                    {
                        #region 添加单元

                        //1、计划
                        opInfo.OperateMsg += AddPlan(planDic, planInfoList, true);
                        // Counts rows queued in planInfoList, which is one per new plan, whatever
                        // AddPlan reported. Example: three rows sharing new plan "P1" plus one row
                        // for new plan "P2" give 2.
                        newPlanCnt = GetOpCnt(planInfoList);

                        // Runs after the plan batch and before the unit batch, both within the
                        // same try.
                        ResetResult(units);

                        // Pauses 400 ms between sending plans and sending units.
                        System.Threading.Thread.Sleep(400);

                        //2、单元
                        opInfo.OperateMsg += AddUnit(unitDic, infoList, false);

                        // Folds the row outcomes into opInfo once both batches have been sent.
                        AnalyseResult(opInfo, units);

                        #endregion
                    }
                    catch (Exception exc)
                    {
                        CLLog.Error("添加单元时发生错误！", exc);

                        // A failure while sending also counts as an attempt. continue restarts
                        // preparation, where rows that already hold a result are skipped, so only
                        // unresolved rows are queued again.
                        tryCnt++;
                        opInfo.OperateMsg += string.Format("第{0}次操作\r\n添加单元时发生错误！错误原因：\r\n{1}", tryCnt, exc.Message);

                        System.Threading.Thread.Sleep(1000);

                        continue;
                    }

                    // Reached only when a prepared attempt sends without throwing; it ends the
                    // retry loop.
                    break;
                }
            }

            // After five failed attempts, the summary is marked "错误". A successful attempt leaves
            // OperateResult as AnalyseResult set it.
            if (tryCnt >= 5)
            {
                opInfo.OperateResult = "错误";
            }

            return opInfo;
        }

        /// <summary>
        /// Uses the same five-attempt flow as AddUnit but never creates plans: a row is queued only
        /// when its plan already exists. Each account's units go out in one UpdateUnit call on its
        /// client service. Checks reuse checkUnit_Add, including the 0.1–10 mobile ratio range.
        /// </summary>
        public OperateInfo UpdateUnit(List<OperateInfo> units)
        {
            OperateInfo opInfo = new OperateInfo();

            #region 预处理数据
            int tryCnt = 0;

            while (tryCnt < 5)
            {
                bool isPrepared = true;

                //本次循环的新的OperateInfo
                opInfo = new OperateInfo();

                // Rebuilt on every attempt, so a retry queues only rows still without a result.
                Dictionary<int, Dictionary<string, SEUnitCollection>> unitDic = new Dictionary<int, Dictionary<string, SEUnitCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> infoList = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                try
                {
                    UnitInfo unit;
                    string accName, planName, unitName, pause;
                    AGAPI api;
                    long planId;
                    SEUnit seUnit;
                    double ratio, ratioPc;

                    for (int i = 0; i < units.Count; i++)
                    {
                        unit = units[i] as UnitInfo;

                        // Rows with a result from the caller or an earlier attempt are skipped.
                        // The rest are checked with the add rules.
                        if (!string.IsNullOrEmpty(unit.OperateResult))
                        {
                            continue;
                        }
                        else if (!checkUnit_Add(unit))
                        {
                            opInfo.OperateMsg += GetErrorMsg(units[i]);
                            continue;
                        }

                        accName = unit.AccName;
                        planName = unit.PlanName;
                        unitName = unit.Name;
                        pause = unit.Pause;

                        if (!unitDic.ContainsKey(unit.MediaID))
                        {
                            unitDic.Add(unit.MediaID, new Dictionary<string, SEUnitCollection>());
                        }
                        if (!infoList.ContainsKey(unit.MediaID))
                        {
                            infoList.Add(unit.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }

                        if (!unitDic[unit.MediaID].ContainsKey(accName))
                        {
                            unitDic[unit.MediaID].Add(accName, new SEUnitCollection());
                            infoList[unit.MediaID].Add(accName, new List<OperateInfo>());
                        }

                        api = AGAPICache.GetAPIPro(unit.MediaID, accName);
                        planId = api.clService.GetPlanIdByName(planName);

                        // Rows whose plan is not found are ignored with "推广计划不存在". A queued SEUnit
                        // carries PlanName but not PlanId.
                        if (planId > 0)
                        {
                            #region 新建对象

                            seUnit = new SEUnit();
                            //计划名称
                            seUnit.PlanName = planName;
                            //单元名称
                            seUnit.UnitName = unitName;
                            //Unit优化小助手
                            seUnit.UnitLine = unit.LineNum;
                            //单元暂停
                            seUnit.Pause = pause == "暂停";
                            // Unlike adding, any non-empty pause text marks the pause as changed.
                            // "暂停" pauses; any other non-empty text, such as "启用", sends Pause
                            // false; empty leaves PauseStatus at -1.
                            seUnit.PauseStatus = !string.IsNullOrEmpty(pause) ? (int)ObjectUpdateStatus.Update : -1;

                            //移动出价比例
                            ratio = 1;
                            if (!string.IsNullOrEmpty(unit.PriceRatio)
                                && double.TryParse(unit.PriceRatio, out ratio))
                            {
                                seUnit.PriceRatio = Math.Round(ratio, 2);
                                seUnit.PriceRatioSpecified = true;
                            }
                            else
                            {
                                // PriceRatioSpecified is cleared explicitly when no valid mobile
                                // ratio is given. The PC ratio has no such branch and is set only
                                // when it parses.
                                seUnit.PriceRatioSpecified = false;
                            }
                            //PC出价比例
                            ratioPc = 1;
                            if (!string.IsNullOrEmpty(unit.PcPriceRatioStr)
                                && double.TryParse(unit.PcPriceRatioStr, out ratioPc))
                            {
                                seUnit.PcPriceRatio = Math.Round(ratioPc, 2);
                                seUnit.PcPriceRatioSpecified = true;
                            }

                            #endregion

                            unitDic[unit.MediaID][accName].Add(seUnit);
                            infoList[unit.MediaID][accName].Add(unit);
                        }
                        else
                        {
                            unit.OperateResult = "忽略";
                            unit.OperateMsg = "推广计划不存在";

                            opInfo.OperateMsg += GetErrorMsg(units[i]);
                            continue;
                        }
                    }
                }
                catch (Exception exc)
                {
                    isPrepared = false;

                    tryCnt++;
                    CLLog.Error("更新单元.预处理数据时发生错误！", exc);
                    opInfo.OperateMsg += string.Format("第{0}次操作\r\n更新单元.预处理数据时发生错误！错误原因：\r\n{1}", tryCnt, exc.Message);

                    System.Threading.Thread.Sleep(1000);
                }
                #endregion

                if (isPrepared)
                {
                    try
                    {
                        #region 更新单元

                        // One batch is sent per media and account pair. An account whose API
                        // lookup now returns null is skipped, so this step gives its queued rows
                        // no result.
                        if (unitDic.Count > 0)
                        {
                            string errPreFix;
                            SEUnit[] objs;
                            OperResult result;
                            OperateInfo tmpInfo;

                            foreach (int media in unitDic.Keys)
                            {
                                foreach (string acc in unitDic[media].Keys)
                                {
                                    errPreFix = string.Empty;
                                    AGAPI api = AGAPICache.GetAPIPro(media, acc);

                                    if (api == null)
                                    {
                                        continue;
                                    }

                                    objs = unitDic[media][acc].ToArray();

                                    if (objs != null && objs.Length > 0)
                                    {
                                        // The prefix from the account's SE value goes to GetResult
                                        // together with the account's rows. Each account then adds
                                        // a line "【account账户更新单元】result" followed by its message.
                                        errPreFix = getErrPreFix(api.SE);

                                        //通过ClientService更新数据
                                        result = api.clService.UpdateUnit(objs);
                                        tmpInfo = GetResult(result, infoList[media][acc], errPreFix);
                                        opInfo.OperateMsg +=
                                             string.Format("【{0}账户更新单元】{1}\r\n{2}", acc, tmpInfo.OperateResult, tmpInfo.OperateMsg) + "\r\n";
                                    }
                                }
                            }
                        }

                        // Folds the per-row outcomes into the summary after every account batch
                        // has been sent.
                        AnalyseResult(opInfo, units);

                        #endregion
                    }
                    catch (Exception exc)
                    {
                        CLLog.Error("更新单元时发生错误！", exc);

                        // A sending failure counts as an attempt. The loop then re-prepares only
                        // rows still without a result.
                        tryCnt++;
                        opInfo.OperateMsg += string.Format("第{0}次操作\r\n更新单元时发生错误！错误原因：\r\n{1}", tryCnt, exc.Message);

                        System.Threading.Thread.Sleep(1000);

                        continue;
                    }

                    break;
                }
            }

            if (tryCnt >= 5)
            {
                opInfo.OperateResult = "错误";
            }

            return opInfo;
        }

        /// <summary>
        /// Uses the same five-attempt flow with checkUnit_Del, which has no ratio check. A row is
        /// queued only when its plan exists, and only with plan ID, plan name, unit name and line
        /// number.
        /// </summary>
        public OperateInfo DeleteUnit(List<OperateInfo> units)
        {
            OperateInfo opInfo = new OperateInfo();

            #region 预处理数据
            int tryCnt = 0;

            while (tryCnt < 5)
            {
                bool isPrepared = true;

                //本次循环的新的OperateInfo
                opInfo = new OperateInfo();

                Dictionary<int, Dictionary<string, SEUnitCollection>> unitDic = new Dictionary<int, Dictionary<string, SEUnitCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> infoList = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                try
                {
                    UnitInfo unit;
                    string accName, planName, unitName;
                    AGAPI api;
                    long planId;
                    SEUnit seUnit;

                    for (int i = 0; i < units.Count; i++)
                    {
                        unit = units[i] as UnitInfo;

                        // Rows already resolved are skipped; the rest must pass the delete checks.
                        if (!string.IsNullOrEmpty(unit.OperateResult))
                        {
                            continue;
                        }
                        else if (!checkUnit_Del(unit))
                        {
                            opInfo.OperateMsg += GetErrorMsg(units[i]);
                            continue;
                        }
                        
                        accName = unit.AccName;
                        planName = unit.PlanName;
                        unitName = unit.Name;

                        if (!unitDic.ContainsKey(unit.MediaID))
                        {
                            unitDic.Add(unit.MediaID, new Dictionary<string, SEUnitCollection>());
                        }
                        if (!infoList.ContainsKey(unit.MediaID))
                        {
                            infoList.Add(unit.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }

                        if (!unitDic[unit.MediaID].ContainsKey(accName))
                        {
                            unitDic[unit.MediaID].Add(accName, new SEUnitCollection());
                            infoList[unit.MediaID].Add(accName, new List<OperateInfo>());
                        }

                        api = AGAPICache.GetAPIPro(unit.MediaID, accName);
                        planId = api.clService.GetPlanIdByName(planName);

                        // Deletion needs a found plan; otherwise the row is ignored with
                        // "推广计划不存在".
                        if (planId > 0)
                        {
                            #region 创建新对象
                            seUnit = new SEUnit();
                            //设置计划ID
                            seUnit.PlanId = planId;
                            //设置计划名称
                            seUnit.PlanName = planName;
                            //设置单元名称
                            seUnit.UnitName = unitName;
                            //Unit优化小助手
                            seUnit.UnitLine = unit.LineNum;
                            #endregion

                            // The SEUnit and its row are appended together, keeping the
                            // per-account lists index-aligned.
                            unitDic[unit.MediaID][accName].Add(seUnit);
                            infoList[unit.MediaID][accName].Add(unit);
                        }
                        else
                        {
                            unit.OperateResult = "忽略";
                            unit.OperateMsg = "推广计划不存在";

                            opInfo.OperateMsg += GetErrorMsg(units[i]);
                            continue;
                        }
                    }
                }
                catch (Exception exc)
                {
                    isPrepared = false;

                    tryCnt++;
                    CLLog.Error("删除单元.预处理数据时发生错误！", exc);
                    opInfo.OperateMsg += string.Format("第{0}次操作\r\n删除单元.预处理数据时发生错误！错误原因：\r\n{1}", tryCnt, exc.Message);

                    System.Threading.Thread.Sleep(1000);
                }
                #endregion

                if (isPrepared)
                {
                    try
                    {
                        #region 删除单元

                        // One delete batch is sent per media and account pair. Accounts whose API
                        // lookup returns null at this point are skipped.
                        if (unitDic.Count > 0)
                        {
                            string errPreFix;
                            SEUnit[] objs;
                            OperResult result;
                            OperateInfo tmpInfo;

                            foreach (int media in unitDic.Keys)
                            {
                                foreach (string acc in unitDic[media].Keys)
                                {
                                    errPreFix = string.Empty;
                                    AGAPI api = AGAPICache.GetAPIPro(media, acc);

                                    if (api == null)
                                    {
                                        continue;
                                    }

                                    objs = unitDic[media][acc].ToArray();

                                    if (objs != null && objs.Length > 0)
                                    {
                                        errPreFix = getErrPreFix(api.SE);

                                        //通过ClientService删除数据
                                        result = api.clService.DeleteUnit(objs);
                                        // The account's rows and error prefix go to GetResult.
                                        // Each account then adds a "【account账户删除单元】" line to the
                                        // summary.
                                        tmpInfo = GetResult(result, infoList[media][acc], errPreFix);
                                        opInfo.OperateMsg +=
                                             string.Format("【{0}账户删除单元】{1}\r\n{2}", acc, tmpInfo.OperateResult, tmpInfo.OperateMsg) + "\r\n";
                                    }
                                }
                            }
                        }

                        // Folds the per-row outcomes into the summary after all delete batches
                        // have been sent.
                        AnalyseResult(opInfo, units);
                        #endregion
                    }
                    catch (Exception exc)
                    {
                        CLLog.Error("删除单元时发生错误！", exc);

                        // A sending failure counts as an attempt, and only unresolved rows are
                        // queued on the retry.
                        tryCnt++;
                        opInfo.OperateMsg += string.Format("第{0}次操作\r\n删除单元时发生错误！错误原因：\r\n{1}", tryCnt, exc.Message);

                        System.Threading.Thread.Sleep(1000);

                        continue;
                    }

                    break;
                }
            }

            // After five failed attempts, the summary is marked "错误".
            if (tryCnt >= 5)
            {
                opInfo.OperateResult = "错误";
            }

            return opInfo;
        }

        #region 初始化账户的异常，避免对账户反复读取，造成超过每次限制的访问次数
        /// <summary>
        /// Maps an account name to the lookup message that contained a system error. The map lives
        /// as long as the instance, so every later row for that account, in this or any later call,
        /// is ignored with the stored message and no new lookup is made.
        /// </summary>
        private Dictionary<string, string> errData = new Dictionary<string, string>();
        #endregion

        #region 检查更新的数据是否为空
        /// <summary>
        /// Returns true for null, or when account, plan, unit name and pause are all empty; a
        /// single filled field makes it false. Example: a row with only Pause "暂停" returns false
        /// and goes on to the other checks.
        /// </summary>
        private bool isNullOrEmptyOrSuccessData(UnitInfo data)
        {
            if (data == null)
                return true;
            return string.IsNullOrEmpty(data.AccName)
                && string.IsNullOrEmpty(data.PlanName)
                && string.IsNullOrEmpty(data.Name)
                && string.IsNullOrEmpty(data.Pause);
        }
        #endregion

        #region 添加-检查数据是否可以继续操作
        /// <summary>
        /// Returns true only if the row can be queued. Otherwise it sets OperateResult "忽略" and,
        /// except for blank rows, an OperateMsg. Errors accumulate, each ending in "，", so one row
        /// can report several problems at once.
        /// </summary>
        private bool checkUnit_Add(UnitInfo data)
        {
            if (isNullOrEmptyOrSuccessData(data))
            {
                data.OperateResult = "忽略";
                return false;
            }

            // A cached account error ends the check before any lookup is made.
            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            string errMsg = string.Empty;
            string message = string.Empty;

            // The lookup fills message. errData.Add cannot hit a duplicate here, because the
            // ContainsKey check above was false for this account and nothing has added it since.
            AGAPI api = AGAPICache.GetAPIPro(data.MediaID, data.AccName, ref message);

            if (NorraTor.Common.Function.isContainsSystemError(message))
            {
                errData.Add(data.AccName, message);
            }

            // When no API is returned, the lookup message itself becomes the first error.
            if (api == null)
            {
                errMsg = message + "，";
            }

            if (string.IsNullOrEmpty(data.PlanName))
            {
                errMsg += "计划不能为空，";
            }

            if (string.IsNullOrEmpty(data.Name))
            {
                errMsg += "单元不能为空，";
            }

            // An empty ratio is allowed. A non-empty one must parse and lie between 0.1 and 10
            // inclusive. Example: "0.05" and "abc" are rejected; "10" is accepted.
            double ratio = 0;
            if (!string.IsNullOrEmpty(data.PriceRatio)
                && (!double.TryParse(data.PriceRatio, out ratio)
                || ratio < 0.1
                || ratio > 10))
            {
                errMsg += "移动出价比例仅支持设置为 0.1～10间的数字，";
            }

            // Any collected error rejects the row and stores the combined text as its message.
            if (!string.IsNullOrEmpty(errMsg))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errMsg;
                return false;
            }

            return true;
        }
        #endregion

        #region 删除-检查数据是否可以继续操作
        /// <summary>
        /// Applies the same blank-row, cached-account, lookup, plan and unit checks as
        /// checkUnit_Add, but without the ratio rule, because a delete sends no ratio.
        /// </summary>
        private bool checkUnit_Del(UnitInfo data)
        {
            if (isNullOrEmptyOrSuccessData(data))
            {
                data.OperateResult = "忽略";
                return false;
            }

            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            string errMsg = string.Empty;
            string message = string.Empty;

            AGAPI api = AGAPICache.GetAPIPro(data.MediaID, data.AccName, ref message);

            if (NorraTor.Common.Function.isContainsSystemError(message))
            {
                errData.Add(data.AccName, message);
            }

            if (api == null)
            {
                errMsg = message + "，";
            }

            if (string.IsNullOrEmpty(data.PlanName))
            {
                errMsg += "计划不能为空，";
            }

            if (string.IsNullOrEmpty(data.Name))
            {
                errMsg += "单元不能为空，";
            }

            if (!string.IsNullOrEmpty(errMsg))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errMsg;
                return false;
            }

            return true;
        }
        #endregion
    }
}
