/*
 * Holds the shared static state and helper routines for a batch of keyword tasks that are read
 * from a spreadsheet and processed one record at a time, with the kind of task picked by taskName.
 * InitProcessData turns worksheet rows into AGSEMTool records in baseAGSEMToolList. For rank tasks
 * it also pre-creates per-site page slots from allWebSites, which GetAllWebSiteToVariable fills
 * from the user's settings, so that method must run first. During a run, CheckTaskData and
 * TaskRunMax decide whether each record is skipped. CheckRules turns scraped positions into raise,
 * lower or pause decisions, and TaskCompleted compares finishedNum against records times search
 * engines. Because every field is static, starting a new batch overwrites the previous one.
 */
using System;
using System.Windows.Forms;
using SpreadsheetGear;
using NorraTor.Entity;
using NorraTor.Common;
using System.Collections.Generic;
using NorraTor.Interface;
using NorraTor.Function;
using SpreadsheetGear.Windows.Forms;

namespace NorraTor.DataController.SEMTool
{
    public class BaseSEMTool
    {
        /// <summary>
        /// Cap used by TaskRunMax: a record whose next run number would exceed this value is marked
        /// finished.
        /// </summary>
        public const int TASKRUN_MAX = 50;
        //在循环中，为了避免出现线程拒绝问题，不能声明线程，只能循环window.ShowDialog,此处声明API
        public static NorraTor.RENTETIX.AGAPI agAPI = null;

        protected static object globalLock = new object();

        /// <summary>
        /// Compared case-sensitively by CheckTaskData and TaskCompleted, while InitProcessData and
        /// GetSEMOperationNameCN lowercase the name they are given, so this field must hold the
        /// lowercase form.
        /// </summary>
        public static string taskName = "rank";

        /// <summary>
        /// Default account for every bidbyrule or sousuowuxiao record. When IsMultiAccount is set,
        /// column 0 of the sheet overrides it.
        /// </summary>
        public static string AccName = string.Empty;
        //是否是多账户信息输入的
        public static bool IsMultiAccount = false;

        //暂停操作
        public static bool pauseTask_Price = false;
        //终止操作
        public static bool stopTask_Price = false;
        /// <summary>
        /// Replaced by each InitProcessData call. TaskCompleted reads its Count, so it must be
        /// initialised before completion is checked.
        /// </summary>
        public static List<AGSEMTool> baseAGSEMToolList = null;
        //变主账户操作是否全部完成
        public static int finishedNum = 0;

        //使用的搜索引擎类型
        public static List<int> seTypeList = new List<int>();
        /// <summary>
        /// Index 0 holds the company site and later slots hold competitor sites. InitAllWebSiteInfo
        /// uses this array to decide which sites get page slots.
        /// </summary>
        public static string[] allWebSites = new string[1];

        /// <summary>
        /// Matching ignores case, and any unrecognised name falls back to the rank label.
        /// </summary>
        public static string GetSEMOperationNameCN(string taskName)
        {
            switch (taskName.ToLower())
            {
                case "rank": return "排名监测";
                case "bidbyrule": return "按排名规则调价";
                case "sousuowuxiao": return "搜索无效->有效";
            }
            return "排名监测";
        }

