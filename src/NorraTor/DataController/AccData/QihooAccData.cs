/*
 * Imports a 360 account's structure from a downloaded GB2312 CSV into the local account database.
 * DownLoad asks the cached API client for a status report file, and PlanDataToDataBase then parses
 * that whole file through GetAccountData. GetAccountData classifies each row by which columns are
 * filled: plan, plan negatives, unit, unit negatives, keyword or creative. It converts each row
 * through the Trans* helpers, which read columns through the header map built from the first line.
 * Rows name their parents rather than giving IDs, so two per-batch dictionaries resolve parent
 * IDs. Pending lists are flushed through the inherited accDBCommand when more than 10,000 keywords
 * pile up, and once more at the end. AccountDataToDataBase separately stores account-level
 * information.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorraTor.Function;
using System.IO;
using NorraTor.RENTETIX;
using SEAPICommons.common.Entity;
using NorraTor.Common;
using SEAPICommons.common;
using SEAPICommons.API.qihoo;
using NorraTor.Entity;
using NorraTor.Entity.AccData;
using NorraTor.RES;
using System.Windows.Forms;

namespace NorraTor.DataController.AccData
{
    class QihooAccData : BaseAccData, NorraTor.Interface.IAccountTreeData
    {
   
        QihooAPIInfoService seService = null;//service
        int se = -1;//seid

        public QihooAccData()
        {
            seService = new QihooAPIInfoService();
        }

        #region 成员
        /// <summary>
        /// 搜索引擎ID
        /// </summary>
        public int SE
        {
            // The getter always returns 10, the same media ID that AccountDataToDataBase passes
            // directly. The setter stores into se, but the getter never reads it.
            get { return 10; }
            set { se = value; }
        }
        #endregion

        #region ========工厂========
        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="urls">下载后获取的文件,相对路径</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="curAccname">账户名</param>
        /// <param name="downDate">下载日期</param>
        /// <returns>成功/失败</returns>
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate)
        {
            errMsg = string.Empty;
            // If no client comes back, the method returns false with whatever GetAPIPro wrote into
            // errMsg.
            AGAPI client = AGAPICache.GetAPIPro(SE, curAccname.Trim(), ref errMsg);
            if (client == null)
            {
                return false;
            }
            // Both ends of the report range are DateTime.Now, and downDate is not forwarded. The
            // service fills urls through the ref parameter.
            OperResult result = client.clService.GetAllStatusReportFile(ref urls, DateTime.Now, DateTime.Now);
            if (result.Code != AGSTATUS.SUCCESS)
            {
                // Each failure message is appended with a CRLF. If the failure collection is
                // empty, errMsg stays empty even though the call returns false.
                if (result.FailureCollection.Count > 0)
                {
                    foreach (OperFailure opf in result.FailureCollection)
                    {
                        errMsg += opf.FailureMessage + "\r\n";
                    }
                }
                return false;
            }

            return true;
        }

        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate, long[] planIds)
        {
            errMsg = string.Empty;
            AGAPI client = AGAPICache.GetAPIPro(SE, curAccname.Trim(), ref errMsg);
            if (client == null)
            { 
                return false; 
            }
            // Same flow as the overload above, except the report request is limited to the given
            // planIds.
            OperResult result = client.clService.GetAllStatusReportFile(ref urls, DateTime.Now, DateTime.Now, planIds);
            if (result.Code != AGSTATUS.SUCCESS)
            {
                if (result.FailureCollection.Count > 0)
                {
                    foreach (OperFailure opf in result.FailureCollection)
                    {
                        errMsg += opf.FailureMessage + "\r\n";
                    }
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// 上面是360新接口
        /// 
        /// 下面是old函数接口
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="errMsg"></param>
        /// <param name="filepath"></param>
        /// <param name="downDate"></param>
        /// <returns></returns>
        public string DownLoad(string curAccname, string filepath, DateTime downDate, ref string errMsg)
        {
            // Always returns null.
            return null;
        }

        /// <summary>
        /// 计划数据转换并存入数据库
        /// </summary>
        /// <param name="filepath"></param>
        public void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            // One CSV holds every level of the account, so this single call also imports its
            // units, keywords and creatives.
            GetAccountData(downDate, curAccname, filepath);
        }

        /// <summary>
        /// 组数据转换并存入数据库
        /// </summary>
        /// <param name="filepath"></param>
        public void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        /// <summary>
        /// 关键词数据转换并存入数据库
        /// </summary>
        /// <param name="filepath"></param>
        public void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        /// <summary>
        /// 创意数据转换并存入数据库
        /// </summary>
        /// <param name="filepath"></param>
        public void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        /// <summary>
        /// 流量卡转换并存入数据库
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="curAccname"></param>
        public void SublinkDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        /// <summary>
        /// idea电话
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="downDate"></param>
        /// <param name="curAccname"></param>
        public void IdeaPhoneDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        /// <summary>
        /// idea手机APP
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="downDate"></param>
        /// <param name="curAccname"></param>
        public void IdeaAPPDataToDataBase(DateTime downDate, string curAccname, string filepath)
        { 
        }
        #endregion

        /// <summary>
        /// Maps column name to column index and is set from the file's first line. Every Trans*
        /// helper indexes rows through it, so they may only run after the header has been read. A
        /// column name missing from the header throws KeyNotFoundException, which GetAccountData's
        /// catch turns into a logged, aborted import.
        /// </summary>
        private Dictionary<string, int> _headerMap = null;

        /// <summary>
        /// 读表头列
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        private Dictionary<string, int> ReadHeader(string header)
        {
            Dictionary<string, int> ret = new Dictionary<string, int>();

            // Splits on commas only, without the quote handling that data rows get from
            // DevideCSVString. For example, "ID, 推广计划名称" yields {ID:0, 推广计划名称:1}. A duplicated
            // column name makes Add throw.
            string[] split = header.Split(new char[] { ',' });

            for (int index = 0; index < split.Length; ++index)
            {
                ret.Add(split[index].Trim(), index);
            }

            return ret;
        }

        /// <summary>
        /// 360账户数据获取 
        /// </summary>
        /// <param name="downDate"></param>
        /// <param name="curAccname"></param>
        private void GetAccountData(DateTime downDate, string curAccname, string filepath)
        {
            // The file name must match the one the report was saved under (the download
            // controller's): account name, "_Qihoo_", the time to the second, and ".csv".
            // filepath must already end with a directory separator. If the file is missing, the
            // method returns without logging anything.
            string downDateStr = downDate.ToString("yyyyMMddHHmmss");
            string csvName = curAccname.Trim() + "_Qihoo_" + downDateStr.Trim() + ".csv";
            string csvPath = filepath + csvName;

            if (!File.Exists(csvPath))
                return;

            string[] dataArray = null;
            string str = null;
            string planKey;//用来判断计划是否存在
            string unitKey;//用来判断组是否存在
            string compareKey;
            int dataRowIndex = 0;

            try
            {
                /*根据csvName的抬头，获取id,planname等的index*/
                createDBCommand();
                // createDBCommand has already run at this point, so accDBCommand is non-null for
                // every flush below.
                using (StreamReader streReader = new StreamReader(csvPath, Encoding.GetEncoding("GB2312")))
                {
                    // Makes sure the download info and the account-name registration happen once,
                    // on the first plan row. A file with no plan rows never records either.
                    bool isStartTime = true;

                    List<OperateInfo> planInfoList = new List<OperateInfo>();
                    List<OperateInfo> unitInfoList = new List<OperateInfo>();
                    List<OperateInfo> keywordInfoList = new List<OperateInfo>();
                    List<OperateInfo> creativeInfoList = new List<OperateInfo>();
                    // Keys are accName + "_" + name. Both dictionaries are cleared at each flush,
                    // so a later row can only resolve parents seen since the last flush; any other
                    // parent ID comes back null.
                    Dictionary<string, string> acc_planNameAndplanIDDic = new Dictionary<string, string>();//根据账户名+计划名，获取其planid
                    Dictionary<string, UnitInfo> acc_plan_unitNameAndunitDic = new Dictionary<string, UnitInfo>();//根据账户名+计划名+组名，获取其unitID

                    //获取全国所有省市地域和id对应表
                    Dictionary<string, int> regionAndidDic = GetAllRegionData(); 

                    // Reading stops at end of stream or at a line that is exactly "EOF".
                    while ((str = streReader.ReadLine()) != null)
                    {
                        if (str == "EOF")
                        {
                            break;
                        }
                            
                        // Only the very first line is treated as the header, whatever it contains;
                        // dataRowIndex serves no other purpose.
                        if (dataRowIndex == 0)//读表头
                        {
                            dataRowIndex++;
                            _headerMap = ReadHeader(str);
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(str.Trim()))
                            {
                                continue;
                            }

                            dataArray = CLFunction.DevideCSVString(str);

                            #region 计划
                            // A row counts as a plan row when both the daily budget and the plan
                            // status are filled. This test comes first, so the later branches only
                            // see rows that fail it.
                            if (!string.IsNullOrEmpty(dataArray[_headerMap["推广计划每日预算"]].Trim()) && !string.IsNullOrEmpty(dataArray[_headerMap["推广计划状态"]].Trim()))
                            {
                                // With 10,001 or more keywords pending, plans and units are
                                // written before keywords and creatives. The flush only happens
                                // when a new plan row arrives, so the batch ends just before that
                                // plan.
                                if (keywordInfoList.Count > 10000)
                                {//先提交一部分
                                    AddPlanAndUnit(planInfoList, unitInfoList);
                                    accDBCommand.AddKeywordToDB(keywordInfoList, 0);
                                    keywordInfoList.Clear();
                                    accDBCommand.AddCreativeToDB(creativeInfoList, 0);
                                    creativeInfoList.Clear();
                                    acc_planNameAndplanIDDic.Clear();
                                    acc_plan_unitNameAndunitDic.Clear();
                                }

                                PlanInfo planInfo = TransPlanData(curAccname, dataArray, regionAndidDic);
                                planKey = planInfo.AccName + "_" + planInfo.Name;
                                // If a plan name repeats, the dictionary keeps the first ID, but
                                // every plan row is still added to planInfoList.
                                if (!acc_planNameAndplanIDDic.ContainsKey(planKey))
                                {
                                    acc_planNameAndplanIDDic.Add(planKey, planInfo.ID);
                                }
                                
                                planInfoList.Add(planInfo);
                                if (isStartTime == true)
                                {
                                    accDBCommand.UpdateDownLoadInfo(SE, curAccname);
                                    AccTreeData.AddAccNameToDic(SE, curAccname);
                                    isStartTime = false;
                                }
                            }
                            #endregion
                            //组或者计划否定关键词
                            else if (!string.IsNullOrEmpty(dataArray[_headerMap["计划否定关键词"]])
                                || !string.IsNullOrEmpty(dataArray[_headerMap["计划精确否定关键词"]]))
                            {
                                // The row is converted only to rebuild the AccName_Name key. The
                                // matching PlanInfo objects already in planInfoList are the ones
                                // updated.
                                PlanInfo planInfo = TransPlanData(curAccname, dataArray, regionAndidDic);
                                planKey = planInfo.AccName + "_" + planInfo.Name;

                                // If the plan was added before the last flush, its key is gone and
                                // these negatives are dropped.
                                if (acc_planNameAndplanIDDic.ContainsKey(planKey))
                                {
                                    foreach (PlanInfo plainfo in planInfoList)
                                    {
                                        compareKey = plainfo.AccName + "_" + plainfo.Name;

                                        if (compareKey == planKey)
                                        {
                                            string negativeWords = dataArray[_headerMap["计划否定关键词"]];
                                            string exactNegativeWords = dataArray[_headerMap["计划精确否定关键词"]];
                                            if (!string.IsNullOrEmpty(negativeWords))
                                            {
                                                // Empty entries are removed only from the count. For
                                                // example, "a;b;;c" stores "a|b||c" with a count of
                                                // 3.
                                                string[] words = negativeWords.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                                plainfo.NegativeWords = negativeWords.Replace(";", "|");
                                                plainfo.NegativeWordsCount = words.Length;
                                            }
                                            if (!string.IsNullOrEmpty(exactNegativeWords))
                                            {
                                                string[] words = exactNegativeWords.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                                plainfo.ExactNegativeWords = exactNegativeWords.Replace(";", "|");
                                                plainfo.ExactNegativeWordsCount = words.Length;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(dataArray[_headerMap["推广组名称"]].Trim()))
                            {
                                #region 组
                                // Unit rows are recognised by a filled unit status, and
                                // unit-negative rows by a filled unit name with an empty status.
                                if (!string.IsNullOrEmpty(dataArray[_headerMap["推广组状态"]].Trim()))
                                {
                                    // PID comes from acc_planNameAndplanIDDic, so it is null when
                                    // the plan row was not seen since the last flush.
                                    UnitInfo unitInfo = TransUnitData(curAccname, dataArray, planInfoList, acc_planNameAndplanIDDic);
                                    unitKey = unitInfo.AccName + "_" + unitInfo.PlanName + "_" + unitInfo.Name;
                                    if (!acc_plan_unitNameAndunitDic.ContainsKey(unitKey))
                                    {
                                        acc_plan_unitNameAndunitDic.Add(unitKey, unitInfo);
                                    }
                                    
                                    unitInfoList.Add(unitInfo);
                                }
                                #endregion
                                else  if(!string.IsNullOrEmpty(dataArray[_headerMap["组否定关键词"]].Trim())
                                    || !string.IsNullOrEmpty(dataArray[_headerMap["组精确否定关键词"]].Trim()))
                                {
                                    UnitInfo unitInfo = TransUnitData(curAccname, dataArray, planInfoList, acc_planNameAndplanIDDic);

                                    unitKey = unitInfo.AccName + "_" + unitInfo.PlanName + "_" + unitInfo.Name;
                                    // This mirrors the plan-negative branch: it updates the
                                    // already-collected UnitInfo objects with the same account,
                                    // plan and unit names. If the unit was flushed earlier, the
                                    // data is dropped.
                                    if (acc_plan_unitNameAndunitDic.ContainsKey(unitKey))
                                    {
                                        foreach (UnitInfo uinfo in unitInfoList)
                                        {
                                            compareKey = uinfo.AccName + "_" + uinfo.PlanName + "_" + uinfo.Name;

                                            if (compareKey == unitKey)
                                            {
                                                string negativeWords = dataArray[_headerMap["组否定关键词"]];
                                                string exactNegativeWords = dataArray[_headerMap["组精确否定关键词"]];
                                                if (!string.IsNullOrEmpty(negativeWords))
                                                {
                                                    string[] words = negativeWords.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                                    uinfo.NegativeWords = negativeWords.Replace(";", "|");
                                                    uinfo.NegativeWordsCount = words.Length;
                                                }
                                                if (!string.IsNullOrEmpty(exactNegativeWords))
                                                {
                                                    string[] words = exactNegativeWords.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                                    uinfo.ExactNegativeWords = exactNegativeWords.Replace(";", "|");
                                                    uinfo.ExactNegativeWordsCount = words.Length;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(dataArray[_headerMap["关键词"]].Trim()))
                                {
                                    //keyword                                    
                                    KeyWordInfo keywordInfo = TransKeywordData(curAccname, dataArray, acc_planNameAndplanIDDic, acc_plan_unitNameAndunitDic);

                                    keywordInfoList.Add(keywordInfo);
                                }
                                else if (!string.IsNullOrEmpty(dataArray[_headerMap["创意标题"]].Trim()))
                                {
                                    //Creative
                                    CreativeInfo creativeInfo = TransCreativeData(curAccname, dataArray, acc_planNameAndplanIDDic, acc_plan_unitNameAndunitDic);

                                    creativeInfoList.Add(creativeInfo);
                                }
                            }
 
                        }

                    }

                    //防止最后剩下一部分数据未提交
                    if (planInfoList.Count > 0 || unitInfoList.Count > 0)
                    {
                        AddPlanAndUnit(planInfoList, unitInfoList);
                    }

                    if (keywordInfoList.Count > 0)
                    {
                        accDBCommand.AddKeywordToDB(keywordInfoList, 0);
                        keywordInfoList.Clear();
                    }

                    if (creativeInfoList.Count > 0)
                    {
                        accDBCommand.AddCreativeToDB(creativeInfoList, 0);
                        creativeInfoList.Clear();
                    }

                    acc_planNameAndplanIDDic.Clear();
                    acc_plan_unitNameAndunitDic.Clear();
                }//using
            }
            catch (Exception ex)
            {
                // str still holds the line being parsed, so the log shows the failing row. Batches
                // flushed before the error stay in the database, and the pending lists are
                // discarded.
                CLLog.Error(str);
                CLLog.Error("data.length = " + (dataArray == null ? 0 : dataArray.Length));
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量存储,避免内存中数据过多
        /// </summary>
        /// <param name="planList"></param>
        /// <param name="unitList"></param>
        private void AddPlanAndUnit(List<OperateInfo> planList, List<OperateInfo> unitList)
        {
            // Clears the caller's lists after writing, so GetAccountData keeps filling the same
            // list objects. Plans are written before units.
            if (planList.Count > 0)
            {
                accDBCommand.AddPlanToDB(planList);
                planList.Clear();
            }
            if (unitList.Count > 0)
            {
                accDBCommand.AddUnitToDB(unitList, 0);
                unitList.Clear();
            }
        }

        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="data"></param>
        private PlanInfo TransPlanData(string accName, string[] data, Dictionary<string, int> regionAndidDic)
        {
            // dt is reused for both dates. When TryParse fails it sets dt to DateTime.MinValue, so
            // an unparseable date is stored as MinValue.
            DateTime dt = DateTime.MinValue;

            PlanInfo  planInfo = new PlanInfo();
            planInfo.AccName = accName;
            planInfo.MediaID = SE;
            planInfo.ID = data[_headerMap["ID"]].Trim();
            planInfo.Name = data[_headerMap["推广计划名称"]].Trim();
            planInfo.Budget = data[_headerMap["推广计划每日预算"]].Trim();
            // Pause is the string "true" only for the exact status text 暂停, and "false" otherwise.
            planInfo.Pause = data[_headerMap["推广计划状态"]].Trim() == "暂停" ? "true" : "false";
            planInfo.RegionTarget = TransChsRegionToNum(data[_headerMap["推广计划推广地域"]].Trim(), regionAndidDic);
            planInfo.Schedule = GetSchedule_pased(data[_headerMap["推广计划推广时段"]].Trim());//300只需要（WEEK 周几  WEEKTIME 具体时间）
            DateTime.TryParse(data[_headerMap["推广计划开始时间"]].Trim().ToString(), out dt);
            planInfo.BeginTime = dt;//无
            DateTime.TryParse(data[_headerMap["推广计划结束时间"]].Trim().ToString(), out dt);
            planInfo.EndTime = dt;//无
            planInfo.Status = data[_headerMap["推广计划系统状态"]].Trim();
            double price = 0.0;
            // Converts a percentage to a ratio, so "150" becomes 1.5. If the text does not parse,
            // PriceRatio is left as PlanInfo's default.
            if (double.TryParse(data[_headerMap["移动搜索出价比例"]].Trim(), out price))
            {
                planInfo.PriceRatio = price / 100;
            }

            return planInfo;
        }

        /// <summary>
        /// The column lists excluded hours per weekday. Every day 1–7 starts with all 24 hours;
        /// each listed "start-end" range is removed, inclusive; the remaining hours are then
        /// compressed into "day**start**end" segments joined by "||", with an exclusive end. For
        /// example, "周一;0-2;5-9" leaves Monday the hours 3, 4 and 10–23, giving
        /// "1**3**5||1**10**24". Each untouched day adds a "d**0**24" segment.
        /// </summary>
        private string GetSchedule_pased(string p)
        {
            string s = null;
            Dictionary<int, List<int>> oldWeekAndTime = new Dictionary<int, List<int>>();

            for (int i = 1; i <= 7; ++i)
            {
                oldWeekAndTime.Add(i, new List<int>());
                for (int j = 0; j < 24; ++j)
                {
                    oldWeekAndTime[i].Add(j);
                }
            }

            // An empty column clears every day, so the method returns null. A day with all hours
            // removed produces no segment.
            if (!string.IsNullOrEmpty(p))
            {
                string[] dataArray = p.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);//700|欧洲标准时间;周一;0-2;5-9;13-16|850|欧洲标准时间;周一;0-3;7-15;17-21;23|930|欧洲标准时间;周一;2-3;8-93-3;13-16;18-19;23

                foreach (string schedule in dataArray)
                { //周一;0-2                      一天的  ||具体化成一个小时一个小时的
                    string[] dayParts = schedule.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                    // An unrecognised day name gives -1, and oldWeekAndTime[-1] then throws
                    // KeyNotFoundException.
                    int week = GetWeekValue(dayParts[0]);
                    int count = dayParts.Length;
                    for (int i = 1; i < count; i++)
                    {
                        // Each part after the day name must have the form "start-end".
                        // Convert.ToInt32 throws on text that is not a number.
                        string[] timeArray = dayParts[i].Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        int starttime = Convert.ToInt32(timeArray[0]);
                        int endtime = Convert.ToInt32(timeArray[1]);
                        List<int> weekAndTimeList = oldWeekAndTime[week];
                        for (int j = starttime; j <= endtime; ++j)
                        {
                            // Remove deletes by hour value rather than by position, and the loop
                            // covers both endpoints.
                            weekAndTimeList.Remove(j);
                        }
                    }
                }
            }
            else
            {
                oldWeekAndTime.Clear();
            }

            //把oldWeekAndTime重新转化为p的格式
            foreach (int week in oldWeekAndTime.Keys)
            {
                List<int> weekAndTimeList = oldWeekAndTime[week];
                if (weekAndTimeList.Count > 0)
                {
                    int total = weekAndTimeList.Count;
                    int starttime = 0;
                    int endtime = 0;
                    // starttime and endtime are indexes into the list, not hours. A run ends
                    // wherever two neighbouring values are not consecutive.
                    for (int i = 1; i < total; ++i)
                    {
                        if (weekAndTimeList[i] == weekAndTimeList[i - 1] + 1)
                        {
                            endtime = i;
                        }
                        else
                        {
                            // The end is written as the last kept hour plus one, so a run of 3 and
                            // 4 becomes 3**5.
                            string segment = string.Format("{0}**{1}**{2}", week, weekAndTimeList[starttime], weekAndTimeList[endtime] + 1);
                            if (s == null) s = segment;
                            else s += "||" + segment;
                            starttime = endtime = i;
                        }
                    }
                    string lastSegment = string.Format("{0}**{1}**{2}", week, weekAndTimeList[starttime], weekAndTimeList[endtime] + 1);
                    if (s == null) s = lastSegment;
                    else s += "||" + lastSegment;
                }
            }

            return s;
        }

        /// <summary>
        /// 获取计划推广时段，星期对应值
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private int GetWeekValue(string p)
        {
            // Any text other than the seven day names returns -1.
            int week = -1;

            switch (p)
            { 
                case "周一":
                    week = 1;
                    break;
                case "周二":
                    week = 2;
                    break;
                case "周三":
                    week = 3;
                    break;
                case "周四":
                    week = 4;
                    break;
                case "周五":
                    week = 5;
                    break;
                case "周六":
                    week = 6;
                    break;
                case "周日":
                    week = 7;
                    break;
                default:
                    break;
            }

            return week;
        }

        /// <summary>
        /// 组数据
        /// </summary>
        /// <param name="data"></param>
        private UnitInfo TransUnitData(string accName, string[] data, List<OperateInfo> planList, Dictionary<string, string> acc_planNameAndplanIDDic)
        {
            string max_price = null;

            UnitInfo unitInfo = new UnitInfo();
            unitInfo.AccName = accName;
            unitInfo.MediaID = SE;
            unitInfo.PlanName = data[_headerMap["推广计划名称"]].Trim();
            unitInfo.ID = data[_headerMap["ID"]].Trim();
            unitInfo.Name = data[_headerMap["推广组名称"]].Trim();
            unitInfo.MaxPrice = data[_headerMap["推广组出价"]].Trim();
            unitInfo.Pause = data[_headerMap["推广组状态"]].Trim() == "暂停" ? "true" : "false";
            // The parent is looked up by name, so PID is null when no plan row with this name has
            // been seen since the last flush.
            unitInfo.PID = GetPlanID(unitInfo.AccName, unitInfo.PlanName, acc_planNameAndplanIDDic);
            unitInfo.Status = data[_headerMap["推广组系统状态"]].Trim();

            return unitInfo;
        }

        /// <summary>
        /// 关键词
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private KeyWordInfo TransKeywordData(string accName, string[] data, Dictionary<string, string> acc_planNameAndplanIDDic, Dictionary<string, UnitInfo> acc_plan_unitNameAndunitDic)
        {
            string max_price = null;
            KeyWordInfo keywordInfo = new KeyWordInfo();

            keywordInfo.AccName = accName;
            keywordInfo.MediaID = SE;
            keywordInfo.PlanName = data[_headerMap["推广计划名称"]].Trim();
            keywordInfo.UnitName = data[_headerMap["推广组名称"]].Trim();
            keywordInfo.ID = data[_headerMap["ID"]].Trim();
            keywordInfo.Name = data[_headerMap["关键词"]].Trim();
            keywordInfo.MatchType = GetMatchType(data[_headerMap["关键词匹配模式"]]);
            keywordInfo.Price = data[_headerMap["关键词出价"]].Trim();
            // Unlike the other status checks, this comparison is made on the untrimmed cell.
            keywordInfo.Pause = data[_headerMap["关键词状态"]] == "暂停" ? "true" : "false";
            keywordInfo.Status = data[_headerMap["关键词系统状态"]].Trim();
            keywordInfo.URL = data[_headerMap["链接网址"]].Trim();
            // URL keeps the raw cell, and RealURL holds the same text after
            // Common.Function.DecodeURL.
            keywordInfo.RealURL = Common.Function.DecodeURL(data[_headerMap["链接网址"]].Trim());
            string mobileDestinationUrl = data[_headerMap["关键词移动链接网址"]].Trim();
            string mobileURL = Common.Function.DecodeURL(mobileDestinationUrl);
            // A "-" in either mobile URL cell is stored as null.
            keywordInfo.MobileDestinationUrl = ToTrim(mobileDestinationUrl);
            keywordInfo.MobileURL = ToTrim(mobileURL);
            keywordInfo.PID = GetPlanID(keywordInfo.AccName, keywordInfo.PlanName, acc_planNameAndplanIDDic);
            // GetUnitID also returns the parent unit's MaxPrice through max_price. A keyword with
            // an empty bid takes that unit bid, or null when the unit is not found.
            keywordInfo.UID = GetUnitID(keywordInfo.AccName, keywordInfo.PlanName, keywordInfo.UnitName, acc_plan_unitNameAndunitDic, ref max_price);
            if (string.IsNullOrEmpty(keywordInfo.Price))
            {
                keywordInfo.Price = max_price;
            }
            keywordInfo.Quality = data[_headerMap["关键词质量度"]].Trim();
            // Convert.ToInt32 throws on an empty or non-numeric cell, which aborts the import
            // through GetAccountData's catch.
            keywordInfo.Mobilequality = Convert.ToInt32(data[_headerMap["移动质量度"]].Trim());

            return keywordInfo;
        }

        private string ToTrim(string str)
        {
            // Only the exact string "-" becomes null. The input must not be null, and no
            // whitespace is removed.
            if (str.Equals("-"))
            {
                return null;
            }
            return str;
        }

        /// <summary>
        /// 创意
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private CreativeInfo TransCreativeData(string accName, string[] data, Dictionary<string, string> acc_planNameAndplanIDDic, Dictionary<string, UnitInfo> acc_plan_unitNameAndunitDic)
        {
            string max_price = null;
            CreativeInfo creativeInfo = new CreativeInfo();

            creativeInfo.AccName = accName;
            creativeInfo.MediaID = SE;
            creativeInfo.PlanName = data[_headerMap["推广计划名称"]].Trim();
            creativeInfo.UnitName = data[_headerMap["推广组名称"]].Trim();
            creativeInfo.ID = data[_headerMap["ID"]].Trim();
            // Collapses doubled quotes the way CSV escapes them, so ""hi"" becomes "hi".
            creativeInfo.Name = data[_headerMap["创意标题"]].Trim().Replace("\"\"", "\"");
            creativeInfo.Description1 = data[_headerMap["创意描述1"]].Trim().Replace("\"\"", "\"");
            creativeInfo.Description2 = data[_headerMap["创意描述2"]].Trim().Replace("\"\"", "\"");
            creativeInfo.DisplayUrl = data[_headerMap["显示网址"]].Trim();
            creativeInfo.DestinationUrl = data[_headerMap["链接网址"]].Trim();
            string mobileDestinationUrl = data[_headerMap["创意移动链接网址"]].Trim();
            string mobileDisplayUrl = data[_headerMap["创意移动显示网址"]].Trim();
            creativeInfo.MobileDestinationUrl = ToTrim(mobileDestinationUrl);
            creativeInfo.MobileDisplayUrl = ToTrim(mobileDisplayUrl);
            creativeInfo.Pause = data[_headerMap["创意状态"]].Trim() == "暂停" ? "true" : "false";
            creativeInfo.Status = data[_headerMap["创意系统状态"]].Trim();
            creativeInfo.PID = GetPlanID(creativeInfo.AccName, creativeInfo.PlanName, acc_planNameAndplanIDDic);
            // The unit bid returned through max_price is not used for creatives.
            creativeInfo.UID = GetUnitID(creativeInfo.AccName, creativeInfo.PlanName, creativeInfo.UnitName, acc_plan_unitNameAndunitDic, ref max_price);

            return creativeInfo;
        }

        /// <summary>
        /// 获取计划ID
        /// </summary>
        /// <param name="accName">账户</param>
        /// <param name="planName">计划</param>
        /// <param name="acc_planNameAndplanIDDic">计划ID的集合</param>
        /// <returns></returns>
        private string GetPlanID(string accName ,string planName, Dictionary<string, string> acc_planNameAndplanIDDic)
        {
            // The key must be built exactly like planKey in GetAccountData, or every lookup misses
            // and returns null.
            string key = accName + "_" + planName;

            if (acc_planNameAndplanIDDic.ContainsKey(key))
            {
                return acc_planNameAndplanIDDic[key];
            }

            return null;
        }

        /// <summary>
        /// 获取组ID
        /// </summary>
        /// <param name="accName">账户</param>
        /// <param name="planName">计划</param>
        /// <param name="unitName">组</param>
        /// <param name="acc_plan_unitNameAndunitDic">unit的集合</param>
        /// <returns></returns>
        private string GetUnitID(string accName ,string planName, string unitName, Dictionary<string, UnitInfo> acc_plan_unitNameAndunitDic, ref string maxPrice)
        {
            UnitInfo unitInfo = null;
            // maxPrice is written only on a hit. On a miss the caller's value is left unchanged.
            string key = accName + "_" + planName + "_" + unitName;

            if (acc_plan_unitNameAndunitDic.ContainsKey(key))
            {
                unitInfo = acc_plan_unitNameAndunitDic[key];
                maxPrice = unitInfo.MaxPrice;
                return unitInfo.ID;
            }

            return null;
        }

        /// <summary>
        /// 关键词匹配模式
        /// </summary>
        /// <param name="matchType"></param>
        /// <returns></returns>
        private string GetMatchType(string matchType)
        {
            // Both 短语 and 普通短语 map to PHRASE. Any other value returns "", including one with
            // surrounding spaces, because the cell is passed untrimmed.
            switch (matchType)
            {                   
                case "精确":
                    return "EXACT";
                case "短语":
                case "普通短语":
                    return "PHRASE";
                case "广泛":
                    return "BROAD";
                case "智能短语":
                    return "PHRASE_INTELLIGENCE";
            }

            return "";
        }

        /// <summary>
        /// 将地域中文转换成360上的地域代码
        /// 全国为0
        /// </summary>
        /// <param name="regionStr"></param>
        /// <returns></returns>
        private string TransChsRegionToNum(string regionStr, Dictionary<string, int> regionAndidDic)
        {
            // "全国" maps to "0". Otherwise the text is split on '|' and then ';', and each name is
            // looked up in regionAndidDic. Matched IDs are joined with "||"; for example, two
            // known names with IDs 1 and 2 give "1||2". Unknown names are skipped, and the result
            // is "" when nothing matches.
            string regionCode = string.Empty;
            string[] sp = null;//一级筛选
            string[] cityArray = null;//第二级筛选
            //如果是全国
            if (regionStr == "全国")
            {
                regionCode = "0";
            }
            else
            {
                sp = regionStr.Split('|');
                foreach (string s in sp)
                {
                    cityArray = s.Split(';');
                    foreach (string city in cityArray)
                    {
                        // TrimEnd removes every trailing 市 character and then every trailing 省
                        // character, so a name ending in 省市 loses both.
                        string newCity = city.TrimEnd("市".ToCharArray()).TrimEnd("省".ToCharArray());//针对360出来的是省市 而rt要去其“省市”
                        if (regionAndidDic.ContainsKey(newCity))
                        {
                            regionCode += regionAndidDic[newCity] + "||";
                        }
                    }
                    // TrimEnd with "||" removes trailing '|' characters. Trimming and re-appending
                    // per group keeps a single separator between groups, and the final TrimEnd
                    // removes the last one.
                    regionCode = regionCode.TrimEnd("||".ToCharArray());
                    regionCode += "||";
                }
            }

            return regionCode.TrimEnd("||".ToCharArray());
        }

        /// <summary>
        /// 获取所有的地域原文件和id对应的Dictionary
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, int> GetAllRegionData()
        {
            string str = null;
            string city = null;
            string[] sp = null;
            int index = -1;
            Dictionary<string, int> regionDic = new Dictionary<string, int>();
            
            //获取区域代码
            ResClass rs = new NorraTor.RES.ResClass();
            // Reads the embedded resource as lines of "id<TAB>name". A missing resource leaves stm
            // null, and the StreamReader constructor then throws.
            Stream stm = rs.GetType().Assembly.GetManifestResourceStream("NorraTor.RES.KR.region360.txt");
            StreamReader stmReader = new StreamReader(stm);
            while ((str = stmReader.ReadLine()) != null)
            {
                sp = str.Split('\t');

                // An ID that does not parse becomes 0. A line without a tab makes sp[1] throw.
                int.TryParse(sp[0].ToString(), out index);
                city = sp[1];

                // When a name repeats, the first ID read is kept.
                if (!regionDic.ContainsKey(city))
                {
                    regionDic.Add(city, index);
                }
            }

            return regionDic;
        }

        public void AccountDataToDataBase(string accname)
        {
            try
            {

                string err = null;
                // Media ID 10 is passed directly here. If GetAPIPro returns null, the next line
                // throws NullReferenceException, which the catch logs; the text in err is never
                // logged.
                AGAPI api = AGAPICache.GetAPIPro(10, accname.Trim(), ref err);
                SEAccountInfo accInfo = api.GetAccountInfo();

                Accountinfo accInfoend = Common.Function.GetAccountInfo(accInfo, 10);
                // The account ID is looked up with the untrimmed accname, while the API client
                // above was fetched with the trimmed one.
                accInfoend.Accid = AGAPICache.GetAccID(10, accname);
                accInfoend.Accname = accname;
                accInfoend.MediaId = 10;
                // The command is created here as well, since this method can run without a prior
                // GetAccountData call.
                createDBCommand();
                accDBCommand.UpdateAccount(accInfoend);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

          
        }
    }
}
