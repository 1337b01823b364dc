/*
 * Shared static helpers for batch operations send plans, units and keywords to a search-engine API
 * for each media ID and account, then write the API's OperResult back onto the matching
 * OperateInfo result lines. Each Add method gets an AGAPI object from AGAPICache, sends that
 * account's items, and passes the result to GetResult. GetResult marks failing lines as errors by
 * source line number, copies returned IDs onto lines through SetIds, and marks the remaining lines
 * as succeeded. Plan and unit additions also copy returned IDs back onto the request objects and
 * write tab-separated rows to two log files that are opened once in the static constructor. Other
 * helpers count, reset or clear the line statuses '忽略' (ignored), '错误' (error) and '成功' (success),
 * and build TIDs and tracking URLs from the current user's settings.
 */
using System;
using System.Collections.Generic;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using FennoRix.Util;
using FennoRix.Operation;

namespace NorraTor.RENTETIX.Operate
{
    /// <summary>
    /// 批量操作基类
    /// </summary>
    public class BaseOperate
    {
        /// <summary>
        /// Created once in the static constructor and written only by LogPlanInfos; unitLogger
        /// below plays the same role for LogUnitInfos.
        /// </summary>
        private static NorraTor.Function.WSLog planLogger = null;
        private static NorraTor.Function.WSLog unitLogger = null;
        /// <summary>
        /// Static, so one OperateHistory instance is shared by every caller of this type for the
        /// life of the process.
        /// </summary>
        public static OperateHistory operateHistory = new OperateHistory();