        /// <summary>
        /// Returns true when the record should be skipped and false when it should run. The checks
        /// run in order: stop, the forever-bidding bypass, already finished, blank record, pause,
        /// then field validation for non-rank tasks. Only a record that passes all of them is set
        /// to the running status.
        /// </summary>
        public static bool CheckTaskData(AGSEMTool oneAGSEMTool)
        {
            if (stopTask_Price)
            {
                return true;
            }

            //按规则调价操作，如果为永久执行，则继续执行
            if (taskName == "bidbyrule"
                && UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Rule_forever)
            {
                return false;
            }

            //如果已经完成（正常或失败）则直接跳过
            if (oneAGSEMTool.Status == "完成" || oneAGSEMTool.Status.StartsWith("失败"))
            {
                return true;
            }

            //如果为空记录
            if (string.IsNullOrEmpty(oneAGSEMTool.Plan) && string.IsNullOrEmpty(oneAGSEMTool.Unit) && string.IsNullOrEmpty(oneAGSEMTool.KeyWord))
            {
                oneAGSEMTool.Status = "完成";
                return true;
            }

            if (pauseTask_Price)
            {
                oneAGSEMTool.Status = "暂停";
                return true;
            }

            
            //排名查询数据检查
            if (taskName != "rank")
            {
                //任一项为空时
                if (string.IsNullOrEmpty(oneAGSEMTool.Plan) || string.IsNullOrEmpty(oneAGSEMTool.Unit) || string.IsNullOrEmpty(oneAGSEMTool.KeyWord))
                {
                    // The message lists the missing fields in plan, unit, keyword order. For
                    // example, a record missing both unit and keyword gives "缺少单元,关键词".
                    string detail = string.Empty;
                    if (string.IsNullOrEmpty(oneAGSEMTool.Plan))
                    {
                        detail += "缺少计划";
                    }
                    if (string.IsNullOrEmpty(oneAGSEMTool.Unit))
                    {
                        if (string.IsNullOrEmpty(detail)) detail += "缺少单元";
                        else detail += ",单元";
                    }
                    if (string.IsNullOrEmpty(oneAGSEMTool.KeyWord))
                    {
                        if (string.IsNullOrEmpty(detail)) detail += "缺少关键词";
                        else detail += ",关键词";
                    }

                    string msg = string.Format("{0} 格式不对:{1}\r\n", oneAGSEMTool.Plan + "\t" + oneAGSEMTool.Unit + "\t" + oneAGSEMTool.KeyWord, detail);
                    oneAGSEMTool.Status = "完成";
                    oneAGSEMTool.Msg = msg;
                    // Details grows with each failure, gaining the message plus an extra CRLF, and
                    // OutputMsg is set to the same accumulated text.
                    oneAGSEMTool.OutputMsg = oneAGSEMTool.Details = oneAGSEMTool.Details + msg + "\r\n";
                    return true;
                }
            }
            

            oneAGSEMTool.Status = "执行中";
            return false;
        }

        /// <summary>
        /// Each record counts once per search engine. For example, 10 records checked on 2 engines
        /// complete when finishedNum reaches 20. A forever bidbyrule task never reports completion.
        /// </summary>
        public static bool TaskCompleted()
        {
            if (taskName == "bidbyrule"
                && UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Rule_forever)
                return false;
            return (finishedNum == baseAGSEMToolList.Count * seTypeList.Count);
        }

        /// <summary>
        /// RunNo itself is not incremented here. With the cap of 50, a record at RunNo 49 may still
        /// run, and one at RunNo 50 is finished with the limit message.
        /// </summary>
        public static bool TaskRunMax(AGSEMTool oneAGSEMTool)
        {
            int runNo = oneAGSEMTool.RunNo + 1;
            if (runNo > TASKRUN_MAX)
            {
                oneAGSEMTool.Status = "完成";
                oneAGSEMTool.Msg = "操作次数达到上限！";
                oneAGSEMTool.OutputMsg = oneAGSEMTool.Details = oneAGSEMTool.Details + "操作次数达到上限！\r\n";
                return true;
            }
            return false;
        }

        /// <summary>
        /// A missing dictionary, a missing key and an empty stored string all yield "无".
        /// </summary>
        public static string CheckKeyExistAndReturn(Dictionary<int, string> checkDic, int key)
        {
            if(checkDic==null) return "无";
            if (!checkDic.ContainsKey(key))
                return "无";
            else
                if (checkDic[key] == string.Empty)
                    return "无";
                else
                    return checkDic[key];
        }

        /// <summary>
        /// A missing dictionary or key yields 0.
        /// </summary>
        public static int CheckKeyExistAndReturn(Dictionary<int, int> checkDic, int key)
        {
            if (checkDic == null) return 0;
            if (!checkDic.ContainsKey(key)) return 0;
            else return checkDic[key];
        }

        /// <summary>
        /// Maps engine codes 1, 2 and 3. Any other code gives an empty string.
        /// </summary>
        public static string GetSearchEngineNameBySeType(int seType)
        {
            if (seType == 1)
            {
                return "百度";
            }
            else if (seType == 2)
            {
                return "谷歌";
            }
            else if (seType == 3)
            {
                return "搜狗";
            }
            return string.Empty;
        }

