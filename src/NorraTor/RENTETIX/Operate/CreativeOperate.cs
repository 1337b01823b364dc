/*
 * Turns rows of creative data into batched add, update and delete requests for ad creatives. The
 * requests are grouped first by media ID and then by account name. Each public method checks every
 * row with one of the check methods, and rows that fail are marked 忽略. It then builds SECreative
 * objects into per-account collections, next to OperateInfo lists filled in the same order, and
 * sends one request per account through the AGAPI object taken from AGAPICache. AddCreative can
 * also queue missing plans and units, and it sends them before the creatives. Every public method
 * repeats its whole check-and-send cycle after an exception, up to five exceptions in total, and
 * the errData dictionary is the only state kept between calls on one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NorraTor.Common.Config;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Common;
using SEAPICommons.common;
using SEAPICommons.common.Entity.baiduV3;

namespace NorraTor.RENTETIX.Operate
{
    /// <summary>
    /// 创意操作类
    /// </summary>
    public class CreativeOperate : BaseOperate
    {
        /// <summary>
        /// 获取操作数量
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private int GetOpCnt(Dictionary<int, Dictionary<string, List<OperateInfo>>> dic)
        {
            // Sums the queued operations across all media and accounts. A null or empty dictionary
            // gives 0.
            int cnt = 0;
            if (dic != null && dic.Keys.Count > 0)
            {
                List<OperateInfo> listOp;
                foreach (int mediaID in dic.Keys) //遍历媒体
                {
                    // Each media entry must hold a non-null account dictionary. AddCreative always
                    // creates that dictionary before it adds any account to it, so the inner loop
                    // can index it directly.
                    foreach (string acc in dic[mediaID].Keys) //遍历账户
                    {
                        listOp = dic[mediaID][acc];
                        // A null or empty list adds nothing. Example: media 1 has accounts holding
                        // 2 and 0 operations, and media 2 has one account holding 1. The sum is 2
                        // + 0 + 1 = 3, whatever the account names are.
                        if (listOp != null && listOp.Count > 0)
                        {
                            cnt += listOp.Count;
                        }
                    }
                }
            }
            return cnt;
        }

        /// <summary>
        /// 根据平台的投放偏好，设置计划创意的DevicePreference属性
        /// </summary>
        /// <param name="plan"></param>
        /// <param name="creative"></param>
        private void SetDevicePreference(SEPlan plan, SECreative creative)
        {
            // An early return leaves IsDevicePreferenceSpecified as it was. AddCreative reads that
            // flag afterwards to decide whether a BaiDu_V3 creative still needs a preference, so a
            // null plan here lets that later fallback run.
            if (plan == null || creative == null)
                return;

            //如果是手机计划，设置设备选项为1（手机）
            if (plan.Device == 1)
            {
                // Device 1 decides on its own. A plan with Device 1 gives preference 1 whatever
                // its BidPrefer holds, so Device 1 with BidPrefer 1 still gives 1.
                creative.DevicePreference = 1;
            }
            else
            {
                // For any other Device the preference starts at 0. BidPrefer 1 keeps 0, BidPrefer
                // 2 changes it to 1, and any other value, such as 0 or 3, leaves 0. Example:
                // Device 0 with BidPrefer 2 gives DevicePreference 1.
                creative.DevicePreference = 0;

                if (plan.BidPrefer == 1)
                {
                    creative.DevicePreference = 0;
                }
                else if (plan.BidPrefer == 2)
                {
                    creative.DevicePreference = 1;
                }
            }

            // The Specified flag is set even when the value is 0, so the preference is always sent
            // once this method gets past the null check.
            creative.IsDevicePreferenceSpecified = true;
        }

        /// <summary>
        /// 创意.添加
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        public OperateInfo AddCreative(List<OperateInfo> creatives, bool needAddPlanOrUnit, out int newPlanCnt, out int newUnitCnt)
        {
            OperateInfo op = new OperateInfo();
            // Both counts start at 0 and are set only when the send phase runs. Five preprocessing
            // failures in a row therefore return 0 for both, even though nothing was counted.
            newPlanCnt = newUnitCnt = 0;

            int totalFailed = 0;
            // Up to five attempts. Each attempt rebuilds op and every grouping dictionary from
            // scratch, so messages and batches from a failed attempt never carry into the next
            // one; only newPlanCnt and newUnitCnt may keep values from an earlier attempt. For
            // example, if preprocessing throws twice and the send step then succeeds, the method
            // returns after the third pass with totalFailed at 2.
            while (totalFailed < 5)
            {
                // isSuccess separates the two places an attempt can fail. A preprocessing
                // exception clears it, so the send block is skipped and the loop starts over. A
                // send exception leaves it true and restarts the loop through continue. Either way
                // totalFailed grows by exactly one for that attempt.
                bool isSuccess = true;

                op = new OperateInfo();
                // Each of the three kinds of batch uses a pair of dictionaries keyed by media ID
                // and then account name. One holds the API objects to send, and the other holds
                // the source rows in the same order, so a result at position i belongs to the row
                // at position i.
                Dictionary<int, Dictionary<string, SEPlanCollection>> dicPlan = new Dictionary<int, Dictionary<string, SEPlanCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> dicPlanOp = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                Dictionary<int, Dictionary<string, SEUnitCollection>> dicUnit = new Dictionary<int, Dictionary<string, SEUnitCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> dicUnitOp = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                Dictionary<int, Dictionary<string, SECreativeCollection>> dicCreative = new Dictionary<int, Dictionary<string, SECreativeCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> dicCreativeOp = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                try
                {
                    // creatives must not be null. Reading Count on null throws inside the try, and
                    // every attempt then fails the same way. After five attempts the method
                    // returns with OperateResult 错误 and both counts at 0.
                    for (int i = 0; i < creatives.Count; i++)
                    {
                        // The as cast gives null for an item that is not a CreativeInfo. The check
                        // rejects null without marking a result, and the original item, not the
                        // null, is still handed to GetErrorMsg for the message.
                        CreativeInfo creative = creatives[i] as CreativeInfo;
                        if (!checkCreative_Add(creative))
                        {
                            op.OperateMsg += GetErrorMsg(creatives[i]);
                            continue;
                        }

                        string acc = creative.AccName;
                        string plan = creative.PlanName;
                        string unit = creative.UnitName;
                        string title = creative.Name;
                        string desc1 = creative.Description1;
                        string desc2 = creative.Description2;
                        string url = creative.DestinationUrl;
                        string display = creative.DisplayUrl;
                        string curl = creative.MobileDestinationUrl;
                        string cdisplay = creative.MobileDisplayUrl;
                        string isPause = creative.Pause;

                        // The six media-level dictionaries are created independently, one check
                        // each. The account-level collection and its row list are always added
                        // together below, so each pair has the same account keys, and later
                        // lookups into the row list by account cannot miss.
                        if (!dicPlan.ContainsKey(creative.MediaID))
                        {
                            dicPlan.Add(creative.MediaID, new Dictionary<string, SEPlanCollection>());
                        }
                        if (!dicPlanOp.ContainsKey(creative.MediaID))
                        {
                            dicPlanOp.Add(creative.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }
                        if (!dicUnit.ContainsKey(creative.MediaID))
                        {
                            dicUnit.Add(creative.MediaID, new Dictionary<string, SEUnitCollection>());
                        }
                        if (!dicCreativeOp.ContainsKey(creative.MediaID))
                        {
                            dicCreativeOp.Add(creative.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }
                        if (!dicCreative.ContainsKey(creative.MediaID))
                        {
                            dicCreative.Add(creative.MediaID, new Dictionary<string, SECreativeCollection>());
                        }
                        if (!dicUnitOp.ContainsKey(creative.MediaID))
                        {
                            dicUnitOp.Add(creative.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }

                        if (!dicPlan[creative.MediaID].ContainsKey(acc))
                        {
                            dicPlan[creative.MediaID].Add(acc, new SEPlanCollection());
                            dicPlanOp[creative.MediaID].Add(acc, new List<OperateInfo>());
                        }
                        if (!dicUnit[creative.MediaID].ContainsKey(acc))
                        {
                            dicUnit[creative.MediaID].Add(acc, new SEUnitCollection());
                            dicUnitOp[creative.MediaID].Add(acc, new List<OperateInfo>());
                        }
                        if (!dicCreative[creative.MediaID].ContainsKey(acc))
                        {
                            dicCreative[creative.MediaID].Add(acc, new SECreativeCollection());
                            dicCreativeOp[creative.MediaID].Add(acc, new List<OperateInfo>());
                        }

                        // There is no null check on apiPro here. The row has just passed
                        // checkCreative_Add, which rejects a row whenever its own call to
                        // GetAPIPro returned null, so this second lookup for the same media and
                        // account is expected to succeed.
                        AGAPI apiPro = AGAPICache.GetAPIPro(creative.MediaID, creative.AccName);
                        // Only a positive ID counts as an existing unit. Zero or a negative value
                        // is treated as not found, and that sends the row to the create path or,
                        // without needAddPlanOrUnit, to the ignored branch.
                        long unitId = apiPro.clService.GetUnitIdByName(plan, unit);
                        // With needAddPlanOrUnit set, a row whose unit is not found is still
                        // queued, and the unit (and the plan, if that is also missing) is queued
                        // for creation as well. Without the flag, the row is only reported as
                        // ignored in the else branch.
                        if (unitId > 0 || needAddPlanOrUnit)
                        {
                            // The creative refers to its plan and unit by name. AdgroupId is added
                            // below only when the unit already exists, so a creative under a unit
                            // that is still queued carries names alone.
                            SECreative c = new SECreative();
                            c.PlanName = plan;
                            c.AdgroupName = unit;
                            c.Title = title;
                            c.TitleSpecified = true;
                            c.Description1 = desc1;
                            // The Specified flags are set only for non-empty fields, so the add
                            // request leaves out empty descriptions and URLs instead of sending
                            // empty strings.
                            c.Des1Specified = !String.IsNullOrEmpty(desc1);
                            c.Description2 = desc2;
                            c.Des2Specified = !String.IsNullOrEmpty(desc2);

                            c.PcDestinationUrl = url;
                            c.PCDestinationUrlSpecified = !String.IsNullOrEmpty(url);

                            c.PcDisplayUrl = display;
                            c.PCDisplayUrlSpecified = !String.IsNullOrEmpty(display);

                            c.MobileDestinationUrl = curl;
                            c.MobileDestinationUrlSpecified = !String.IsNullOrEmpty(curl);

                            c.MobileDisplayUrl = cdisplay;
                            c.MobileDisplayUrlSpecified = !String.IsNullOrEmpty(cdisplay);

                            c.Creativeline = creative.LineNum;
                            // The pause text is compared exactly, so a value with surrounding
                            // spaces or any other wording leaves Pause false, as empty text does.
                            c.Pause = isPause == "暂停";
                            // Only the exact strings "暂停" and "启用" give PauseStatus 1. Any other
                            // text, including empty, gives -1, and Pause is true only for "暂停".
                            c.PauseStatus = (isPause == "暂停" || isPause == "启用") ? 1 : -1;

                            if (unitId > 0)
                            {
                                // An existing unit is addressed by its ID. Nothing is queued for
                                // the unit or its plan, so this creative depends on no earlier
                                // plan or unit batch in this call.
                                c.AdgroupId = unitId;

                                //设置：计划DevicePreference
                                if (creative.MediaID == (int)QualaTor.Common.APIType.BaiDu_V3)
                                {
                                    //百度的不用创建计划了，但是要获取计划信息
                                    SEPlan p = apiPro.GetPlanByName(plan);
                                    // For an existing BaiDu_V3 unit only the parent plan is read,
                                    // so the creative's device preference can follow the plan. If
                                    // the plan is not found, SetDevicePreference returns without
                                    // changing anything.
                                    SetDevicePreference(p, c);
                                }
                            }
                            else
                            {
                                // Several rows can share a new unit. Only the first one queues the
                                // SEUnit and its row in dicUnitOp, so dicUnit and dicUnitOp stay
                                // index-aligned with one entry per unit.
                                if (!dicUnit[creative.MediaID][acc].Contains(plan, unit, creative.MediaID))
                                {
                                    // A new unit takes its maximum price from DefaultSettings for
                                    // the row's media, not from the row. UnitLine records the line
                                    // of the first row that named this plan and unit, because
                                    // later rows for the same unit skip this block.
                                    SEUnit u = new SEUnit();
                                    u.PlanName = plan;
                                    u.UnitName = unit;
                                    u.UnitNameSpecified = true;
                                    u.MaxPrice = DefaultSettings.GetDefaultMaxPrice(creative.MediaID);
                                    u.MaxPriceSpecified = true;
                                    u.UnitLine = creative.LineNum;

                                    // An existing plan links the new unit through PlanId. For a
                                    // missing plan, PlanId is left unset, the unit carries only
                                    // PlanName, and the plan itself is queued in dicPlan, whose
                                    // batch is sent before the unit batch.
                                    SEPlan p = apiPro.GetPlanByName(plan);
                                    if (p != null)
                                    {
                                        u.PlanId = p.PlanId;

                                        //设置：计划DevicePreference
                                        if (creative.MediaID == (int)QualaTor.Common.APIType.BaiDu_V3)
                                        {
                                            // For BaiDu_V3 the creative's device preference
                                            // follows the existing plan found by name. Other media
                                            // get no device preference on this path.
                                            SetDevicePreference(p, c);
                                        }
                                    }
                                    else
                                    {
                                        // The same de-duplication applies to plans: several rows
                                        // under one missing plan queue a single SEPlan, tagged
                                        // with the first row's line number.
                                        if (!dicPlan[creative.MediaID][acc].Contains(plan, creative.MediaID))
                                        {
                                            // A new plan is filled with defaults. Budget, pause
                                            // and price ratio come from DefaultSettings for the
                                            // media, with Device 0, ShowProb 1 and PauseStatus 1.
                                            // Pause is taken from the default, not from the row's
                                            // pause text.
                                            SEPlan p1 = new SEPlan();
                                            p1.PlanName = plan;
                                            p1.PlanNameSpecified = true;
                                            p1.Budget = DefaultSettings.GetDefaultPlanBudget(creative.MediaID);
                                            p1.BudgetSpecified = true;
                                            p1.Pause = DefaultSettings.GetDefaultPause(creative.MediaID);
                                            p1.PauseStatus = 1;
                                            p1.Device = 0;
                                            p1.DeviceSpecified = true;
                                            p1.ShowProb = 1;
                                            p1.ShowProbSpecified = true;

                                            if (creative.MediaID == (int)QualaTor.Common.APIType.BaiDu_V3)
                                            {
                                                // Every BaiDu_V3 plan created here takes the same
                                                // shared BidPrefer default, so all new plans in one
                                                // run share one bid preference. That value also
                                                // picks which ratio field is filled just below.
                                                p1.BidPrefer = DefaultSettings.bidPrefer;
                                                p1.BidPreferSpecified = true;

                                                // With BidPrefer 2 the default ratio goes to
                                                // PcPriceRatio; any other value puts it in
                                                // PriceRatio. Non-BaiDu_V3 media always use
                                                // PriceRatio.
                                                if (p1.BidPrefer == 2)
                                                {
                                                    p1.PcPriceRatio = DefaultSettings.GetDefaultRatio(creative.MediaID);
                                                    p1.PcPriceRatioSpecified = true;
                                                }
                                                else
                                                {
                                                    p1.PriceRatio = DefaultSettings.GetDefaultRatio(creative.MediaID);
                                                    p1.PriceRatioSpecified = true;
                                                }

                                                //SetDevicePreference
                                                SetDevicePreference(p1, c);
                                            }
                                            else
                                            {
                                                p1.PriceRatio = DefaultSettings.GetDefaultRatio(creative.MediaID);
                                                p1.PriceRatioSpecified = true;
                                            }

                                            // Only the first row under a missing plan goes into
                                            // dicPlanOp. The plan's result is therefore matched to
                                            // that row alone, and later rows under the same plan
                                            // get nothing from the plan batch.
                                            p1.PlanLine = creative.LineNum;
                                            dicPlan[creative.MediaID][acc].Add(p1);
                                            dicPlanOp[creative.MediaID][acc].Add(creative);
                                        }
                                    }

                                    // The unit is queued whether its plan already exists or was
                                    // queued just above. Its row is added at the same position in
                                    // dicUnitOp, which keeps the two lists aligned for GetResult.
                                    dicUnit[creative.MediaID][acc].Add(u);
                                    dicUnitOp[creative.MediaID][acc].Add(creative);
                                }
                                // This fallback catches BaiDu_V3 rows whose preference was not set
                                // above. That happens for a unit already queued by an earlier row,
                                // or for a new unit under a plan that an earlier row already
                                // queued. In both cases the plan is looked up again by name.
                                if (creative.MediaID == (int)QualaTor.Common.APIType.BaiDu_V3 && !c.IsDevicePreferenceSpecified)
                                {
                                    SEPlan p = apiPro.GetPlanByName(plan);
                                    if (p == null)
                                    {
                                        // When no plan is found, a plan object is built with
                                        // Device 0 and the default BidPrefer, the same values a
                                        // plan queued in this method receives. Example: a default
                                        // BidPrefer of 2 gives DevicePreference 1, and a default
                                        // of 1 gives 0.
                                        p = new SEPlan();
                                        p.Device = 0;
                                        p.BidPrefer = DefaultSettings.bidPrefer;
                                    }
                                    SetDevicePreference(p, c);
                                }
                            }

                            // Every row that reaches this point is queued as a creative, including
                            // rows whose unit or plan is still only queued. Some creatives
                            // therefore refer by name to a unit that exists only once the earlier
                            // unit batch has gone through.
                            dicCreative[creative.MediaID][acc].Add(c);
                            dicCreativeOp[creative.MediaID][acc].Add(creative);
                        }
                        else
                        {
                            // Without needAddPlanOrUnit, one more lookup tells a missing plan from
                            // a missing unit. Both outcomes mark the row 忽略 and add it to
                            // op.OperateMsg; only the row's own message differs.
                            long planId = apiPro.clService.GetPlanIdByName(plan);
                            if (planId <= 0)
                            {
                                creative.OperateResult = "忽略";
                                creative.OperateMsg = "推广计划不存在";
                                op.OperateMsg += GetErrorMsg(creatives[i]);
                            }
                            else
                            {
                                creative.OperateResult = "忽略";
                                creative.OperateMsg = "推广单元不存在";
                                op.OperateMsg += GetErrorMsg(creatives[i]);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rows queued before the exception are dropped, because every dictionary is
                    // rebuilt at the top of the next attempt. The rows themselves are checked and
                    // grouped again from the first one.
                    isSuccess = false;
                    totalFailed++;

                    CLLog.Error("添加创意.预处理数据时发生错误！", ex);

                    op.OperateMsg += String.Format("第{0}次操作\r\n添加创意.预处理数据时发生错误！错误原因：\r\n{1}",
                            totalFailed, ex.Message);

                    // With the 400 ms pause that follows, about 1.4 seconds pass between a failed
                    // preprocessing attempt and the next one.
                    System.Threading.Thread.Sleep(1000);
                }

                // Order matters here. Plans are sent first, then units, then creatives, so each
                // later batch can refer to parents that were created just before it. The pauses
                // between steps space out the API calls.
                System.Threading.Thread.Sleep(400);

                if (isSuccess)
                {
                    try
                    {
                        // AddPlan is called even when no plan was queued, for example when every
                        // unit already exists. Its returned text is appended to op.OperateMsg in
                        // every case, before the plan count is taken.
                        op.OperateMsg += AddPlan(dicPlan, dicPlanOp, true);
                        // The counts come from the operation lists, one entry per queued plan or
                        // unit. That means they are the numbers of items requested, not the
                        // numbers confirmed by the API.
                        newPlanCnt = GetOpCnt(dicPlanOp);

                        // Result fields written onto the shared rows by AddPlan and AddUnit are
                        // cleared here. Otherwise a row's plan or unit outcome would be read as
                        // its creative outcome in AnalyseResult.
                        ResetResult(creatives);
                        System.Threading.Thread.Sleep(400);

                        op.OperateMsg += AddUnit(dicUnit, dicUnitOp, true);
                        // Like newPlanCnt, this counts queued units. Example: two rows name two
                        // new units under one missing plan, which gives newPlanCnt 1 and
                        // newUnitCnt 2. A third row that reuses one of those units adds nothing.
                        newUnitCnt = GetOpCnt(dicUnitOp);

                        ResetResult(creatives);
                        System.Threading.Thread.Sleep(400);

                        if (dicCreative != null && dicCreative.Count > 0)
                        {
                            foreach (int mediaId in dicCreative.Keys) //遍历媒体
                            {
                                foreach (string acc in dicCreative[mediaId].Keys) //遍历账户
                                {
                                    string errPreFix = string.Empty;

                                    // An account whose API object cannot be fetched at this point
                                    // is skipped. No request is sent and no message line is added
                                    // for it, though AnalyseResult still runs over its rows
                                    // afterwards.
                                    AGAPI apiPro = AGAPICache.GetAPIPro(mediaId, acc); //遍历账户
                                    if (apiPro == null)
                                        continue;

                                    SECreative[] arr = dicCreative[mediaId][acc].ToArray();
                                    if (arr != null && arr.Length > 0)
                                    {
                                        errPreFix = getErrPreFix(apiPro.SE);

                                        // One AddCreative request is made per media and account.
                                        // It carries all creatives queued for that account,
                                        // including those whose parents were requested in the plan
                                        // and unit batches just before.
                                        OperResult r = apiPro.clService.AddCreative(arr);
                                        // GetResult is given the rows in the same order as arr.
                                        // Both lists were filled side by side during
                                        // preprocessing, so position i in one matches position i
                                        // in the other.
                                        OperateInfo res = GetResult(r, dicCreativeOp[mediaId][acc], errPreFix);

                                        // Each account adds one block to the message: the account
                                        // name in 【】 brackets with the batch result, then the
                                        // batch message on the next line, then a line break.
                                        op.OperateMsg += String.Format("【{0}账户添加创意】{1}\r\n{2}", acc, res.OperateResult, res.OperateMsg)
                                            + "\r\n";
                                    }
                                }
                            }
                        }

                        // If any step in this block throws, the whole attempt runs again from
                        // preprocessing. Plans and units already created then exist, are found by
                        // name, and are not queued again.
                        AnalyseResult(op, creatives);
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("添加创意时发生错误！", ex);

                        totalFailed++;

                        op.OperateMsg += String.Format("第{0}次操作\r\n添加创意时发生错误！错误原因：\r\n{1}",
                            totalFailed, ex.Message);

                        System.Threading.Thread.Sleep(1000);

                        continue;
                    }

                    // break is reached only when both phases finished without an exception.
                    // totalFailed may still count earlier failed attempts, but that affects
                    // nothing once the loop ends below the limit of five.
                    break;
                }
            }

            // Five failures end the loop without an overall result other than "错误", while op still
            // holds the messages of the last attempt only.
            if (totalFailed >= 5)
            {
                op.OperateResult = "错误";
            }

            return op;
        }

        /// <summary>
        /// 创意.更新
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        public OperateInfo UpdateCreative(List<OperateInfo> creatives)
        {
            OperateInfo op = new OperateInfo();

            int totalFailed = 0;
            // The retry loop works as in AddCreative, but only creative batches are sent. A row
            // whose unit or creative cannot be found is skipped; nothing is created for it.
            while (totalFailed < 5)
            {
                bool isSuccess = true;

                op = new OperateInfo();

                Dictionary<int, Dictionary<string, SECreativeCollection>> dicCreative = new Dictionary<int, Dictionary<string, SECreativeCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> dicCreativeOp = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                try
                {
                    for (int i = 0; i < creatives.Count; i++)
                    {
                        CreativeInfo creative = creatives[i] as CreativeInfo;
                        // Update uses the add checks, so plan, unit and title are all required.
                        if (!checkCreative_Add(creative))
                        {
                            op.OperateMsg += GetErrorMsg(creatives[i]);
                            continue;
                        }

                        string acc = creative.AccName;
                        string plan = creative.PlanName;
                        string unit = creative.UnitName;
                        string title = creative.Name;
                        string desc1 = creative.Description1;
                        string desc2 = creative.Description2;
                        string url = creative.DestinationUrl;
                        string display = creative.DisplayUrl;
                        string curl = creative.MobileDestinationUrl;
                        string cdisplay = creative.MobileDisplayUrl;
                        string isPause = creative.Pause;

                        // apiPro is fetched before the dictionaries are filled and is not checked
                        // for null. The row has passed checkCreative_Add, which rejects rows whose
                        // API object came back null.
                        AGAPI apiPro = AGAPICache.GetAPIPro(creative.MediaID, acc);
                        if (!dicCreative.ContainsKey(creative.MediaID))
                        {
                            dicCreative.Add(creative.MediaID, new Dictionary<string, SECreativeCollection>());
                        }
                        if (!dicCreativeOp.ContainsKey(creative.MediaID))
                        {
                            dicCreativeOp.Add(creative.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }
                        // The account entry is created before the lookups, so an account whose
                        // rows are all missing keeps an empty collection. The send phase skips it
                        // through the length check on arr.
                        if (!dicCreative[creative.MediaID].ContainsKey(acc))
                        {
                            dicCreative[creative.MediaID].Add(acc, new SECreativeCollection());
                            dicCreativeOp[creative.MediaID].Add(acc, new List<OperateInfo>());
                        }

                        // Each accepted row costs exactly two lookups. The unit is always looked
                        // up, then either the creative by title when the unit exists or the plan
                        // when it does not. Example: ten valid rows make twenty lookups before any
                        // update is sent.
                        long unitId = apiPro.clService.GetUnitIdByName(plan, unit);
                        if (unitId > 0)
                        {
                            // The stored creative is found by plan, unit and title, so the title
                            // serves as the key. It cannot be changed through this method, because
                            // a new title finds no stored creative and the row is marked 创意不存在.
                            SECreative nontouchCreative =
                                apiPro.clService.GetCreativeByCreativeTitle(plan, unit, title);
                            if (nontouchCreative != null)
                            {
                                // The update object names plan, unit and title and carries no
                                // CreativeId.
                                SECreative c = new SECreative();
                                c.PlanName = plan;
                                c.AdgroupName = unit;

                                c.Title = title;
                                c.TitleSpecified = true;

                                // Updating by title sends every field, filling each blank input
                                // from the creative currently stored under that plan, unit and
                                // title. A blank cell therefore keeps the stored value instead of
                                // clearing it.
                                if (String.IsNullOrEmpty(desc1))
                                {
                                    c.Description1 = nontouchCreative.Description1;
                                }
                                else
                                {
                                    c.Description1 = desc1;
                                }
                                // Every Specified flag is set, even when both the row and the
                                // stored creative are blank, so each field always goes into the
                                // request.
                                c.Des1Specified = true;

                                if (String.IsNullOrEmpty(desc2))
                                {
                                    c.Description2 = nontouchCreative.Description2;
                                }
                                else
                                {
                                    c.Description2 = desc2;
                                }
                                c.Des2Specified = true;

                                if (String.IsNullOrEmpty(url))
                                {
                                    c.PcDestinationUrl = nontouchCreative.PcDestinationUrl;
                                }
                                else
                                {
                                    c.PcDestinationUrl = url;
                                }
                                c.PCDestinationUrlSpecified = true;

                                if (String.IsNullOrEmpty(display))
                                {
                                    c.PcDisplayUrl = nontouchCreative.PcDisplayUrl;
                                }
                                else
                                {
                                    c.PcDisplayUrl = display;
                                }
                                c.PCDisplayUrlSpecified = true;

                                if (String.IsNullOrEmpty(curl))
                                {
                                    c.MobileDestinationUrl = nontouchCreative.MobileDestinationUrl;
                                }
                                else
                                {
                                    c.MobileDestinationUrl = curl;
                                }
                                c.MobileDestinationUrlSpecified = true;

                                if (String.IsNullOrEmpty(cdisplay))
                                {
                                    c.MobileDisplayUrl = nontouchCreative.MobileDisplayUrl;
                                }
                                else
                                {
                                    c.MobileDisplayUrl = cdisplay;
                                }
                                c.MobileDisplayUrlSpecified = true;

                                c.Pause = isPause == "暂停";
                                // Unlike the add path, any non-empty pause text sets PauseStatus
                                // to 1. Only the exact text "暂停" pauses the creative; any other
                                // text resumes it.
                                c.PauseStatus = !String.IsNullOrEmpty(isPause)
                                                    ? 1
                                                    : -1;

                                c.Creativeline = creative.LineNum;

                                // Only creatives found by title are queued, and the row list stays
                                // aligned with the collection one to one.
                                dicCreative[creative.MediaID][acc].Add(c);
                                dicCreativeOp[creative.MediaID][acc].Add(creative);
                            }
                            else
                            {
                                // A creative not found under its unit is marked on the row, and
                                // its message joins op.OperateMsg so it appears in the summary.
                                creative.OperateResult = "忽略";
                                creative.OperateMsg = "创意不存在";
                                op.OperateMsg += GetErrorMsg(creative);
                            }
                        }
                        else
                        {
                            // Both missing-plan and missing-unit rows get 忽略. The extra plan
                            // lookup only chooses which of the two messages the row receives.
                            creative.OperateResult = "忽略";
                            long planId = apiPro.clService.GetPlanIdByName(plan);
                            if (planId <= 0)
                            {
                                creative.OperateMsg = "推广计划不存在";
                            }
                            else
                            {
                                creative.OperateMsg = "推广单元不存在";
                            }

                            op.OperateMsg += GetErrorMsg(creatives[i]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    isSuccess = false;
                    totalFailed++;

                    CLLog.Error("更新创意.预处理数据时发生错误！", ex);

                    op.OperateMsg += String.Format("第{0}次操作\r\n更新创意.预处理数据时发生错误！错误原因：\r\n{1}",
                        totalFailed, ex.Message);

                    System.Threading.Thread.Sleep(1000);
                }

                System.Threading.Thread.Sleep(400);

                if (isSuccess)
                {
                    try
                    {
                        // With no plan or unit steps, the creative batches are the only writes
                        // this method makes. An empty dictionary means every row was skipped
                        // during preprocessing.
                        if (dicCreative.Count > 0)
                        {
                            foreach (int mediaId in dicCreative.Keys) //遍历媒体
                            {
                                foreach (string acc in dicCreative[mediaId].Keys) //遍历账户
                                {
                                    AGAPI apiPro;
                                    string errPreFix = string.Empty;

                                    apiPro = AGAPICache.GetAPIPro(mediaId, acc); //遍历账户
                                    if (apiPro == null)
                                        continue;

                                    SECreative[] arr = dicCreative[mediaId][acc].ToArray();
                                    if (arr != null && arr.Length > 0)
                                    {
                                        errPreFix = getErrPreFix(apiPro.SE);

                                        OperResult r = apiPro.clService.UpdateCreative(arr);
                                        OperateInfo res = GetResult(r, dicCreativeOp[mediaId][acc], errPreFix);

                                        op.OperateMsg += String.Format("【{0}账户更新创意】{1}\r\n{2}", acc, res.OperateResult, res.OperateMsg) + "\r\n";
                                    }
                                }
                            }
                        }

                        // AnalyseResult sees every input row, including those skipped during
                        // preprocessing, and it runs only after all batches have been sent.
                        AnalyseResult(op, creatives);
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("更新创意时发生错误！", ex);

                        totalFailed++;

                        op.OperateMsg += String.Format("第{0}次操作\r\n更新创意时发生错误！错误原因：\r\n{1}",
                            totalFailed, ex.Message);

                        System.Threading.Thread.Sleep(1000);

                        continue;
                    }

                    break;
                }
            }

            // Failures from both phases add to one counter. For example, three preprocessing
            // failures and two send failures also end the loop with 错误.
            if (totalFailed >= 5)
            {
                op.OperateResult = "错误";
            }

            return op;
        }

        /// <summary>
        /// 创意.更新(根据创意ID)
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        public OperateInfo UpdateCreativeByID(List<OperateInfo> creatives)
        {
            OperateInfo op = new OperateInfo();

            int totalFailed = 0;
            // Rows are handled in two passes. The first only checks them and groups them by media
            // and account. The second fetches each creative by ID, fills blank fields from it and
            // queues the update.
            while (totalFailed < 5)
            {
                bool isSuccess = true;

                op = new OperateInfo();

                Dictionary<int, Dictionary<string, SECreativeCollection>> dicCreative = new Dictionary<int, Dictionary<string, SECreativeCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> dicCreativeOp = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                //读取所有账户下的所有创意ID
                Dictionary<int, Dictionary<string, List<CreativeInfo>>> dicCreativeID = new Dictionary<int, Dictionary<string, List<CreativeInfo>>>();

                try
                {
                    for (int i = 0; i < creatives.Count; i++)
                    {
                        CreativeInfo creative = creatives[i] as CreativeInfo;
                        if (!checkCreativeByID(creative))
                        {
                            op.OperateMsg += GetErrorMsg(creatives[i]);
                            continue;
                        }

                        if (!dicCreativeID.ContainsKey(creative.MediaID))
                        {
                            dicCreativeID.Add(creative.MediaID, new Dictionary<string, List<CreativeInfo>>());
                        }
                        if (!dicCreativeID[creative.MediaID].ContainsKey(creative.AccName))
                        {
                            dicCreativeID[creative.MediaID].Add(creative.AccName, new List<CreativeInfo>());
                        }

                        dicCreativeID[creative.MediaID][creative.AccName].Add(creative);
                    }

                    // Both holders are declared outside the account loop and reassigned for each
                    // row, so a row reads only the creative fetched for its own ID.
                    SECreative[] arrCreative = null;
                    SECreative originCreative = null;

                    foreach (int mediaId in dicCreativeID.Keys)
                    {
                        foreach (KeyValuePair<string, List<CreativeInfo>> kv in dicCreativeID[mediaId])
                        {
                            // apiPro is used without a null check. Each grouped row passed
                            // checkCreativeByID, which rejects rows whose API object came back
                            // null.
                            AGAPI apiPro = AGAPICache.GetAPIPro(mediaId, kv.Key);
                            // The array has one slot per row of this account group, in the group's
                            // order, filled by parsing each row's ID.
                            long[] arrCreativeId = new long[kv.Value.Count];

                            //读取所有创意
                            foreach (CreativeInfo c in kv.Value)
                            {
                                // IndexOf returns the first matching position, so duplicate row
                                // objects would overwrite the same slot. IDs that fail to parse
                                // stay 0. This batch result is replaced below without being read.
                                long.TryParse(c.ID, out arrCreativeId[kv.Value.IndexOf(c)]);
                            }
                            arrCreative = apiPro.clService.GetCreativeByCreativeId(arrCreativeId);

                            //逐条更新创意
                            long creativeId = -1;
                            foreach (CreativeInfo info in kv.Value)
                            {
                                CreativeInfo creative = info;

                                // checkCreativeByID has already required the ID to parse to a
                                // positive number, so the value sent in the request is that parsed
                                // ID.
                                creativeId = -1;
                                long.TryParse(creative.ID, out creativeId);

                                arrCreative = null;
                                // Each creative is fetched again one by one, so a missing ID
                                // affects only its own row, which is marked "创意不存在".
                                arrCreative = apiPro.clService.GetCreativeByCreativeId(new long[] {creativeId});

                                // A null or empty array means the ID was not found. When several
                                // creatives come back, only the first one is used as the source
                                // for blank fields.
                                if (arrCreative != null && arrCreative.Length > 0)
                                {
                                    originCreative = arrCreative[0];

                                    string acc = creative.AccName;
                                    string title = creative.Name;
                                    string desc1 = creative.Description1;
                                    string desc2 = creative.Description2;
                                    string url = creative.DestinationUrl;
                                    string display = creative.DisplayUrl;
                                    string curl = creative.MobileDestinationUrl;
                                    string cdisplay = creative.MobileDisplayUrl;
                                    string isPause = creative.Pause;

                                    // The send dictionaries are filled only for found creatives.
                                    // An account whose IDs were all missing gets no entry and
                                    // therefore no request, unlike the name-based methods.
                                    if (!dicCreative.ContainsKey(creative.MediaID))
                                    {
                                        dicCreative.Add(creative.MediaID, new Dictionary<string, SECreativeCollection>());
                                    }
                                    if (!dicCreativeOp.ContainsKey(creative.MediaID))
                                    {
                                        dicCreativeOp.Add(creative.MediaID, new Dictionary<string, List<OperateInfo>>());
                                    }
                                    if (!dicCreative[creative.MediaID].ContainsKey(acc))
                                    {
                                        dicCreative[creative.MediaID].Add(acc, new SECreativeCollection());
                                        dicCreativeOp[creative.MediaID].Add(acc, new List<OperateInfo>());
                                    }

                                    // The creative is identified by ID alone. No plan or unit name
                                    // is set, so a creative can be edited without knowing which
                                    // plan or unit it sits in.
                                    SECreative c = new SECreative();

                                    c.CreativeId = creativeId;

                                    // Because the creative is found by ID, the title is also
                                    // optional here; a blank title keeps the stored one.
                                    if (String.IsNullOrEmpty(title))
                                    {
                                        c.Title = originCreative.Title;
                                    }
                                    else
                                    {
                                        c.Title = title;
                                    }
                                    c.TitleSpecified = true;

                                    if (String.IsNullOrEmpty(desc1))
                                    {
                                        c.Description1 = originCreative.Description1;
                                    }
                                    else
                                    {
                                        c.Description1 = desc1;
                                    }
                                    c.Des1Specified = true;

                                    if (String.IsNullOrEmpty(desc2))
                                    {
                                        c.Description2 = originCreative.Description2;
                                    }
                                    else
                                    {
                                        c.Description2 = desc2;
                                    }
                                    c.Des2Specified = true;

                                    if (String.IsNullOrEmpty(url))
                                    {
                                        c.PcDestinationUrl = originCreative.PcDestinationUrl;
                                    }
                                    else
                                    {
                                        c.PcDestinationUrl = url;
                                    }
                                    c.PCDestinationUrlSpecified = true;

                                    if (String.IsNullOrEmpty(display))
                                    {
                                        c.PcDisplayUrl = originCreative.PcDisplayUrl;
                                    }
                                    else
                                    {
                                        c.PcDisplayUrl = display;
                                    }
                                    c.PCDisplayUrlSpecified = true;

                                    if (String.IsNullOrEmpty(curl))
                                    {
                                        c.MobileDestinationUrl = originCreative.MobileDestinationUrl;
                                    }
                                    else
                                    {
                                        c.MobileDestinationUrl = curl;
                                    }
                                    c.MobileDestinationUrlSpecified = true;

                                    if (String.IsNullOrEmpty(cdisplay))
                                    {
                                        c.MobileDisplayUrl = originCreative.MobileDisplayUrl;
                                    }
                                    else
                                    {
                                        c.MobileDisplayUrl = cdisplay;
                                    }
                                    c.MobileDisplayUrlSpecified = true;

                                    c.Pause = isPause == "暂停";
                                    // Pause handling follows UpdateCreative. 启用 gives Pause false
                                    // with PauseStatus 1, 暂停 gives true with 1, and empty text
                                    // gives Pause false with PauseStatus -1.
                                    c.PauseStatus = !String.IsNullOrEmpty(isPause)
                                                        ? 1
                                                        : -1;

                                    c.Creativeline = creative.LineNum;

                                    dicCreative[creative.MediaID][acc].Add(c);
                                    dicCreativeOp[creative.MediaID][acc].Add(creative);
                                }
                                else
                                {
                                    // A missing ID is reported on its own row and in
                                    // op.OperateMsg, and the account's other rows go on.
                                    creative.OperateResult = "忽略";
                                    creative.OperateMsg = "创意不存在";
                                    op.OperateMsg += GetErrorMsg(creative);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception in either pass drops everything queued so far, because the
                    // dictionaries are rebuilt at the top of the next attempt, which starts again
                    // from the first row.
                    isSuccess = false;
                    totalFailed++;

                    CLLog.Error("更新创意.预处理数据时发生错误！", ex);

                    op.OperateMsg += String.Format("第{0}次操作\r\n更新创意.预处理数据时发生错误！错误原因：\r\n{1}",
                        totalFailed, ex.Message);

                    System.Threading.Thread.Sleep(1000);
                }

                System.Threading.Thread.Sleep(400);

                if (isSuccess)
                {
                    try
                    {
                        // When every ID was missing, dicCreative is empty, no request is sent, and
                        // only AnalyseResult runs.
                        if (dicCreative.Count > 0)
                        {
                            foreach (int mediaId in dicCreative.Keys) //遍历媒体
                            {
                                foreach (string acc in dicCreative[mediaId].Keys) //遍历账户
                                {
                                    AGAPI apiPro;
                                    string errPreFix = string.Empty;

                                    apiPro = AGAPICache.GetAPIPro(mediaId, acc); //遍历账户
                                    if (apiPro == null)
                                        continue;

                                    SECreative[] arr = dicCreative[mediaId][acc].ToArray();
                                    if (arr != null && arr.Length > 0)
                                    {
                                        errPreFix = getErrPreFix(apiPro.SE);

                                        OperResult r = apiPro.clService.UpdateCreative(arr);
                                        OperateInfo res = GetResult(r, dicCreativeOp[mediaId][acc], errPreFix);

                                        op.OperateMsg += String.Format("【{0}账户更新创意】{1}\r\n{2}", acc, res.OperateResult, res.OperateMsg) + "\r\n";
                                    }
                                }
                            }
                        }

                        AnalyseResult(op, creatives);
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("更新创意时发生错误！", ex);

                        totalFailed++;

                        op.OperateMsg += String.Format("第{0}次操作\r\n更新创意时发生错误！错误原因：\r\n{1}",
                            totalFailed, ex.Message);

                        System.Threading.Thread.Sleep(1000);

                        continue;
                    }

                    break;
                }
            }

            if (totalFailed >= 5)
            {
                op.OperateResult = "错误";
            }

            return op;
        }

        /// <summary>
        /// 创意.删除(根据创意名称)
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        public OperateInfo DeleteCreative(List<OperateInfo> creatives)
        {
            OperateInfo op = new OperateInfo();

            int totalFailed = 0;
            // The same retry loop is used here. Rows are matched by plan, unit and title, and the
            // row's ID is never read on this path.
            while (totalFailed < 5)
            {
                bool isSuccess = true;

                op = new OperateInfo();

                Dictionary<int, Dictionary<string, SECreativeCollection>> dicCreative = new Dictionary<int, Dictionary<string, SECreativeCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> dicCreativeOp = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                try
                {
                    for (int i = 0; i < creatives.Count; i++)
                    {
                        CreativeInfo creative;
                        creative = creatives[i] as CreativeInfo;
                        if (!checkCreative_Del(creative))
                        {
                            op.OperateMsg += GetErrorMsg(creatives[i]);
                            continue;
                        }

                        // The fields are read through a direct cast of the same item. The check
                        // has already rejected null, so the cast refers to the same non-null
                        // creative.
                        string acc = ((CreativeInfo)creatives[i]).AccName;
                        string plan = ((CreativeInfo)creatives[i]).PlanName;
                        string unit = ((CreativeInfo)creatives[i]).UnitName;
                        string title = ((CreativeInfo)creatives[i]).Name;

                        // The account entry is created before the plan and unit lookups. An
                        // account whose rows are all skipped therefore keeps an empty collection
                        // and its empty row list.
                        if (!dicCreative.ContainsKey(creative.MediaID))
                        {
                            dicCreative.Add(creative.MediaID, new Dictionary<string, SECreativeCollection>());
                        }
                        if (!dicCreativeOp.ContainsKey(creative.MediaID))
                        {
                            dicCreativeOp.Add(creative.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }

                        if (!dicCreative[creative.MediaID].ContainsKey(acc))
                        {
                            dicCreative[creative.MediaID].Add(acc, new SECreativeCollection());
                            dicCreativeOp[creative.MediaID].Add(acc, new List<OperateInfo>());
                        }

                        AGAPI apiPro = AGAPICache.GetAPIPro(creative.MediaID, acc);
                        // The plan is looked up on its own first. This costs an extra request per
                        // row but tells a missing plan from a missing unit.
                        long planId = apiPro.clService.GetPlanIdByName(plan);
                        if (planId <= 0)
                        {
                            creative.OperateResult = "忽略";
                            creative.OperateMsg = "推广计划不存在";

                            // When the plan is missing, this row is marked ignored but, unlike the
                            // unit case below, nothing is added to op.OperateMsg.
                            continue;
                        }

                        long unitId = apiPro.clService.GetUnitIdByName(plan, unit);
                        if (unitId <= 0)
                        {
                            creative.OperateResult = "忽略";
                            creative.OperateMsg = "推广单元不存在";
                            op.OperateMsg += GetErrorMsg(creatives[i]);

                            continue;
                        }

                        // No existence check is made for the creative itself. A title that is not
                        // in the unit is left for the API result to report on that row.
                        SECreative c = new SECreative();
                        c.PlanName = plan;
                        // Deleting by name needs the unit ID along with the title, because the
                        // same title can appear in different units.
                        c.AdgroupId = unitId;
                        c.AdgroupName = unit;
                        c.Title = title;
                        c.Creativeline = ((CreativeInfo)creatives[i]).LineNum;

                        dicCreative[creative.MediaID][acc].Add(c);
                        dicCreativeOp[creative.MediaID][acc].Add(creative);
                    }
                }
                catch (Exception ex)
                {
                    isSuccess = false;
                    totalFailed++;

                    CLLog.Error("删除创意.预处理数据时发生错误！", ex);

                    op.OperateMsg += String.Format("第{0}次操作\r\n删除创意.预处理数据时发生错误！错误原因：\r\n{1}",
                        totalFailed, ex.Message);

                    System.Threading.Thread.Sleep(1000);
                }

                System.Threading.Thread.Sleep(400);

                if (isSuccess)
                {
                    try
                    {
                        if (dicCreative.Count > 0)
                        {
                            foreach (int mediaId in dicCreative.Keys) //遍历媒体
                            {
                                foreach (string acc in dicCreative[mediaId].Keys) //遍历账户
                                {
                                    AGAPI apiPro;
                                    string errPreFix = string.Empty;

                                    apiPro = AGAPICache.GetAPIPro(mediaId, acc); //遍历账户
                                    if (apiPro == null)
                                        continue;

                                    // Accounts whose rows were all skipped still have an empty
                                    // collection in the dictionary; this check avoids sending an
                                    // empty batch for them.
                                    if (dicCreative[mediaId][acc].Count > 0)
                                    {
                                        errPreFix = getErrPreFix(apiPro.SE);

                                        // One DeleteCreative request per media and account carries
                                        // every creative queued for that account.
                                        SECreative[] arr = dicCreative[mediaId][acc].ToArray();
                                        OperResult r = apiPro.clService.DeleteCreative(arr);
                                        OperateInfo res = GetResult(r, dicCreativeOp[mediaId][acc], errPreFix);

                                        op.OperateMsg += String.Format("【{0}账户删除创意】{1}\r\n{2}", acc, res.OperateResult, res.OperateMsg) + "\r\n";
                                    }
                                }
                            }
                        }

                        // AnalyseResult runs after all accounts are sent, over every input row,
                        // including rows marked 忽略 during preprocessing.
                        AnalyseResult(op, creatives);
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("删除创意时发生错误！", ex);

                        totalFailed++;

                        op.OperateMsg += String.Format("第{0}次操作\r\n删除创意时发生错误！错误原因：\r\n{1}",
                            totalFailed, ex.Message);

                        System.Threading.Thread.Sleep(1000);

                        continue;
                    }

                    break;
                }
            }

            if (totalFailed >= 5)
            {
                op.OperateResult = "错误";
            }

            return op;
        }

        /// <summary>
        /// 创意.删除(根据创意ID)
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        public OperateInfo DeleteCreativeByID(List<OperateInfo> creatives)
        {
            OperateInfo op = new OperateInfo();

            int totalFailed = 0;
            // No creative lookup is made during preprocessing, and each accepted ID is queued for
            // deletion directly. The only calls before sending are the API-object lookups made by
            // the check.
            while (totalFailed < 5)
            {
                bool isSuccess = true;

                op = new OperateInfo();

                Dictionary<int, Dictionary<string, SECreativeCollection>> dicCreative = new Dictionary<int, Dictionary<string, SECreativeCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> dicCreativeOp = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                try
                {
                    for (int i = 0; i < creatives.Count; i++)
                    {
                        CreativeInfo creative = creatives[i] as CreativeInfo;
                        if (!checkCreativeByID(creative))
                        {
                            op.OperateMsg += GetErrorMsg(creatives[i]);
                            continue;
                        }

                        string acc = creative.AccName;
                        long creativeId = 0;
                        long.TryParse(creative.ID, out creativeId);

                        // The account entry and the row's creative are added in the same pass of
                        // the loop, so every account entry here holds at least one creative.
                        if (!dicCreative.ContainsKey(creative.MediaID))
                        {
                            dicCreative.Add(creative.MediaID, new Dictionary<string, SECreativeCollection>());
                        }
                        if (!dicCreativeOp.ContainsKey(creative.MediaID))
                        {
                            dicCreativeOp.Add(creative.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }

                        if (!dicCreative[creative.MediaID].ContainsKey(acc))
                        {
                            dicCreative[creative.MediaID].Add(acc, new SECreativeCollection());
                            dicCreativeOp[creative.MediaID].Add(acc, new List<OperateInfo>());
                        }

                        // The delete object carries only the ID and the line number; no plan, unit
                        // or title is sent.
                        SECreative c = new SECreative();

                        // checkCreativeByID has already rejected IDs that do not parse to a
                        // positive number, so creativeId is positive here. Existence is not
                        // checked before deleting, so unknown IDs are reported through the API
                        // result.
                        c.CreativeId = creativeId;
                        c.Creativeline = creative.LineNum;

                        dicCreative[creative.MediaID][acc].Add(c);
                        dicCreativeOp[creative.MediaID][acc].Add(creative);
                    }
                }
                catch (Exception ex)
                {
                    isSuccess = false;
                    totalFailed++;

                    CLLog.Error("删除创意.预处理数据时发生错误！", ex);

                    op.OperateMsg += String.Format("第{0}次操作\r\n删除创意.预处理数据时发生错误！错误原因：\r\n{1}",
                        totalFailed, ex.Message);

                    System.Threading.Thread.Sleep(1000);
                }

                System.Threading.Thread.Sleep(400);

                if (isSuccess)
                {
                    try
                    {
                        if (dicCreative.Count > 0)
                        {
                            foreach (int mediaId in dicCreative.Keys) //遍历媒体
                            {
                                foreach (string acc in dicCreative[mediaId].Keys) //遍历账户
                                {
                                    AGAPI apiPro;
                                    string errPreFix = string.Empty;

                                    apiPro = AGAPICache.GetAPIPro(mediaId, acc); //遍历账户
                                    if (apiPro == null)
                                        continue;

                                    if (dicCreative[mediaId][acc].Count > 0)
                                    {
                                        errPreFix = getErrPreFix(apiPro.SE);

                                        SECreative[] arr = dicCreative[mediaId][acc].ToArray();
                                        OperResult r = apiPro.clService.DeleteCreative(arr);
                                        OperateInfo res = GetResult(r, dicCreativeOp[mediaId][acc], errPreFix);

                                        // The message block uses the same label as DeleteCreative,
                                        // so the summary does not show whether rows were deleted
                                        // by name or by ID.
                                        op.OperateMsg += String.Format("【{0}账户删除创意】{1}\r\n{2}", acc, res.OperateResult, res.OperateMsg) + "\r\n";
                                    }
                                }
                            }
                        }

                        AnalyseResult(op, creatives);
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("删除创意时发生错误！", ex);

                        totalFailed++;

                        op.OperateMsg += String.Format("第{0}次操作\r\n删除创意时发生错误！错误原因：\r\n{1}",
                            totalFailed, ex.Message);

                        System.Threading.Thread.Sleep(1000);

                        continue;
                    }

                    break;
                }
            }

            if (totalFailed >= 5)
            {
                op.OperateResult = "错误";
            }

            return op;
        }

        /// <summary>
        /// 数据为空
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool isNullOrEmptyOrSuccessData(CreativeInfo data)
        {
            // Null covers both a missing row and an item that was not a CreativeInfo, because
            // every caller passes the result of an as cast.
            if (data == null)
                return true;

            // A row counts as empty only when ID, account, plan, unit and title are all null or
            // empty; a row with any one of them set goes on to the field checks, which name what
            // is missing.
            return String.IsNullOrEmpty(data.ID) &&
                   String.IsNullOrEmpty(data.AccName) &&
                   String.IsNullOrEmpty(data.PlanName) &&
                   String.IsNullOrEmpty(data.UnitName) &&
                   String.IsNullOrEmpty(data.Name);
        }

        /// <summary>
        /// 该账户已经有登陆错误了
        /// </summary>
        private Dictionary<string, string> errData = new Dictionary<string, string>();

        /// <summary>
        /// 检查数据——添加操作
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool checkCreative_Add(CreativeInfo data)
        {
            // The checks run in a fixed order: empty row, recorded account error, then API object
            // and field checks. Only the last stage collects several problems, while the first two
            // return at once with a single message.
            if (isNullOrEmptyOrSuccessData(data))
            {
                // A null row here is skipped without a result, because there is no row object
                // to mark.
                if (data != null)
                    data.OperateResult = "忽略";
                return false;
            }

            // errData keeps its entries for the life of this CreativeOperate instance, across
            // retries and across calls. Once an account has recorded a system error, every later
            // row for that account is skipped with the stored message and no new login is tried.
            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            // str gathers every problem found for the row, and the row passes only if str stays
            // empty.
            string str = string.Empty;
            string errMsg = string.Empty;

            // GetAPIPro both returns the API object and reports a message through errMsg. That
            // message is checked for a system error even when an object came back, so an account
            // can be recorded in errData while this row still passes.
            AGAPI apiPro = AGAPICache.GetAPIPro(data.MediaID, data.AccName, ref errMsg);
            if (NorraTor.Common.Function.isContainsSystemError(errMsg))
            {
                // Add throws if the key is already present. The ContainsKey check above returns
                // early for known accounts, so each account reaches this line at most once per
                // instance.
                errData.Add(data.AccName, errMsg);
            }

            if (apiPro == null)
            {
                // A missing API object is folded into the same message as the field checks. The
                // row is then skipped with every problem listed together, separated by full-width
                // commas.
                str = errMsg + "，";
            }

            // Example: a row with a working account and a plan but no unit and no title ends with
            // OperateMsg 单元不能为空，标题不能为空，, trailing comma included.
            if (string.IsNullOrEmpty(data.PlanName))
            {
                str += "计划不能为空，";
            }

            if (string.IsNullOrEmpty(data.UnitName))
            {
                str += "单元不能为空，";
            }

            if (string.IsNullOrEmpty(data.Name))
            {
                str += "标题不能为空，";
            }

            // A failing row gets 忽略 and the gathered text, and the caller then appends GetErrorMsg
            // for it to the overall message.
            if (!string.IsNullOrEmpty(str))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = str;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 检查数据——删除操作
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool checkCreative_Del(CreativeInfo data)
        {
            // The same stages as checkCreative_Add, with the same requirement for plan, unit and
            // title; only the title message differs and reads 创意标题不能为空.
            if (isNullOrEmptyOrSuccessData(data))
            {
                if (data != null)
                    data.OperateResult = "忽略";
                return false;
            }

            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            string str = string.Empty;
            string errMsg = string.Empty;

            AGAPI apiPro = AGAPICache.GetAPIPro(data.MediaID, data.AccName, ref errMsg);
            if (NorraTor.Common.Function.isContainsSystemError(errMsg))
            {
                // As in the add check, errData.Add is reached at most once per account per
                // instance, because a recorded account returns early above.
                errData.Add(data.AccName, errMsg);
            }

            if (apiPro == null)
            {
                str = errMsg + "，";
            }

            if (string.IsNullOrEmpty(data.PlanName))
            {
                str += "计划不能为空，";
            }

            if (string.IsNullOrEmpty(data.UnitName))
            {
                str += "单元不能为空，";
            }

            if (string.IsNullOrEmpty(data.Name))
            {
                str += "创意标题不能为空，";
            }

            if (!string.IsNullOrEmpty(str))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = str;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 检查数据（根据创意ID）
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool checkCreativeByID(CreativeInfo data)
        {
            // Only the account and the ID are checked here. Plan, unit and title may be blank,
            // because the ID alone identifies the creative to update or delete.
            if (isNullOrEmptyOrSuccessData(data))
            {
                if (data != null)
                    data.OperateResult = "忽略";
                return false;
            }

            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            string str = string.Empty;
            string errMsg = string.Empty;

            AGAPI apiPro = AGAPICache.GetAPIPro(data.MediaID, data.AccName, ref errMsg);
            if (NorraTor.Common.Function.isContainsSystemError(errMsg))
            {
                errData.Add(data.AccName, errMsg);
            }

            // Example: a row with no API object and the ID abc gets errMsg, a full-width comma,
            // then 创意ID不正确, with no comma at the end.
            if (apiPro == null)
            {
                str = errMsg + "，";
            }

            // TryParse leaves 0 when the ID is not a number, so an unparsable ID and a zero or
            // negative ID all give the same "创意ID不正确" message.
            long creativeId = 0;
            long.TryParse(data.ID, out creativeId);
            if (creativeId <= 0)
            {
                str += "创意ID不正确";
            }

            // A passing row has a positive ID, which both ID-based methods parse again when they
            // build their requests.
            if (!string.IsNullOrEmpty(str))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = str;
                return false;
            }

            return true;
        }
    }
}