        /// <summary>
        /// Runs once, before the first use of the type, so both log file names carry the date of
        /// that first use and keep it for the rest of the process.
        /// </summary>
        static BaseOperate()
        {
            string planlogfile = "新增计划" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            // The tab-separated header must keep the same column order as the rows built in
            // LogPlanInfos: time, media, account, plan, plan ID, budget.
            string planRowTitle = "时间\t媒体\t账户\t计划\t计划ID\t预算";
            planLogger = new NorraTor.Function.WSLog("planfile", @"批量操作\" + planlogfile, "planlogger", planRowTitle);
            string unitlogfile = "新增单元" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            // Same as the plan header, with unit name and unit ID columns matching the rows built
            // in LogUnitInfos.
            string unitRowTitle = "时间\t媒体\t账户\t计划\t计划ID\t单元\t单元ID";
            unitLogger = new NorraTor.Function.WSLog("unitfile", @"批量操作\" + unitlogfile, "unitlogger", unitRowTitle);
        }

        /// <summary>
        /// Maps the engine code held in AGAPI.SE to the prefix put before API error text: 1 gives
        /// the Baidu prefix, 2 the Google prefix and 3 the Sogou prefix; any other value gives an
        /// empty string, so the messages then carry no prefix.
        /// </summary>
        protected static string getErrPreFix(int se)
        {
            string errPreFix = string.Empty;
            switch (se)
            {
                case 1:
                    errPreFix = "百度返回错误信息:";
                    break;
                case 2:
                    errPreFix = "谷歌返回错误信息:";
                    break;
                case 3:
                    errPreFix = "搜狗返回错误信息:";
                    break;
            }
            return errPreFix;
        }

        /// <summary>
        /// 新增计划
        /// </summary>
        protected static string AddPlan(Dictionary<int, Dictionary<string, SEPlanCollection>> arrSEPlan, Dictionary<int, Dictionary<string, List<OperateInfo>>> operateData, bool needTip)
        {
            string tips = string.Empty;
            // A null or empty input returns an empty tips string and writes nothing to the plan
            // log.
            if (arrSEPlan != null && arrSEPlan.Count > 0)
            {

                foreach (int mediaid in arrSEPlan.Keys)
                {
                    foreach (string accname in arrSEPlan[mediaid].Keys)
                    {
                        string errPreFix = string.Empty;
                        // Accounts with no cached API object are skipped without a tip, but their
                        // plans are still written to the plan log after the loop.
                        AGAPI renteTixPro = AGAPICache.GetAPIPro(mediaid, accname);
                        if (renteTixPro == null) continue;
                        SEPlan[] plans = arrSEPlan[mediaid][accname].ToArray();
                        if (plans != null && plans.Length > 0)
                        {
                            errPreFix = getErrPreFix(renteTixPro.SE);
                            // A single call sends all of the account's plans; the returned
                            // OperResult carries the created plans in Obj and the per-item
                            // failures in FailureCollection.
                            OperResult oresult = renteTixPro.clService.AddPlan(plans);
                            // operateData must hold an entry for this media ID and account, or the
                            // indexer throws; GetResult updates those lines in place and returns
                            // the summary used for the tip.
                            OperateInfo operateResult = GetResult(oresult, operateData[mediaid][accname], errPreFix);
                            // Copies the returned plan IDs onto the request plans by plan name
                            // before the plan log is written.
                            SetPlanValues(plans, oresult);
                            // Adds one tip block per account: the account name and overall status,
                            // then the per-line error list, followed by a blank line.
                            tips += string.Format("【{0}账户添加计划】{1}\r\n{2}", accname, operateResult.OperateResult, operateResult.OperateMsg) + "\r\n";
                        }
                    }
                }
                //记录到日志
                LogPlanInfos(arrSEPlan);
            }
            return tips;
        }

        /// <summary>
        /// 记录计划信息
        /// </summary>
        private static void LogPlanInfos(Dictionary<int, Dictionary<string, SEPlanCollection>> arrSEPlan)
        {
            // Any exception is logged and swallowed, so a failure partway through leaves a partial
            // log and does not affect the tips that AddPlan returns.
            try
            {
                string logtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                foreach (int mediaid in arrSEPlan.Keys)
                {
                    foreach (string accname in arrSEPlan[mediaid].Keys)
                    {
                        foreach (SEPlan plan in arrSEPlan[mediaid][accname])
                        {
                            string msg = "";
                            msg += logtime + "\t"; //时间
                            msg += CLFunction.GetMediaName(mediaid) + "\t";//媒体类型
                            msg += accname + "\t";//账户
                            msg += plan.PlanName + "\t";//计划名称
                            msg += plan.PlanId.ToString() + "\t";//计划ID
                            // The budget is written with two decimals, so a budget of 50 is logged
                            // as 50.00.
                            msg += plan.Budget.ToString("f2");//预算
                            planLogger.Debug(msg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 记录单元信息
        /// </summary>
        private static void LogUnitInfos(Dictionary<int, Dictionary<string, SEUnitCollection>> arrSEUnit)
        {
            // Same scheme as LogPlanInfos: one tab-separated row per unit, in the column order of
            // the unit header, with exceptions logged and swallowed.
            try
            {
                string logtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                foreach (int mediaid in arrSEUnit.Keys)
                {
                    foreach (string accname in arrSEUnit[mediaid].Keys)
                    {
                        foreach (SEUnit unit in arrSEUnit[mediaid][accname])
                        {
                            string msg = "";
                            msg += logtime + "\t";//时间
                            msg += CLFunction.GetMediaName(mediaid) + "\t";//媒体类型
                            msg += accname + "\t";//账户
                            msg += unit.PlanName + "\t";//计划名称
                            msg += unit.PlanId + "\t";//计划ID
                            msg += unit.UnitName + "\t";//单元名称
                            msg += unit.UnitId;//单元ID
                            unitLogger.Debug(msg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 设置添加成功的计划的Id
        /// </summary>
        /// <param name="requests"></param>
        /// <param name="or"></param>
        private static void SetPlanValues(SEPlan[] requests, OperResult or)
        {
            // Exceptions are logged and swallowed, so a failure here leaves some plans without IDs
            // while AddPlan carries on.
            try
            {
                // Indexes the request plans by name so that each returned plan can find its
                // request.
                Dictionary<string, SEPlan> dres = new Dictionary<string, SEPlan>();
                if (requests != null && or.Obj != null)
                {
                    foreach (SEPlan plan in requests)
                    {
                        // When two requests share a name, the first one is kept; the second never
                        // receives an ID.
                        if (!dres.ContainsKey(plan.PlanName))
                            dres.Add(plan.PlanName, plan);
                    }
                    // Only an SEPlan[] in Obj is used. Example: requests P1 and P2 and a returned
                    // [P2 with id 777] set P2.PlanId to 777 and leave P1 unchanged.
                    SEPlan[] rets = or.Obj as SEPlan[];
                    if (rets != null)
                    {
                        foreach (SEPlan plan in rets)
                        {
                            if (dres.ContainsKey(plan.PlanName))
                            {
                                dres[plan.PlanName].PlanId = plan.PlanId;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 新增单元
        /// </summary>
        protected static string AddUnit(Dictionary<int, Dictionary<string, SEUnitCollection>> arrSEUnit, Dictionary<int, Dictionary<string, List<OperateInfo>>> operateData, bool needTip)
        {
            // Mirrors AddPlan for units: it skips accounts without an API object, updates result
            // lines through GetResult, copies unit IDs back, and logs every input unit.
            string tips = string.Empty;
            if (arrSEUnit != null && arrSEUnit.Count > 0)
            {
                foreach (int mediaid in arrSEUnit.Keys)
                {
                    foreach (string accname in arrSEUnit[mediaid].Keys)
                    {
                        string errPreFix = string.Empty;
                        AGAPI renteTixPro = AGAPICache.GetAPIPro(mediaid, accname);
                        if (renteTixPro == null) continue;
                        SEUnit[] units = arrSEUnit[mediaid][accname].ToArray();
                        if (units != null && units.Length > 0)
                        {
                            errPreFix = getErrPreFix(renteTixPro.SE);
                            OperResult oresult = renteTixPro.clService.AddUnit(units);
                            OperateInfo operateResult = GetResult(oresult, operateData[mediaid][accname], errPreFix);
                            // Copies the returned unit IDs onto the request units before the unit
                            // log is written.
                            SetUnitValues(units, oresult);
                            tips += string.Format("【{0}账户添加单元】{1}\r\n{2}", accname, operateResult.OperateResult, operateResult.OperateMsg) + "\r\n";
                        }
                    }
                }
                //记录到日志
                LogUnitInfos(arrSEUnit);
            }
            return tips;
        }

        /// <summary>
        /// 设置添加成功的单元的Id
        /// </summary>
        /// <param name="requests"></param>
        /// <param name="or"></param>
        private static void SetUnitValues(SEUnit[] requests, OperResult or)
        {
            try
            {
                // Unit names are unique only within a plan, so requests are indexed first by
                // PlanId and then by UnitName.
                Dictionary<long, Dictionary<string, SEUnit>> dres = new Dictionary<long, Dictionary<string, SEUnit>>();
                if (requests != null && or.Obj != null)
                {
                    foreach (SEUnit unit in requests)
                    {
                        if (!dres.ContainsKey(unit.PlanId))
                            dres.Add(unit.PlanId, new Dictionary<string, SEUnit>());
                        // When a plan has two requests with the same unit name, the first is kept.
                        if (!dres[unit.PlanId].ContainsKey(unit.UnitName))
                            dres[unit.PlanId].Add(unit.UnitName, unit);
                    }
                    SEUnit[] rets = or.Obj as SEUnit[];
                    if (rets != null)
                    {
                        foreach (SEUnit dst in rets)
                        {
                            // A returned unit updates a request only when both its PlanId and its
                            // UnitName match. Example: requests (5,"A") and (5,"B") with a
                            // returned (5,"B",UnitId 99) set 99 on B only.
                            if (dres.ContainsKey(dst.PlanId) && dres[dst.PlanId].ContainsKey(dst.UnitName))
                            {
                                dres[dst.PlanId][dst.UnitName].UnitId = dst.UnitId;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 新增关键词
        /// </summary>
        protected static string AddKeyword(Dictionary<int, Dictionary<string, SEKeywordCollection>> arrSEKeyword, Dictionary<int, Dictionary<string, List<OperateInfo>>> operateData, string errPreFix)
        {
            // Works like AddPlan and AddUnit, except that it copies no IDs back onto the requests
            // and writes no log; keyword IDs reach the result lines only through SetIds inside
            // GetResult.
            string tips = string.Empty;
            if (arrSEKeyword != null && arrSEKeyword.Count > 0)
            {
                foreach (int mediaid in arrSEKeyword.Keys)
                {
                    foreach (string accname in arrSEKeyword[mediaid].Keys)
                    {
                        errPreFix = string.Empty;
                        AGAPI renteTixPro = AGAPICache.GetAPIPro(mediaid, accname);
                        if (renteTixPro == null) continue;
                        SEKeyword[] keywords = arrSEKeyword[mediaid][accname].ToArray();
                        #region 正常添加关键词
                        if (keywords != null && keywords.Length > 0)
                        {
                            // The engine-specific prefix comes first, so the API text of each
                            // failure is prefixed once per line.
                            errPreFix = getErrPreFix(renteTixPro.SE) + errPreFix;
                            OperResult oresult = renteTixPro.clService.AddKeyword(keywords);
                            OperateInfo operateResult = GetResult(oresult, operateData[mediaid][accname], errPreFix);
                            tips += string.Format("【{0}账户添加关键词】{1}\r\n{2}", accname, operateResult.OperateResult, operateResult.OperateMsg) + "\r\n";
                        }
                        #endregion
                    }
                }
            }
            return tips;
        }

        /// <summary>
        /// 获取批量操作结果
        /// </summary>
        protected static OperateInfo GetResultForNegative(OperResult oresult, List<OperateInfo> operateData, string errPreFix)
        {
            // Works like GetResult, but each failure is matched to lines by plan name, or by plan
            // and unit name, rather than by line number, and no IDs are copied back.
            OperateInfo resultOperate = new OperateInfo();
            //解析每个返回错误
            if (oresult.FailureCollection.Count > 0)
            {
                string OperateMsg = string.Empty;
                // A failure object that is neither an SEPlan nor an SEUnit leaves both names
                // empty, so it is matched against lines whose plan name is empty.
                foreach (OperFailure failure in oresult.FailureCollection)
                {
                    string planName = string.Empty;
                    string unitName = string.Empty;
                    if (failure.FailureObj is SEPlan)
                    {
                        planName = (failure.FailureObj as SEPlan).PlanName;
                    }
                    else if (failure.FailureObj is SEUnit)
                    {
                        planName = (failure.FailureObj as SEUnit).PlanName;
                        unitName = (failure.FailureObj as SEUnit).UnitName;
                    }
                    // Each line is cast to NegativeInfo. If a line is of another type, the
                    // resulting exception is caught and logged below, and the rest of the lines
                    // are skipped for that failure.
                    try
                    {
                        //处理错误返回结果
                        foreach (var item in operateData)
                        {
                            var line = item;
                            //批量匹配
                            if (string.IsNullOrEmpty(unitName))
                            {
                                //错误行不更新
                                if (string.IsNullOrEmpty(line.OperateMsg))
                                {
                                    // Only lines with an empty message are updated, so each line
                                    // records at most the first failure that matches it, and every
                                    // plan-level match adds a row to the summary.
                                    if ((line as NegativeInfo).PlanName == planName)
                                    {
                                        if (string.IsNullOrEmpty(line.OperateResult))
                                            line.OperateMsg = string.Empty;
                                        line.OperateResult = "错误";
                                        if (string.IsNullOrEmpty(line.OperateMsg))
                                            line.OperateMsg += errPreFix;
                                        line.OperateMsg += failure.FailureMessage + " ";
                                        OperateMsg += string.Format("【错误】{0}【行号】：{1}\r\n", failure.FailureMessage, line.LineNum + 1);
                                    }
                                }


                            }
                            //匹配具体单元
                            else
                            {
                                //错误行不更新
                                if (string.IsNullOrEmpty(line.OperateMsg))
                                {
                                    // When the failure names a unit, only lines that carry both
                                    // the same plan name and the same unit name are marked.
                                    if ((line as NegativeInfo).PlanName == planName && (line as NegativeInfo).UnitName == unitName)
                                    {
                                        if (string.IsNullOrEmpty(line.OperateResult))
                                            line.OperateMsg = string.Empty;
                                        line.OperateResult = "错误";
                                        if (string.IsNullOrEmpty(line.OperateMsg))
                                            line.OperateMsg += errPreFix;
                                        line.OperateMsg += failure.FailureMessage + " ";
                                        OperateMsg += string.Format("【错误】{0}【行号】：{1}\r\n", failure.FailureMessage, line.LineNum + 1);
                                    }
                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("执行NorraTor.RENTETIX.Operate.BaseOperate.GetResult()初始化执行结果功能时发生错误！", ex);
                    }

                }
                // When there is at least one failure, the summary status is '完成' (done) rather
                // than '成功' (success), and the summary message lists each matched line.
                resultOperate.OperateResult = "完成";
                resultOperate.OperateMsg = OperateMsg;
            }
            else
            {
                resultOperate.OperateResult = "成功";
            }

            //更新成功的行
            foreach (var item in operateData)
            {
                // Every line not already marked as error or ignored, including lines with an empty
                // status, becomes a success.
                var line = item;
                //错误或忽略则不更新
                if (line.OperateResult == "忽略" || line.OperateResult == "错误")
                    continue;
                line.OperateResult = "成功";
            }
            return resultOperate;
        }

        /// <summary>
        /// 获取批量操作结果
        /// </summary>
        protected static OperateInfo GetResult(OperResult oresult, List<OperateInfo> operateData, string errPreFix)
        {
            // Marks result lines from an OperResult. Each failure is matched to the line whose
            // LineNum equals the source line stored on the failed plan, unit, keyword or creative.
            // IDs are then copied from the returned and failed objects, and every line not marked
            // as error or ignored becomes a success. The returned OperateInfo only summarizes the
            // outcome; the lines in operateData are changed in place.
            OperateInfo resultOperate = new OperateInfo();
            //解析每个返回错误
            if (oresult.FailureCollection.Count > 0)
            {
                string OperateMsg = string.Empty;
                // lineNum is reset to -1 for each failure, so a failure whose object is of none
                // of the known types does not reuse the previous failure's line number.
                var lineNum = -1;
                foreach (OperFailure failure in oresult.FailureCollection)
                {
                    lineNum = -1;
                    #region 非API错误消息处置

                    // Only these four request types carry a source line; any other failure object
                    // keeps lineNum at -1.
                    if (failure.FailureObj is SEPlan)
                    {
                        lineNum = (failure.FailureObj as SEPlan).PlanLine;
                    }
                    else if (failure.FailureObj is SEUnit)
                    {
                        lineNum = (failure.FailureObj as SEUnit).UnitLine;
                    }
                    else if (failure.FailureObj is SEKeyword)
                    {
                        lineNum = (failure.FailureObj as SEKeyword).KeywordLine;
                    }
                    else if (failure.FailureObj is SECreative)
                    {
                        lineNum = (failure.FailureObj as SECreative).Creativeline;
                    }

                    #endregion

                    try
                    {
                        #region 处理错误返回结果 （批量匹配）

                        // Lines are scanned in list order, and the first line whose number matches
                        // ends the scan for that failure.
                        foreach (var item in operateData)
                        {
                            var line = item;
                            if (line.LineNum == lineNum)
                            {
                                // A line that has no status yet starts with empty messages, while
                                // a line already marked keeps its text, so several failures on one
                                // line add up: prefix + "msg1 " + "msg2 ".
                                if (string.IsNullOrEmpty(line.OperateResult))
                                {
                                    line.OperateMsg = string.Empty;
                                    line.OperateMsg1 = string.Empty;
                                }
                                line.OperateResult = "错误";
                                if (string.IsNullOrEmpty(line.OperateMsg))
                                    line.OperateMsg += errPreFix;
                                line.OperateMsg += failure.FailureMessage + " ";
                                // The summary shows line numbers counted from 1, so the line with
                                // LineNum 4 is reported as row 5.
                                OperateMsg += string.Format("【错误】{0}【行号】：{1}\r\n", failure.FailureMessage, line.LineNum + 1);
                                break;
                            }
                            // A failure with no object keeps lineNum at -1. Every line scanned
                            // before any line with that number is marked as error and has the
                            // failure text appended, and the summary gets one copy of the text per
                            // such line.
                            if (failure.FailureObj == null)
                            {
                                line.OperateResult = "错误";
                                line.OperateMsg += failure.FailureMessage;
                                OperateMsg += string.Format("【错误】{0}\r\n", failure.FailureMessage);
                            }
                        }

                        #endregion
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("执行NorraTor.RENTETIX.Operate.BaseOperate.GetResult()初始化执行结果功能时发生错误！", ex);
                    }
                }
                // Any failure makes the summary status '完成' (done) with the collected error list;
                // no failures gives '成功' (success) and an empty message.
                resultOperate.OperateResult = "完成";
                resultOperate.OperateMsg = OperateMsg;
            }
            else
            {
                resultOperate.OperateResult = "成功";
            }

            #region 更新返回的Ids

            // IDs are copied from the successful objects first and then from each failed object,
            // because failure objects can also carry IDs and names that match lines.
            SetIds(oresult.Obj, operateData);
            if (oresult.FailureCollection != null)
            {
                foreach (OperFailure fail in oresult.FailureCollection)
                {
                    SetIds(fail.FailureObj, operateData);
                }
            }

            #endregion

            //更新成功的行
            #region 更新成功的行

            foreach (var item in operateData)
            {
                // Runs last, after the error marking, so lines that failed keep '错误' (error) and
                // lines that were set to '忽略' (ignored) are left as they are.
                var line = item;
                //错误或忽略则不更新
                if (line.OperateResult == "忽略" || line.OperateResult == "错误")
                    continue;
                line.OperateResult = "成功";
            }

            #endregion

            return resultOperate;
        }

        /// <summary>
        /// Copies API-assigned IDs onto result lines by matching names. SetIds is called from
        /// GetResult with either the whole result array or a single failure object. Exceptions are
        /// logged and swallowed.
        /// </summary>
        private static void SetIds(object o, List<OperateInfo> list)
        {
            try
            {
                if (o != null)
                {
                    // Only SECreative[], a single SEKeyword, SEKeyword[], SEUnit[] and SEPlan[]
                    // are handled; any other object, including a single SEPlan or SEUnit, changes
                    // nothing.
                    if (o is SECreative[])
                    {
                        var requests = o as SECreative[];
                        foreach (var request in requests)
                        {
                            foreach (var item in list)
                            {
                                var line = item;
                                if (line is CreativeInfo)
                                {
                                    var objCreative = line as CreativeInfo;
                                    // A creative matches a line only when its title and both
                                    // description lines are equal to the line's values; the first
                                    // matching line takes the ID.
                                    if (objCreative.Name == request.Title &&
                                        objCreative.Description1 == request.Description1 &&
                                        objCreative.Description2 == request.Description2)
                                    {
                                        objCreative.ID = request.CreativeId.ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (o is SEKeyword)
                    {
                        // The single-keyword branch handles the failure objects that GetResult
                        // passes one at a time; the first line whose name equals the keyword text
                        // gets the keyword ID.
                        var temp = o as SEKeyword;
                        foreach (var t in list)
                        {
                            var line = t;
                            if (line is KeyWordInfo)
                            {
                                var keywordInfo = line as KeyWordInfo;
                                if (keywordInfo.Name == temp.Keyword)
                                {
                                    keywordInfo.ID = temp.KeywordId.ToString();
                                    break;
                                }
                            }
                        }
                    }
                    else if (o is SEKeyword[])
                    {
                        // Each returned keyword sets the ID on the first KeyWordInfo line with the
                        // same name, so when two lines share a keyword text, only the first gets
                        // an ID.
                        var requests = o as SEKeyword[];
                        foreach (var request in requests)
                        {
                            var temp = request;
                            foreach (var t in list)
                            {
                                var line = t;
                                if (line is KeyWordInfo)
                                {
                                    var keywordInfo = line as KeyWordInfo;
                                    if (keywordInfo.Name == temp.Keyword)
                                    {
                                        keywordInfo.ID = temp.KeywordId.ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (o is SEUnit[])
                    {
                        // Units are matched by unit name alone, so when two plans have units with
                        // the same name, the first line in the list takes the ID.
                        var rets = o as SEUnit[];
                        foreach (var ret1 in rets)
                        {
                            foreach (var t in list)
                            {
                                var ret = t;
                                if (ret is UnitInfo)
                                {
                                    var unit = ret as UnitInfo;
                                    if (unit.Name == ret1.UnitName)
                                    {
                                        unit.ID = ret1.UnitId.ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (o is SEPlan[])
                    {
                        // Plans are matched by plan name, and the first PlanInfo line with that
                        // name gets the plan ID as text.
                        var rets = o as SEPlan[];
                        foreach (var plan in rets)
                        {
                            foreach (var t in list)
                            {
                                var ret = t;
                                if (ret is PlanInfo)
                                {
                                    var p = ret as PlanInfo;
                                    if (p.Name == plan.PlanName)
                                    {
                                        p.ID = plan.PlanId.ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 统计成功记录数
        /// </summary>
        protected static void AnalyseResult(OperateInfo ret, List<OperateInfo> operateData)
        {
            // Adds to the counters already held in ret without resetting them: ignored lines raise
            // ErrorNum, error lines raise FailNum and success lines raise SucceedNum; lines with
            // any other status are not counted.
            foreach (OperateInfo item in operateData)
            {
                if (item.OperateResult == "忽略")
                {
                    ret.ErrorNum++;
                }
                else if (item.OperateResult == "错误")
                {
                    ret.FailNum++;
                }
                else if (item.OperateResult == "成功")
                {
                    ret.SucceedNum++;
                }
            }
        }
        /// <summary>
        /// 清除 除“忽略、错误”以外的消息
        /// </summary>
        /// <param name="operateData"></param>
        protected static void ResetResult(List<OperateInfo> operateData)
        {
            // Clears the status of every line except ignored or error lines. In GetResult, a line
            // with an empty status has its messages wiped before a new error is recorded on it.
            foreach (var item in operateData)
            {
                var line = item;
                //错误或忽略则不更新
                if (line.OperateResult == "忽略" || line.OperateResult == "错误")
                    continue;
                line.OperateResult = string.Empty;
            }
        }

        /// <summary>
        /// 清除所有错误信息
        /// </summary>
        /// <param name="operateData"></param>
        protected static void ClearOperateResult(List<OperateInfo> operateData)
        {
            // Unlike ResetResult, this clears the status and OperateMsg of every line, including
            // ignored and error lines; OperateMsg1 is left as it is.
            foreach (var item in operateData)
            {
                var line = item;
                line.OperateResult = string.Empty;
                line.OperateMsg = string.Empty;
            }
        }
        /// <summary>
        /// 获取TID
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="accname"></param>
        /// <param name="campname"></param>
        /// <param name="gpname"></param>
        /// <param name="keyword"></param>
        /// <param name="matchType"></param>
        /// <returns></returns>
        public static string GetTID(int mediaId, string accname, string campname, string gpname, string keyword, string matchType)
        {
            // The account ID is looked up in AGAPICache from the media ID and account name;
            // matchType must not be null, because it is lowercased before being turned into the
            // match-type code used in the Ukey.
            int accid = AGAPICache.GetAccID(mediaId, accname);
            //Ukey: 帐户ID_推广计划名_推广组名_关键词文本_匹配方式
            string Ukey = Utility.GenUKey(UserInfoHelper.GetInstance().Account.UserCID, accid, campname, gpname, keyword, (int)FennoRix.Entity.Keyword.GetMatchType(matchType.ToLower()));
            //Tid: 客户号_账户号_Ukey  （CID_Accid_UKey）
            string Tid = Utility.GenTid(UserInfoHelper.GetInstance().Account.UserCID, accid, Ukey);
            // The TID combines the current user's CID, the account ID and the Ukey built from the
            // plan, group, keyword and match type.
            return Tid;
        }


        /// <summary>
        /// Builds the encoding options for AGTrackingURL.EncodeTrackingURL from the flags and UTM
        /// values passed in and from the customer's click-mode setting. GA parameters are always
        /// filled in, and the mode only decides which tracking parts are enabled.
        /// </summary>
        public static string GetTrackingURL(bool isMobile, int mediaId, FennoRix.Entity.Keyword kwInfo, bool isAnG, bool isGA, string Source, string Medium, string Term, string Content, string Campaign)
        {
            EncodeOption op = new EncodeOption();
            op.IsMobileURL = isMobile;
            op.UseClickMode = UserInfoHelper.GetInstance().Custom.CustomerSetting.UseClickMode;
            op.GAParams = new FennoRix.Operation.GAParams();
            op.GAParams.UTM_Source = Source;
            op.GAParams.UTM_Medium = Medium;
            op.GAParams.UTM_Term = Term;
            op.GAParams.UTM_Content = Content;
            op.GAParams.UTM_Campaign = Campaign;
            op.MediaId = mediaId;
            // With click mode 1, isAnG turns on Baidu PPC with AG tracking mode 1, isGA turns on
            // GA, and when both flags are false none of the mode fields are set.
            if (UserInfoHelper.GetInstance().Custom.CustomerSetting.UseClickMode == 1)
            {
                if (isAnG && isGA)
                {
                    op.RunMode = OprMode.Global;
                    op.AGTrackingMode = 1;
                    op.UseBaiduPPC = true;
                    op.BaiduPPC = getPPC(kwInfo.Accid);
                    op.UseGA = true;
                    op.UseAGKWID = false;
                }
                else if (isGA)
                {
                    op.RunMode = OprMode.Global;
                    op.AGTrackingMode = 0;
                    op.UseBaiduPPC = false;
                    op.UseGA = true;
                    op.UseAGKWID = false;
                }
                else if (isAnG)
                {
                    // The case with isAnG only matches the combined case, except that GA is off.
                    op.RunMode = OprMode.Global;
                    op.AGTrackingMode = 1;
                    op.UseBaiduPPC = true;
                    op.BaiduPPC = getPPC(kwInfo.Accid);
                    op.UseGA = false;
                    op.UseAGKWID = false;
                }
            }
            else
            {
                // With any other click mode, the Baidu PPC sign is always used, and isGA and isAnG
                // map directly onto UseGA and UseAGKWID, while RunMode and AGTrackingMode keep
                // their defaults.
                op.UseBaiduPPC = true;
                op.BaiduPPC = getPPC(kwInfo.Accid);
                op.UseGA = isGA;
                op.UseAGKWID = isAnG;
            }

            return AGTrackingURL.EncodeTrackingURL(mediaId, kwInfo, op);
        }

        /// <summary>
        /// Finds the first account of the current user with this account ID and returns the general
        /// sign configured for that account's engine code (SE).
        /// </summary>
        private static string getPPC(int accid)
        {
            foreach (ZallaBexInfo item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (item.Accid == accid)
                {
                    return UserInfoHelper.GetInstance().Custom.UserConfig.GeneralSignList[item.SE].ToString();
                }
            }
            // Returns null when the user has no account with this ID, so the PPC value is then
            // null.
            return null;
        }

        /// <summary>
        /// Only lines with the ignored status produce text: a warning with the line's message and a
        /// row number counted from 1, so LineNum 0 is shown as row 1. Any other line, or null
        /// input, gives an empty string.
        /// </summary>
        public static string GetErrorMsg(OperateInfo data)
        {
            string msg = string.Empty;
            if (data != null && data.OperateResult == "忽略")
            {
                msg += string.Format("【警告】{0}【行号】：{1}\r\n", data.OperateMsg, data.LineNum + 1);
            }
            return msg;
        }
    }
}