        /// <summary>
        /// 拼接爬取到的网页信息  用分号隔开
        /// </summary>
        /// <param name="oneCatchWebSiteInfoOnePage"></param>
        /// <param name="isSem">isSem为真时返回sem排名，isSeo为真时得到seo排名</param>
        /// <returns></returns>
        public static string RankString(CatchWebSiteInfoOnePage oneCatchWebSiteInfoOnePage, bool isSem)
        {
            if (oneCatchWebSiteInfoOnePage == null) return "无";

            string resultString = string.Empty;

            if (isSem)
            {
                if (oneCatchWebSiteInfoOnePage.CatchSemPositionLeft.Count > 0)
                {
                    for (int i = 0; i < oneCatchWebSiteInfoOnePage.CatchSemPositionLeft.Count; i++)
                    {
                        resultString += string.Format("{0}页左{1}", oneCatchWebSiteInfoOnePage.CatchPageNo, oneCatchWebSiteInfoOnePage.CatchSemPositionLeft[i])
                                     + " ";
                    }
                }
                if (oneCatchWebSiteInfoOnePage.CatchSemRealPositionRight.Count > 0)
                {
                    for (int i = 0; i < oneCatchWebSiteInfoOnePage.CatchSemRealPositionRight.Count; i++)
                    {
                        resultString += string.Format("{0}页右{1}", oneCatchWebSiteInfoOnePage.CatchPageNo, oneCatchWebSiteInfoOnePage.CatchSemRealPositionRight[i])
                                     + " ";
                    }
                }
            }
            else
            {
                if (oneCatchWebSiteInfoOnePage.CatchSeoPosition.Count > 0)
                {
                    for (int i = 0; i < oneCatchWebSiteInfoOnePage.CatchSeoPosition.Count; i++)
                    {
                        resultString += string.Format("{0}页左{1}", oneCatchWebSiteInfoOnePage.CatchPageNo, oneCatchWebSiteInfoOnePage.CatchSeoPosition[i]) + " ";
                    }
                }
            }
            if (resultString == string.Empty)
            {
                resultString = "无";
            }

            return resultString;
        }

