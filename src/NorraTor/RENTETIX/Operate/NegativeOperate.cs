/*
 * Adds or removes negative keywords on ad plans or ad units, using per-account API objects taken
 * from AGAPICache. UpdatePlan and UpdateUnit follow the same shape. They validate each row with
 * checkPlan_Add, group rows by MediaID and then AccName, fetch each target once and edit its word
 * arrays in memory. They then send one update per account and map the reply back onto the rows
 * with GetResultForNegative. Any row that already carries an OperateResult is skipped, and a
 * failed pass is retried after a one-second pause, at most five times.
 */
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using SEAPICommons.common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorraTor.RENTETIX.Operate
{
    /// <summary>
    /// Relies on inherited members (GetErrorMsg, getErrPreFix, GetResultForNegative, AnalyseResult)
    /// alongside its own validation helpers. Because errData lives on the instance, an account
    /// rejected for a system error stays rejected for every later row handled by the same object.
    /// </summary>
    public class NegativeOperate:BaseOperate
    {
        /// <summary>
        /// 删除/添加计划级否定词
        /// </summary>
        public OperateInfo UpdatePlan(List<OperateInfo> plans, bool AddOrDel)
        {
            // AddOrDel true adds each row's word and false removes it. The returned object carries
            // the concatenated per-account messages of the final attempt. Its OperateResult
            // becomes "错误" only when all five attempts threw; rows ignored here are marked on the
            // NegativeInfo objects in plans themselves.
            var result = new OperateInfo();

            // Both catch blocks increment errCount and a clean pass breaks out, so each loop
            // iteration either ends the loop or uses up one of at most five attempts.
            int
                maxErrCount = 5,
                errCount = 0;
            while (errCount < maxErrCount)
            {
                // Stays true only when grouping finishes without an exception; otherwise the send
                // phase is skipped and the loop starts a new attempt.
                bool success = true;
                // Replacing result here drops the text of earlier failed attempts, so the caller
                // sees only the messages of the last attempt, including its "第N次操作" line.
                result = new OperateInfo();

                //整理数据
                var newPlans = new Dictionary<int, Dictionary<string, SEPlanCollection>>();
                // Mirrors newPlans: for each media and account it lists the rows that passed
                // validation, including rows marked ignored during grouping, so
                // GetResultForNegative can match the API reply against them.
                var operateInfos = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                try
                {
                    // Rows marked during a failed attempt keep their OperateResult, so a retry
                    // reprocesses only rows that were not yet marked.
                    for (int i = 0; i < plans.Count; i++)
                    {
                        NegativeInfo _info = plans[i] as NegativeInfo;
                        // The row's word limit depends on its media: 400 for media 1, 200 for
                        // media 10, and 100 otherwise.
                        var maxCount = GetMaxWordCountByMediaID(_info.MediaID);
                        // A row that already has any OperateResult, whether from an earlier
                        // attempt or from before this call, is neither edited nor sent.
                        if (!String.IsNullOrEmpty(_info.OperateResult)) { continue; }
                        else if (!checkPlan_Add(_info))
                        {
                            // checkPlan_Add has already written "忽略" and its reason onto the row;
                            // here the text from GetErrorMsg is added to the overall message, and
                            // the row goes into neither collection.
                            result.OperateMsg += GetErrorMsg(plans[i]);
                            continue;
                        }
                        else
                        {
                            // Buckets are created lazily and always in pairs, so the send phase
                            // can index operateInfos[mediaid][acc] for every account found in
                            // newPlans.
                            if (!newPlans.ContainsKey(_info.MediaID))
                            { newPlans.Add(_info.MediaID, new Dictionary<string, SEPlanCollection>()); }
                            if (!operateInfos.ContainsKey(_info.MediaID))
                            { operateInfos.Add(_info.MediaID, new Dictionary<string, List<OperateInfo>>()); }

                            if (!newPlans[_info.MediaID].ContainsKey(_info.AccName))
                            {
                                newPlans[_info.MediaID].Add(_info.AccName, new SEPlanCollection());
                                operateInfos[_info.MediaID].Add(_info.AccName, new List<OperateInfo>());
                            }

                            // checkPlan_Add rejects any row for which AGAPICache returned no API
                            // object, so only accounts that resolved during validation reach this
                            // lookup.
                            var apipro = AGAPICache.GetAPIPro(_info.MediaID, _info.AccName);
                            //添加计划
                            if (!newPlans[_info.MediaID][_info.AccName].Contains(_info.PlanName, _info.MediaID))
                            {
                                // Each plan is fetched at most once per attempt. Later rows naming
                                // the same plan reuse the object already in the collection and
                                // keep editing it, so several words for one plan go out in a
                                // single update.
                                var plan = apipro.clService.GetPlanByName(new string[] { _info.PlanName });
                                if (plan != null && plan.Length > 0 && plan[0] != null)
                                {
                                    // PlanLine records the line number of the first row that named
                                    // this plan, since later rows reuse the cached object.
                                    plan[0].PlanLine = _info.LineNum;
                                    newPlans[_info.MediaID][_info.AccName].Add(plan[0]);
                                }
                                else
                                {
                                    // The row is marked ignored but is still added to operateInfos
                                    // below; with no cached plan, the word edit that follows is
                                    // skipped.
                                    _info.OperateResult = "忽略";
                                    _info.OperateMsg = "计划不存在";
                                }
                            }

                            // Starts empty, so a plan whose word array is null is treated as
                            // having no words.
                            List<string> negativeWords = new List<string>();
                            // Checks again because the fetch above may have found nothing.
                            if (newPlans[_info.MediaID][_info.AccName].Contains(_info.PlanName, _info.MediaID))
                            {
                                var plans2 = newPlans[_info.MediaID][_info.AccName].ToArray();
                                //添加否定词。如果已经存在的否定词将被忽略。
                                foreach (var p in plans2)
                                {
                                    // Sets the flag on every plan in this account's collection,
                                    // not only the matching one, each time a row is processed.
                                    p.NegativeWordsSpecified = true;
                                    if (p.PlanName == _info.PlanName)
                                    {
                                        // "否定" edits NegativeWords and "精确否定" edits
                                        // ExactNegativeWords; checkPlan_Add only passes rows whose
                                        // match type is one of these two.
                                        if (_info.NegativeWordMatchType.Equals("否定"))
                                        {
                                            if (p.NegativeWords != null)
                                            {
                                                negativeWords = p.NegativeWords.ToList();
                                            }

                                            // Adding is bounded by maxCount; removing has no
                                            // limit.
                                            if (AddOrDel)
                                            {
                                                // The count includes words added by earlier rows of
                                                // this batch, because the plan object is shared. For
                                                // media 10 (limit 200), a plan holding 199 words
                                                // takes the next row's word and reaches 200, and any
                                                // further add row for it is ignored with "超出否定词数量".
                                                // A full plan reports the limit even when the word
                                                // is a duplicate.
                                                if (!(negativeWords.Count < maxCount))
                                                {
                                                    _info.OperateResult = "忽略";
                                                    _info.OperateMsg = "超出否定词数量";
                                                }
                                                else if (!negativeWords.Contains(_info.NegativeWord))
                                                {
                                                    // The array is replaced with a new copy of the list,
                                                    // and that is what the update call sends.
                                                    negativeWords.Add(_info.NegativeWord);
                                                    p.NegativeWords = negativeWords.ToArray();
                                                }
                                                else
                                                {
                                                    // Duplicates are detected with List.Contains, which
                                                    // uses ordinal, case-sensitive string equality.
                                                    _info.OperateResult = "忽略";
                                                    _info.OperateMsg = "已存在的否定词";
                                                }
                                            }
                                            else
                                            {
                                                // Remove deletes only the first matching entry. A
                                                // word not on the plan marks just this row ignored
                                                // and leaves the rest of the batch going.
                                                if (negativeWords.Contains(_info.NegativeWord))
                                                {
                                                    negativeWords.Remove(_info.NegativeWord);
                                                    p.NegativeWords = negativeWords.ToArray();
                                                }
                                                else
                                                {
                                                    _info.OperateResult = "忽略";
                                                    _info.OperateMsg = "不存在的否定词";
                                                }
                                            }
                                        }
                                        else if (_info.NegativeWordMatchType.Equals("精确否定"))
                                        {
                                            // Follows the same add and remove rules and the same
                                            // maxCount for exact words; only
                                            // NegativeWordsSpecified is set here, at the top of
                                            // the loop.
                                            if (p.ExactNegativeWords != null)
                                            {
                                                negativeWords = p.ExactNegativeWords.ToList();
                                            }

                                            if (AddOrDel)
                                            {
                                                if (!(negativeWords.Count < maxCount))
                                                {
                                                    _info.OperateResult = "忽略";
                                                    _info.OperateMsg = "超出精确否定词数量";
                                                }
                                                else if (!negativeWords.Contains(_info.NegativeWord))
                                                {
                                                    negativeWords.Add(_info.NegativeWord);
                                                    p.ExactNegativeWords = negativeWords.ToArray();
                                                }
                                                else
                                                {
                                                    _info.OperateResult = "忽略";
                                                    _info.OperateMsg = "已存在的精确否定词";
                                                }
                                            }
                                            else
                                            {
                                                if (negativeWords.Contains(_info.NegativeWord))
                                                {
                                                    negativeWords.Remove(_info.NegativeWord);
                                                    p.ExactNegativeWords = negativeWords.ToArray();
                                                }
                                                else
                                                {
                                                    _info.OperateResult = "忽略";
                                                    _info.OperateMsg = "不存在的精确否定词";
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Rows marked ignored during grouping are listed too, so
                            // GetResultForNegative sees them alongside the rows whose edits were
                            // applied.
                            operateInfos[_info.MediaID][_info.AccName].Add(_info);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A grouping failure uses up one attempt; the partly built collections are
                    // discarded and rebuilt from scratch on the next pass.
                    success = false;
                    errCount++;

                    CLLog.Error("更新计划.预处理数据时发生错误！", ex);
                    result.OperateMsg += String.Format("第{0}次操作\r\n更新计划.预处理数据时发生错误！错误原因：\r\n{1}", errCount, ex.Message);
                    // Pauses the calling thread for one second before the next attempt.
                    System.Threading.Thread.Sleep(1000);
                }

                //执行操作
                if (success)
                {
                    try
                    {
                        // When every row was skipped or rejected, no API call is made, but
                        // AnalyseResult still runs.
                        if (newPlans.Count > 0)
                        {
                            foreach (var mediaid in newPlans.Keys)
                            {
                                foreach (var acc in newPlans[mediaid].Keys)
                                {
                                    String errPreFix = String.Empty;
                                    var apiPro = AGAPICache.GetAPIPro(mediaid, acc);

                                    // An account with no API object at send time is skipped
                                    // without a message, and its rows get no reply mapping.
                                    if (apiPro == null) { continue; }

                                    var plans2 = newPlans[mediaid][acc].ToArray();
                                    if (plans2 != null && plans2.Length > 0)
                                    {
                                        // The prefix is derived from the account's SE value and
                                        // passed to GetResultForNegative for its messages.
                                        errPreFix = getErrPreFix(apiPro.SE);
                                        // One UpdatePlan call per account sends every plan
                                        // gathered for it, with its edited word arrays.
                                        var r = apiPro.clService.UpdatePlan(plans2);
                                        var res = GetResultForNegative(r, operateInfos[mediaid][acc], errPreFix);
                                        // Each account adds a block headed by its name, followed
                                        // by the summary and details that GetResultForNegative
                                        // returned.
                                        result.OperateMsg += String.Format("【{0}账户更新计划】{1}\r\n{2}", acc, res.OperateResult, res.OperateMsg) + "\r\n";
                                    }
                                }
                            }
                        }

                        // Runs over the whole input list, including skipped and rejected rows,
                        // with the messages gathered so far.
                        AnalyseResult(result, plans);
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("更新计划时发生错误！", ex);
                        // A send failure also uses up one attempt; the next pass fetches the plans
                        // again and regroups the rows that are still unmarked.
                        errCount++;
                        result.OperateMsg += String.Format("第{0}次操作\r\n更新计划时发生错误！错误原因：\r\n{1}", errCount, ex.Message);
                        System.Threading.Thread.Sleep(1000);
                        // Skips the break below so the while loop tries again.
                        continue;
                    }
                    // Reached only after a send phase with no exception, which ends the retries.
                    break;
                }
            }

            // True only when five attempts all threw; per-row failures reported by the API do not
            // set it.
            if (errCount >= maxErrCount)
            {
                result.OperateResult = "错误";
            }

            return result;
        }

        /// <summary>
        /// 删除/添加单元级否定词
        /// </summary>
        public OperateInfo UpdateUnit(List<OperateInfo> plans, bool AddOrDel)
        {
            // Follows the same flow as UpdatePlan, but each target is a unit identified by
            // PlanName plus UnitName and the batch goes out through clService.UpdateUnit. Rows
            // pass through the same checkPlan_Add, which also requires UnitName and rejects
            // accounts with SE 3 when IsSetNegativeForUnit is set.
            var result = new OperateInfo();

            int
                maxErrCount = 5,
                errCount = 0;
            while (errCount < maxErrCount)
            {
                bool success = true;
                // As in UpdatePlan, only the last attempt's messages survive this reset.
                result = new OperateInfo();

                //整理数据
                var newPlans = new Dictionary<int, Dictionary<string, SEUnitCollection>>();
                // Lists, per media and account, the rows that passed validation, so
                // GetResultForNegative can pair them with the UpdateUnit reply.
                var operateInfos = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                try
                {
                    for (int i = 0; i < plans.Count; i++)
                    {
                        NegativeInfo _info = plans[i] as NegativeInfo;
                        var maxCount = GetMaxWordCountByMediaID(_info.MediaID);
                        // Rows already carrying an OperateResult, including those marked in an
                        // earlier attempt, are skipped.
                        if (!String.IsNullOrEmpty(_info.OperateResult)) { continue; }
                        else if (!checkPlan_Add(_info))
                        {
                            result.OperateMsg += GetErrorMsg(plans[i]);
                            continue;
                        }
                        else
                        {
                            // Buckets are created in pairs so operateInfos has an entry for every
                            // account in newPlans.
                            if (!newPlans.ContainsKey(_info.MediaID))
                            { newPlans.Add(_info.MediaID, new Dictionary<string, SEUnitCollection>()); }
                            if (!operateInfos.ContainsKey(_info.MediaID))
                            { operateInfos.Add(_info.MediaID, new Dictionary<string, List<OperateInfo>>()); }

                            if (!newPlans[_info.MediaID].ContainsKey(_info.AccName))
                            {
                                newPlans[_info.MediaID].Add(_info.AccName, new SEUnitCollection());
                                operateInfos[_info.MediaID].Add(_info.AccName, new List<OperateInfo>());
                            }

                            var apipro = AGAPICache.GetAPIPro(_info.MediaID, _info.AccName);
                            //添加单元
                            if (!newPlans[_info.MediaID][_info.AccName].Contains(_info.PlanName, _info.UnitName, _info.MediaID))
                            {
                                // A null reply means the named plan has no such unit, and the row
                                // is marked ignored.
                                var unit = apipro.clService.GetUnitByUnitName(_info.PlanName, _info.UnitName);
                                if (unit != null)
                                {
                                    // The names are written onto the fetched unit so the name
                                    // match below recognises it. UnitLine keeps the line number of
                                    // the first row that named this unit.
                                    unit.PlanName = _info.PlanName;
                                    unit.UnitName = _info.UnitName;
                                    unit.UnitLine = _info.LineNum;
                                    newPlans[_info.MediaID][_info.AccName].Add(unit);
                                }
                                else
                                {
                                    _info.OperateResult = "忽略";
                                    _info.OperateMsg = "当前计划不存在该单元";
                                }
                            }

                            // Starts empty, so a null word array counts as no words.
                            List<string> negativeWords = new List<string>();
                            if (newPlans[_info.MediaID][_info.AccName].Contains(_info.PlanName, _info.UnitName, _info.MediaID))
                            {
                                var units = newPlans[_info.MediaID][_info.AccName].ToArray();
                                //添加否定词。如果已经存在的否定词将被忽略。
                                foreach (var u in units)
                                {
                                    var unit = u;
                                    // Unlike UpdatePlan, only the matching unit has its Specified
                                    // flags set.
                                    if (unit.PlanName == _info.PlanName && unit.UnitName == _info.UnitName)
                                    {
                                        if (_info.NegativeWordMatchType.Equals("否定"))
                                        {
                                            // The flag is set before the edit and again whenever
                                            // the array changes.
                                            unit.NegativeWordsSpecified = true;
                                            if (unit.NegativeWords != null)
                                            {
                                                negativeWords = unit.NegativeWords.ToList();
                                            }

                                            if (AddOrDel)
                                            {
                                                // Words added by earlier rows for the same unit
                                                // count toward the limit. For media 1 (limit 400), a
                                                // unit holding 400 words rejects every further add
                                                // with "超出否定词数量".
                                                if (!(negativeWords.Count < maxCount))
                                                {
                                                    _info.OperateResult = "忽略";
                                                    _info.OperateMsg = "超出否定词数量";
                                                }
                                                else if (!negativeWords.Contains(_info.NegativeWord))
                                                {
                                                    negativeWords.Add(_info.NegativeWord);
                                                    unit.NegativeWords = negativeWords.ToArray();
                                                    unit.NegativeWordsSpecified = true;
                                                }
                                                else
                                                {
                                                    _info.OperateResult = "忽略";
                                                    _info.OperateMsg = "已存在的否定词";
                                                }
                                            }
                                            else
                                            {
                                                // Removes the first matching entry only; a missing
                                                // word marks just this row ignored.
                                                if (negativeWords.Contains(_info.NegativeWord))
                                                {
                                                    negativeWords.Remove(_info.NegativeWord);
                                                    unit.NegativeWords = negativeWords.ToArray();
                                                    unit.NegativeWordsSpecified = true;
                                                }
                                                else
                                                {
                                                    _info.OperateResult = "忽略";
                                                    _info.OperateMsg = "不存在的否定词";
                                                }
                                            }
                                        }
                                        else if (_info.NegativeWordMatchType.Equals("精确否定"))
                                        {
                                            // NegativeWordsSpecified is set even for exact words,
                                            // while ExactNegativeSpecified is set only when the
                                            // exact array actually changes.
                                            unit.NegativeWordsSpecified = true;
                                            if (unit.ExactNegativeWords != null)
                                            {
                                                negativeWords = unit.ExactNegativeWords.ToList();
                                            }

                                            if (AddOrDel)
                                            {
                                                // Exact words share the same per-media maxCount as
                                                // plain negative words.
                                                if (!(negativeWords.Count < maxCount))
                                                {
                                                    _info.OperateResult = "忽略";
                                                    _info.OperateMsg = "超出精确否定词数量";
                                                }
                                                else if (!negativeWords.Contains(_info.NegativeWord))
                                                {
                                                    negativeWords.Add(_info.NegativeWord);
                                                    unit.ExactNegativeWords = negativeWords.ToArray();
                                                    unit.ExactNegativeSpecified = true;
                                                }
                                                else
                                                {
                                                    _info.OperateResult = "忽略";
                                                    _info.OperateMsg = "已存在的精确否定词";
                                                }
                                            }
                                            else
                                            {
                                                if (negativeWords.Contains(_info.NegativeWord))
                                                {
                                                    negativeWords.Remove(_info.NegativeWord);
                                                    unit.ExactNegativeWords = negativeWords.ToArray();
                                                    unit.ExactNegativeSpecified = true;
                                                }
                                                else
                                                {
                                                    _info.OperateResult = "忽略";
                                                    _info.OperateMsg = "不存在的精确否定词";
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Rows marked ignored above are listed too, so the reply mapping sees
                            // every validated row of this account.
                            operateInfos[_info.MediaID][_info.AccName].Add(_info);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A grouping failure uses up one attempt and the collections are rebuilt on
                    // the next pass.
                    success = false;
                    errCount++;

                    CLLog.Error("更新计划.预处理数据时发生错误！", ex);
                    result.OperateMsg += String.Format("第{0}次操作\r\n更新计划.预处理数据时发生错误！错误原因：\r\n{1}", errCount, ex.Message);
                    System.Threading.Thread.Sleep(1000);
                }

                //执行操作
                if (success)
                {
                    try
                    {
                        // With nothing to send, no UpdateUnit call is made, but AnalyseResult
                        // still runs.
                        if (newPlans.Count > 0)
                        {
                            foreach (var mediaid in newPlans.Keys)
                            {
                                foreach (var acc in newPlans[mediaid].Keys)
                                {
                                    String errPreFix = String.Empty;
                                    var apiPro = AGAPICache.GetAPIPro(mediaid, acc);

                                    // An account without an API object at send time is skipped
                                    // without a message.
                                    if (apiPro == null) { continue; }

                                    var plans2 = newPlans[mediaid][acc].ToArray();
                                    if (plans2 != null && plans2.Length > 0)
                                    {
                                        errPreFix = getErrPreFix(apiPro.SE);
                                        // One UpdateUnit call per account carries every unit
                                        // gathered for it.
                                        var r = apiPro.clService.UpdateUnit(plans2);
                                        var res = GetResultForNegative(r, operateInfos[mediaid][acc], errPreFix);
                                        // Uses the same header text as UpdatePlan, prefixed with
                                        // the account name.
                                        result.OperateMsg += String.Format("【{0}账户更新计划】{1}\r\n{2}", acc, res.OperateResult, res.OperateMsg) + "\r\n";
                                    }
                                }
                            }
                        }

                        AnalyseResult(result, plans);
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("更新计划时发生错误！", ex);
                        // A send failure uses up one attempt; still-unmarked rows are regrouped
                        // and the units fetched again on retry.
                        errCount++;
                        result.OperateMsg += String.Format("第{0}次操作\r\n更新计划时发生错误！错误原因：\r\n{1}", errCount, ex.Message);
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    // Reached only after a send phase with no exception.
                    break;
                }
            }

            // True only when five attempts all threw.
            if (errCount >= maxErrCount)
            {
                result.OperateResult = "错误";
            }

            return result;
        }

        #region 验证数据
        /// <summary>
        /// Treats a row as blank when it is null or when account, plan, word and match type are all
        /// empty; UnitName and MediaID are not considered. checkPlan_Add ignores blank rows without
        /// giving a message.
        /// </summary>
        private Boolean isNullOrEmptyOrSuccessData(NegativeInfo data)
        {
            if (data == null) return true;
            return
                String.IsNullOrEmpty(data.AccName) &&
                String.IsNullOrEmpty(data.PlanName) &&
                String.IsNullOrEmpty(data.NegativeWord) &&
                String.IsNullOrEmpty(data.NegativeWordMatchType);
        }

        /// <summary>
        /// Maps an account name to the system error first reported for it. Once an entry exists,
        /// every later row for that account is ignored with that message and no new AGAPICache
        /// lookup is made. Entries are never removed, so this lasts for the instance's lifetime.
        /// </summary>
        Dictionary<string, string> errData = new Dictionary<string, string>();
        /// <summary>
        /// Serves both plan and unit operations. Reasons pile up in one message, each ending in
        /// "，", so a row can report several problems at once; any message marks the row "忽略" and
        /// returns false. Example: plan present, word empty and match type "否定x" gives
        /// "否定词不能为空，否定词匹配方式错误，".
        /// </summary>
        private Boolean checkPlan_Add(NegativeInfo data)
        {
            if (isNullOrEmptyOrSuccessData(data))
            {
                data.OperateResult = "忽略";
                return false;
            }

            // Rows for an account already cached with a system error fail here before the API
            // lookup.
            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            var msg = String.Empty;
            var sysMsg = String.Empty;
            // GetAPIPro fills sysMsg through ref along with returning the API object.
            var pro = AGAPICache.GetAPIPro(data.MediaID, data.AccName, ref sysMsg);

            // Only messages that isContainsSystemError flags are cached; any other error affects
            // just this row. The early return above means Add never meets a duplicate key.
            if (NorraTor.Common.Function.isContainsSystemError(sysMsg))
            {
                errData.Add(data.AccName, sysMsg);
            }

            // Even if sysMsg is empty, msg becomes "，", which is non-empty, so a missing API
            // object always fails the row.
            if (pro == null) { msg = sysMsg + "，"; }

            // The unit-only account check runs only when the row targets a unit.
            if (data.IsSetNegativeForUnit)
            {
                if (isSougouAccount(data.AccName))
                {
                    msg += "Sougou账户不支持单元否定词操作，";
                }
            }

            // An account with SE 2 is rejected for both plan and unit operations.
            if (isGoogleAccount(data.AccName))
            {
                msg += "Google账户不支持否定词操作，";
            }

            if (String.IsNullOrEmpty(data.PlanName))
            {
                msg += "计划不能为空，";
            }

            // UnitName is required only for unit operations; plan rows may leave it empty.
            if (data.IsSetNegativeForUnit && String.IsNullOrEmpty(data.UnitName))
            {
                msg += "单元不能为空，";
            }

            if (String.IsNullOrEmpty(data.NegativeWord))
            {
                msg += "否定词不能为空，";
            }
            // Only the exact strings "精确否定" and "否定" pass; the comparison is ordinal and does not
            // trim spaces.
            if (String.IsNullOrEmpty(data.NegativeWordMatchType))
            {
                msg += "否定词匹配方式不能为空，";
            }
            else
            {
                Boolean rightType = false;
                if (data.NegativeWordMatchType.Equals("精确否定"))
                {
                    rightType = true;
                }
                else if (data.NegativeWordMatchType.Equals("否定"))
                {
                    rightType = true;
                }

                if (!rightType)
                {
                    msg += "否定词匹配方式错误，";
                }
            }

            // All checks run before this point, so the message lists every problem found, not just
            // the first.
            if (!String.IsNullOrEmpty(msg))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = msg;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when any entry of the current user's accounts has a name that, lowercased
        /// and trimmed, equals accName and an SE of 2. accName itself is compared as given, so a
        /// value with capitals or surrounding spaces never matches. The whole list is scanned, and
        /// a later non-matching entry cannot reset the result.
        /// </summary>
        private bool isGoogleAccount(string accName)
        {
            bool isAccName = false;
            foreach (var item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (item.Accname.ToLower().Trim() == accName)
                {
                    if (item.SE == 2){isAccName = true;}
                }
            }
            return isAccName;
        }

        /// <summary>
        /// Scans the accounts the same way as isGoogleAccount but tests for SE 3, with the same
        /// case-sensitivity on the accName argument.
        /// </summary>
        private bool isSougouAccount(string accName)
        {
            bool isAccName = false;
            foreach (var item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (item.Accname.ToLower().Trim() == accName)
                {
                    if (item.SE == 3) { isAccName = true; }
                }
            }
            return isAccName;
        }

        /// <summary>
        /// Sets the most words one plan or unit may hold for a single match type: 400 for media 1,
        /// 200 for media 10, and 100 for any other ID, including 0 or negative IDs. Callers compare
        /// the count before adding, so a target can reach exactly this number but not exceed it.
        /// </summary>
        private int GetMaxWordCountByMediaID(int mediaID)
        {
            int maxCount = 100;
            if (mediaID == 1)
            {
                maxCount = 400;
            }
            else if (mediaID == 10)
            {
                maxCount = 200;
            }
            return maxCount;
        }
        #endregion 验证数据
    }
}