        /// <summary>
        /// 按照排名规则判断竞价调整策略
        /// </summary>
        public static bool CheckRules(string keyword, int mysem, int myseo, int compsem, int compseo, int semnum, out bool needup, out bool needdown, out bool needpause, out bool needactivate)
        {
            needup = false;
            needdown = false;
            needpause = false;
            needactivate = false;
            //如果没有取到排名直接退出
            if (mysem <= 0 || compsem <= 0) return true;
            //排名区间
            else if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.RuleNO == 1)
            {
                int mylb = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Rule_poslb;
                int myub = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Rule_posub;
                // Negative bounds count back from the end of the semnum paid slots. With semnum
                // 10, a bound of -1 becomes 10 and -3 becomes 8. The swap below then ensures mylb
                // ≤ myub.
                if (mylb < 0) mylb = semnum + mylb + 1;
                if (myub < 0) myub = semnum + myub + 1;
                if (myub < mylb)//如果排名下区间小于上区间，则交换位置，使上大于下
                {
                    int t = mylb;
                    mylb = myub;
                    myub = t;
                }
                // No action when the range lies outside positions 1..semnum. With the range 2..4,
                // a rank of 6 sets needup and a rank of 1 sets needdown.
                if (myub <= 0 || mylb > semnum) return true;
                if (mysem > myub)
                {
                    needup = true;
                    return false;
                }
                if (mysem < mylb)
                {
                    needdown = true;
                    return false;
                }
            }
            //出价比对方 N 元以上
            else if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.RuleNO == 2)
            {
                // For example, with Compete 2, a competitor at 3 and own rank 5, the gap is 5-3=2,
                // which is at least 2, so needup is set. When both SEM ranks equal 999, the SEO
                // positions are compared instead.
                if ((compsem < 999) && (mysem - compsem >= UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Compete))
                {
                    needup = true;
                    return false;
                }
                else if (compsem == 999 && mysem == 999 && myseo > compseo)
                {
                    needup = true;
                    return false;
                }
            }
            //seo 预警
            else if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.RuleNO == 3)
            {
                // For example, with semnum 8, mysem 3 and myseo 2 the sum is 8-3+2=7, so a
                // Rule_seo_p1 of 10 sets needpause. A threshold of 0 or less turns its own test
                // off.
                if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Rule_seo_p1 > 0
                    && semnum - mysem + myseo < UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Rule_seo_p1)
                {
                    needpause = true;
                    return false;
                }
                else if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Rule_seo_p2 > 0
                    && myseo < UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Rule_seo_p2)
                {
                    needpause = true;
                    return false;
                }
            }
            //强制首位
            else if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.RuleNO == 4)
            {
                // Only an own rank above 900 triggers a raise under this rule.
                if (mysem > 900)
                {
                    needup = true;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false as soon as a competitor site equals the company site or an earlier
        /// competitor, using exact case-sensitive string comparison. Empty segments between '|'
        /// separators are ignored.
        /// </summary>
        public static bool CheckAllSites()
        {
            List<string> nowWebSites = new List<string>();
            nowWebSites.Add(UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite);
            string[] tmpcompetitorSites = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CompetitorSite.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string oneCompetitorSite in tmpcompetitorSites)
            {
                if (nowWebSites.Contains(oneCompetitorSite))
                {
                    return false;
                }
                nowWebSites.Add(oneCompetitorSite);
            }
            return true;
        }

        /// <summary>
        /// Rebuilds allWebSites with the company site first, then the competitors in settings
        /// order. For example, "a.com|b.com" gives [corp, a.com, b.com].
        /// </summary>
        public static void GetAllWebSiteToVariable()
        {
            string[] _tmpCompetitorSites = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CompetitorSite.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (_tmpCompetitorSites != null)
            {
                allWebSites = new string[_tmpCompetitorSites.Length + 1];
                allWebSites[0] = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite;
                int position = 1;
                for (int i = 0; i < _tmpCompetitorSites.Length; i++)
                {
                    allWebSites[position++] = _tmpCompetitorSites[i];
                }
            }
            else
            {
                allWebSites[0] = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite;
            }
        }

        /// <summary>
        /// Adds a key for each site in allWebSites that is missing, then appends allPage page
        /// entries to every key in the dictionary. For a fresh dictionary and allPage 3, each site
        /// gets pages numbered 1, 2 and 3, each carrying the keyword and the site name. Duplicate
        /// sites share one key.
        /// </summary>
        public static void InitAllWebSiteInfo(Dictionary<string, List<CatchWebSiteInfoOnePage>> AllWebSiteInfo, int allPage, string keyword)
        {
            if (allWebSites == null) return;
            foreach (string oneWebSite in allWebSites)
            {
                if (!AllWebSiteInfo.ContainsKey(oneWebSite))
                {
                    AllWebSiteInfo.Add(oneWebSite, new List<CatchWebSiteInfoOnePage>());
                }
            }

            foreach (string _webSiteKey in AllWebSiteInfo.Keys)
            {
                for (int PageNO = 1; PageNO <= allPage; PageNO++)
                {
                    AllWebSiteInfo[_webSiteKey].Add(new CatchWebSiteInfoOnePage());
                    AllWebSiteInfo[_webSiteKey][PageNO - 1].CatchPageNo = PageNO;
                    AllWebSiteInfo[_webSiteKey][PageNO - 1].KeyWord = keyword;
                    AllWebSiteInfo[_webSiteKey][PageNO - 1].WebSite = _webSiteKey;
                }
            }
        }

        /// <summary>
        /// Starts a fresh record list and reads rows from 1 up to UsedRange.RowCount - 1, treating
        /// row 0 as a header, while holding the workbook view's lock. An exception is logged and
        /// leaves the rows added so far in the list, and the finally block always releases the
        /// lock.
        /// </summary>
        public static void InitProcessData(WorkbookView wbvPrice, string taskName, int seType, string agentname)
        {
            baseAGSEMToolList = new List<AGSEMTool>();
            try
            {
                wbvPrice.GetLock();
                switch (taskName.ToLower().Trim())
                {
                    case "rank":
                        {
                            for (int i = 1; i < wbvPrice.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount; i++)
                            {
                                // Rank rows need only column 0. Rows whose keyword cell is blank
                                // are skipped, and each record's page count comes from the
                                // CheckPageNO setting.
                                if (isNullOrEmptyRow(wbvPrice.ActiveWorkbook.ActiveWorksheet.Cells[i, 0], 1)) continue;

                                AGSEMTool oneRankTaskData = new AGSEMTool();
                                oneRankTaskData.LineNo = i;
                                oneRankTaskData.Status = "未开始";
                                oneRankTaskData.LinkDetail = "详细信息";
                                oneRankTaskData.RunNo = 0;
                                oneRankTaskData.SeType = seType;
                                oneRankTaskData.PageNO = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CheckPageNO;
                                oneRankTaskData.Agent = agentname;
                                if (wbvPrice.ActiveWorkbook.ActiveWorksheet.Cells[i, 0].Value != null)
                                {
                                    oneRankTaskData.KeyWord = wbvPrice.ActiveWorkbook.ActiveWorksheet.Cells[i, 0].Value.ToString().Trim();
                                }
                                // Relies on allWebSites being filled first, because only those
                                // sites receive page slots.
                                InitAllWebSiteInfo(oneRankTaskData.AllWebSiteInfo, oneRankTaskData.PageNO, oneRankTaskData.KeyWord);
                                baseAGSEMToolList.Add(oneRankTaskData);
                            }
                            break;
                        }
                    case "bidbyrule":
                    case "sousuowuxiao":
                        {
                            for (int i = 1; i < wbvPrice.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount; i++)
                            {
                                if (isNullOrEmptyRow(wbvPrice.ActiveWorkbook.ActiveWorksheet.Cells[i, 0, i, 2], 3)) continue;

                                AGSEMTool oneRankTaskData = new AGSEMTool();
                                oneRankTaskData.LineNo = i;
                                oneRankTaskData.Status = "未开始";
                                oneRankTaskData.LinkDetail = "详细信息";
                                oneRankTaskData.RunNo = 0;
                                oneRankTaskData.SeType = seType;
                                oneRankTaskData.Agent = agentname;
                                oneRankTaskData.AccountName = AccName;
                                int columnOffset = 0;
                                // In multi-account sheets, column 0 holds the account name and
                                // shifts plan, unit and keyword from columns 0-2 to columns 1-3.
                                if (IsMultiAccount)
                                {
                                    if (wbvPrice.ActiveWorkbook.ActiveWorksheet.Cells[i, 0].Text != null)
                                    {
                                        oneRankTaskData.AccountName = wbvPrice.ActiveWorkbook.ActiveWorksheet.Cells[i, 0].Text.ToString().Trim();
                                    }
                                    columnOffset = 1;
                                }
                                if (wbvPrice.ActiveWorkbook.ActiveWorksheet.Cells[i, 0 + columnOffset].Text != null)
                                {
                                    oneRankTaskData.Plan = wbvPrice.ActiveWorkbook.ActiveWorksheet.Cells[i, 0 + columnOffset].Text.ToString().Trim();
                                }
                                if (wbvPrice.ActiveWorkbook.ActiveWorksheet.Cells[i, 1 + columnOffset].Text != null)
                                {
                                    oneRankTaskData.Unit = wbvPrice.ActiveWorkbook.ActiveWorksheet.Cells[i, 1 + columnOffset].Text.ToString().Trim();
                                }
                                if (wbvPrice.ActiveWorkbook.ActiveWorksheet.Cells[i, 2 + columnOffset].Text != null)
                                {
                                    oneRankTaskData.KeyWord = wbvPrice.ActiveWorkbook.ActiveWorksheet.Cells[i, 2 + columnOffset].Text.ToString().Trim();
                                }
                                baseAGSEMToolList.Add(oneRankTaskData);
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("初始化SEM数据时发生错误！",ex);
            }
            finally
            {
                wbvPrice.ReleaseLock();
            }
        }

        /// <summary>
        /// 检查逐行的数据
        /// </summary>
        /// <param name="row">每一行</param>
        /// <param name="colCount">检查几列</param>
        /// <returns>若全空返回true，否则返回false</returns>
        private static bool isNullOrEmptyRow(SpreadsheetGear.IRange row, int colCount)
        {
            if (row == null) return true;
            for (int col = 0; col < colCount; col++)
            {
                if (row[0, col].Value != null && row[0, col].Text.Trim().Length > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 获得所有地区含地域ID和地域名称
        /// </summary>
        /// <returns></returns>
        public static List<GarraVia.Entity.RemoteRegion> GetAllRegion()
        {
            List<GarraVia.Entity.RemoteRegion> regions = new List<GarraVia.Entity.RemoteRegion>();
            try
            {
                GarraVia.Common.Settings settingAPI = GarraVia.Common.Settings.GetInstance();
                List<GarraVia.Entity.RemoteRegion> allRegions = settingAPI.GetAllRegionInfo();
                if (allRegions != null)
                {
                    foreach (GarraVia.Entity.RemoteRegion oneRegion in allRegions)
                    {
                        if (oneRegion.RegionId == 1)//China
                            regions.Add(oneRegion);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return regions;
        }
    }
}
