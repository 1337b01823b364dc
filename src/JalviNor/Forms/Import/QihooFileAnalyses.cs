/*
 * Imports a comma-separated export file of 64 columns, read as GB2312 text, into plan, unit,
 * keyword and creative records. ChkFileTitle checks the header line against the titles built in
 * the constructor. GetDataLevelCountToFile then splits each data row with the quote-aware Split,
 * sorts it by which key columns are filled, converts it into a PlanInfo, UnitInfo, KeyWordInfo or
 * CreativeInfo, and counts the results in oprInfo. The four Import methods must run in the order
 * plans, units, keywords, creatives, because each one reads the ignore collection and the
 * allDataNameAndIdDic entries that the step before it fills. Each Import method writes rows into a
 * copy of its view's table, sends the entities to a BaseAgdata controller, and adds its ignored
 * entries to oprInfo.ResultInfo.
 */
using JalviNor.Utils.ImPort;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NorraTor.Entity;
using AGBaseEntity.Entity;
using JalviNor.Utils;
using AGBaseDao.agdata;
using NorraTor.Common;
using System.Data;
using TeltaLix;
using NorraTor.Function;
using NorraTor.DataController;

namespace JalviNor.Forms.Import
{
    /// <summary>
    /// Builds on FileBaseManager, whose members are used here without being declared: fileName,
    /// oprInfo, the four data lists, the ignore collections, allDataNameAndIdDic, isIgnore,
    /// isUserCancel and the data views.
    /// </summary>
    public class QihooFileAnalyses : FileBaseManager
    {
        /// <summary>
        /// 360Excel文档上传一次性可以上传64列
        /// </summary>
        private List<string> qihooFileTitleList = new List<string>();
        /// <summary>
        /// Every data row is padded to colNum + 1 = 65 entries, so each fixed index the converters
        /// read, up to 64, exists even when a line ends early.
        /// </summary>
        private int colNum = 64;

        /// <summary>
        /// These are positions in a split data row, in the same order as the header titles: 0 is
        /// the first title, 12 the thirteenth, 20 the twenty-first, 30 the thirty-first, 45 the
        /// forty-sixth and 48 the forty-ninth. GetDataLevelCountToFile decides a row's kind from
        /// which of these cells are empty, while the converters use literal indices from the same
        /// layout.
        /// </summary>
        private int nPName = 0;
        private int nUName = 12;
        private int nKName = 20;
        private int nIName = 30;
        private int nDName = 40;
        private int nSName = 45;
        private int nMName = 48;
        private int nBName = 61;

        /// <summary>
        /// Adds the 64 header titles in the exact order that ChkFileTitle requires, so reordering
        /// or inserting a title changes which files are accepted.
        /// </summary>
        public QihooFileAnalyses()
        {
            //初始化360 csv文档的表头
            qihooFileTitleList.Add("推广计划名称");
            qihooFileTitleList.Add("推广计划状态");
            qihooFileTitleList.Add("推广计划启用/暂停信息");
            qihooFileTitleList.Add("推广计划每日预算");
            qihooFileTitleList.Add("推广计划创意展示方式");
            qihooFileTitleList.Add("推广计划暂停推广时段");
            qihooFileTitleList.Add("推广计划推广地域");
            qihooFileTitleList.Add("推广计划否定关键词");
            qihooFileTitleList.Add("推广计划精确否定关键词");
            qihooFileTitleList.Add("推广计划IP排除");
            qihooFileTitleList.Add("推广计划到达预算下线时间");
            qihooFileTitleList.Add("推广计划移动出价比例");
            qihooFileTitleList.Add("推广单元名称");
            qihooFileTitleList.Add("推广单元状态");
            qihooFileTitleList.Add("推广单元启用/暂停信息");
            qihooFileTitleList.Add("推广单元出价");
            qihooFileTitleList.Add("推广单元否定关键词");
            qihooFileTitleList.Add("推广单元精确否定关键词");
            qihooFileTitleList.Add("推广单元分匹配出价系数");
            qihooFileTitleList.Add("推广单元移动出价比例");
            qihooFileTitleList.Add("关键词名称");
            qihooFileTitleList.Add("关键词状态");
            qihooFileTitleList.Add("关键词所属监控文件夹个数");
            qihooFileTitleList.Add("关键词启用/暂停信息");
            qihooFileTitleList.Add("关键词出价");
            qihooFileTitleList.Add("关键词计算机质量度");
            qihooFileTitleList.Add("关键词移动质量度");
            qihooFileTitleList.Add("关键词匹配模式");
            qihooFileTitleList.Add("关键词访问URL");
            qihooFileTitleList.Add("关键词移动访问URL");
            qihooFileTitleList.Add("创意标题");
            qihooFileTitleList.Add("创意描述1");
            qihooFileTitleList.Add("创意描述2");
            qihooFileTitleList.Add("创意默认访问URL");
            qihooFileTitleList.Add("创意默认显示URL");
            qihooFileTitleList.Add("创意移动访问URL");
            qihooFileTitleList.Add("创意移动显示URL");
            qihooFileTitleList.Add("创意状态");
            qihooFileTitleList.Add("创意启用/暂停信息");
            qihooFileTitleList.Add("创意设备偏好");
            qihooFileTitleList.Add("片段标题");
            qihooFileTitleList.Add("片段默认访问URL");
            qihooFileTitleList.Add("片段移动访问URL");
            qihooFileTitleList.Add("片段启用/暂停信息");
            qihooFileTitleList.Add("片段状态");
            qihooFileTitleList.Add("蹊径子链一名称");
            qihooFileTitleList.Add("蹊径子链一URL");
            qihooFileTitleList.Add("蹊径子链二名称");
            qihooFileTitleList.Add("蹊径子链二URL");
            qihooFileTitleList.Add("蹊径子链三名称");
            qihooFileTitleList.Add("蹊径子链三URL");
            qihooFileTitleList.Add("蹊径子链四名称");
            qihooFileTitleList.Add("蹊径子链四URL");
            qihooFileTitleList.Add("蹊径子链五名称");
            qihooFileTitleList.Add("蹊径子链五URL");
            qihooFileTitleList.Add("蹊径子链状态");
            qihooFileTitleList.Add("蹊径子链启用/暂停信息");
            qihooFileTitleList.Add("蹊径子链投放设备");
            qihooFileTitleList.Add("电话直呼");
            qihooFileTitleList.Add("电话状态");
            qihooFileTitleList.Add("电话启用/暂停信息");
            qihooFileTitleList.Add("商桥移动咨询");
            qihooFileTitleList.Add("商桥状态");
            qihooFileTitleList.Add("商桥启用/暂停信息");
        }

        /// <summary>
        /// 检测每一列的列头是否正确
        /// </summary>
        /// <param name="msg">输出信息</param>
        /// <returns></returns>
        public override bool ChkFileTitle(ref string msg)
        {
            // A header is accepted only when it splits into exactly these 64 titles, in this
            // order. The split uses plain commas and not the quote-aware Split, so quote marks
            // around a title stay part of its text and that title then fails the comparison.
            try
            {
                int criterionLen = 0;
                int strLen = 0;
                string tempStr = null;

                List<string> tempList = new List<string>();
                string[] criterionStrArray = null;
                string[] strArray = null;

                // tempList refers to the field's own list and is not a copy; ToArray produces the
                // array that the file's titles are compared with.
                tempList = qihooFileTitleList;
                criterionStrArray = tempList.ToArray();
                criterionLen = criterionStrArray.Length;

                tempStr = null;
                // Only the first line is read. The loop breaks after one pass, so strArray holds
                // the header and strLen holds its field count.
                using (StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
                {
                    while ((tempStr = sr.ReadLine()) != null)
                    {
                        strArray = tempStr.Split(',');
                        strLen = strArray.Length;
                        break;
                    }
                    sr.Close();
                }

                // With 64 fields the arrays are compared element by element. A header with more
                // fields returns false at once. An empty file leaves strArray null and strLen at
                // 0, so control goes to the shorter-header branch, where ToList throws and the
                // catch returns false with the error message.
                if (strLen == criterionLen)
                {
                    return IsCriterionTitle(criterionStrArray, strArray);
                }
                else if (strLen < criterionLen)
                {
                    // SequenceEqual returns false for arrays of different lengths, so a header
                    // with fewer than 64 fields is rejected as well.
                    List<string> tmpList = strArray.ToList<string>();
                    return IsCriterionTitle(criterionStrArray, tmpList.ToArray());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The same message is set for every exception, including a failed open, a decoding
                // problem and the null header of an empty file; the exception is logged as well.
                msg = "打开文件发生错误，请检查文件是否被其他程序占用或文件是否损坏！";
                CLLog.Error(ex.Message, ex);
            }
            return false;
        }

        private bool IsCriterionTitle(string[] criterionStrArray, string[] strArray)
        {
            // SequenceEqual compares the strings ordinally and with case, in order, and also
            // requires equal counts, so a title with surrounding spaces or in a different position
            // fails.
            if (criterionStrArray.SequenceEqual(strArray))
                return true;
            return false;
        }

        /// <summary>
        /// 统计文件中的推广计划、推广组和关键词的数目
        /// </summary>
        public override void GetDataLevelCountToFile()
        {
            // oprInfo and the four lists are created again on each call, so the counts and rows
            // always describe the most recent read, and an earlier import's leftovers are
            // discarded.
            try
            {
                bool isTitle = true;
                string tempStr = null;
                oprInfo = new FileOperateInfo();
                planDataList = new List<PlanInfo>();
                unitDataList = new List<UnitInfo>();
                kwDataList = new List<KeyWordInfo>();
                creativeDataList = new List<CreativeInfo>();
                // This table of whole-day schedule keys is passed to TransPlanData for each plan
                // row.
                Dictionary<string, int> allScheduleDic = GetAllSchedule();

                using (StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
                {
                    while ((tempStr = sr.ReadLine()) != null)
                    {
                        // The first line is skipped without being checked; ChkFileTitle is where
                        // the header is validated.
                        if (isTitle)
                        {
                            isTitle = false;
                            continue;
                        }

                        // Blank lines are skipped and are not counted as format errors in AllErrC.
                        if (string.IsNullOrEmpty(tempStr)) continue;
                        // Split keeps commas that sit inside double-quoted fields, so a quoted
                        // description such as "a,b" stays one cell.
                        string[] strArray = Split(tempStr).ToArray();
                        // Short rows get null entries appended up to index 64, and IsNullOrEmpty
                        // treats those entries as empty in the tests below.
                        if (strArray.Length < colNum + 1)
                        {
                            strArray = AddDataLength(strArray);
                        }

                        // A plan row has only the plan name filled among the six key columns
                        // checked: unit, keyword and creative title are empty, and so are the
                        // cells at positions 45 and 48.
                        if (!string.IsNullOrEmpty(strArray[nPName]) && string.IsNullOrEmpty(strArray[nUName]) && string.IsNullOrEmpty(strArray[nKName])
                            && string.IsNullOrEmpty(strArray[nIName]) && string.IsNullOrEmpty(strArray[nSName]) && string.IsNullOrEmpty(strArray[nMName]))
                        {
                            PlanInfo op = TransPlanData(strArray, allScheduleDic);
                            planDataList.Add(op);
                            continue;
                        }
                        // A unit row has plan and unit names filled, and keyword, creative title
                        // and positions 45 and 48 empty.
                        if (!string.IsNullOrEmpty(strArray[nPName]) && !string.IsNullOrEmpty(strArray[nUName]) && string.IsNullOrEmpty(strArray[nKName])
                            && string.IsNullOrEmpty(strArray[nIName]) && string.IsNullOrEmpty(strArray[nSName]) && string.IsNullOrEmpty(strArray[nMName]))
                        {
                            UnitInfo ui = TransUnitData(strArray);
                            unitDataList.Add(ui);
                            continue;
                        }
                        // A keyword row has plan, unit and keyword filled, while creative title
                        // and positions 45 and 48 are empty.
                        if (!string.IsNullOrEmpty(strArray[nPName]) && !string.IsNullOrEmpty(strArray[nUName]) && !string.IsNullOrEmpty(strArray[nKName])
                            && string.IsNullOrEmpty(strArray[nIName]) && string.IsNullOrEmpty(strArray[nSName]) && string.IsNullOrEmpty(strArray[nMName]))
                        {
                            KeyWordInfo kwi = TransKeywordData(strArray);
                            kwDataList.Add(kwi);
                            continue;
                        }
                        // A creative row has plan, unit and creative title filled and the keyword
                        // cell empty. A row with both a keyword and a creative title matches none
                        // of the four patterns.
                        if (!string.IsNullOrEmpty(strArray[nPName]) && !string.IsNullOrEmpty(strArray[nUName]) && string.IsNullOrEmpty(strArray[nKName])
                            && !string.IsNullOrEmpty(strArray[nIName]) && string.IsNullOrEmpty(strArray[nSName]) && string.IsNullOrEmpty(strArray[nMName]))
                        {
                            CreativeInfo ci = TransCreativeData(strArray);
                            creativeDataList.Add(ci);
                            continue;
                        }
                        // Any row that fits none of the four patterns, for example one that fills
                        // position 45 or lacks a plan name, is counted as a format error and is
                        // not imported.
                        oprInfo.AllErrC += 1;
                    }
                }

                // The totals are set only after the whole file has been read. If an exception
                // stops the read, they are not assigned here, and the lists keep the rows
                // converted before the failure.
                oprInfo.AllPC = planDataList.Count;
                oprInfo.AllUC = unitDataList.Count;
                oprInfo.AllKC = kwDataList.Count;
                oprInfo.AllIC = creativeDataList.Count;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Reads cells 0 to 11 in header order; cell 10 is not read.
        /// </summary>
        private PlanInfo TransPlanData(string[] strArray, Dictionary<string, int> scheduleDic)
        {
            double budget = 0;
            double priceRatio = 1;
            PlanInfo op = new PlanInfo();
            // Names are passed through ClearSingleSymbol before they are stored, and the unit,
            // keyword and creative converters do the same, so parents and children are matched on
            // the cleaned names.
            op.Name = ClearSingleSymbol(strArray[0]);
            op.Status = strArray[1];
            if (string.IsNullOrEmpty(strArray[2]))
            {
                op.Pause = "0";
            }
            else
            {
                // Only an exact match of the pause text gives "1"; any other non-empty value, and
                // an empty cell, gives "0".
                op.Pause = "暂停".Equals(strArray[2]) ? "1" : "0";
            }
            if (string.IsNullOrEmpty(strArray[3]))
            {
                op.Budget = "0";
            }
            else
            {
                // A numeric budget is kept in its original text, so "120.50" stays "120.50", while
                // "abc" or an empty cell becomes "0".
                if (double.TryParse(strArray[3], out budget))
                {
                    op.Budget = strArray[3];
                }
                else
                {
                    op.Budget = "0";
                }
            }
            if (string.IsNullOrEmpty(strArray[4]))
            {
                op.ShowProb = 0;
            }
            else
            {
                // ShowProb is 1 only for an exact match of that text; every other value, including
                // empty, gives 0.
                op.ShowProb = "优选".Equals(strArray[4]) ? 1 : 0;
            }
            // GetSchedule returns null when any hour in the cell is not an integer, and then
            // Schedule is null.
            op.Schedule = GetSchedule(strArray[5]);
            // GetRegion turns region names into codes joined with '|'; names it cannot match are
            // dropped.
            op.RegionTarget = GetRegion(strArray[6]);
            op.NegativeWords = strArray[7];
            op.ExactNegativeWords = strArray[8];
            op.ExcludeIp = strArray[9];
            // The ratio is stored as a percentage: "1.5" becomes 150, and an empty or unparsable
            // cell becomes 100.
            if (string.IsNullOrEmpty(strArray[11]))
            {
                op.PriceRatio = 100;
            }
            else
            {
                if (double.TryParse(strArray[11], out priceRatio))
                {
                    op.PriceRatio = priceRatio * 100;
                }
                else
                {
                    op.PriceRatio = 100;
                }
            }
            return op;
        }
        /// <summary>
        /// Unit fields come from cells 12 to 19. The parent plan's name in cell 0 is kept so that
        /// ImportUnitData can resolve the plan's id.
        /// </summary>
        private UnitInfo TransUnitData(string[] strArray)
        {
            UnitInfo ui = new UnitInfo();
            ui.PlanName = ClearSingleSymbol(strArray[0]);
            ui.Name = ClearSingleSymbol(strArray[12]);
            ui.Status = strArray[13];
            if (string.IsNullOrEmpty(strArray[14]))
            {
                ui.Pause = "0";
            }
            else
            {
                ui.Pause = "暂停".Equals(strArray[14]) ? "1" : "0";
            }
            if (string.IsNullOrEmpty(strArray[15]))
            {
                // An empty bid becomes "0.3". A non-empty bid is kept as text without checking,
                // and ImportUnitData later parses it, turning invalid text into 0.
                ui.MaxPrice = "0.3";
            }
            else
            {
                ui.MaxPrice = strArray[15];
            }
            ui.NegativeWords = strArray[16];
            ui.ExactNegativeWords = strArray[17];
            ui.MatchPriceStatus = strArray[18];
            // Unlike the plan ratio, the unit ratio stays as text and is not scaled: empty becomes
            // "1", and "1.5" stays "1.5".
            ui.PriceRatio = string.IsNullOrEmpty(strArray[19]) ? "1" : strArray[19];
            return ui;
        }
        /// <summary>
        /// Reads the plan name, the unit name and cells 30 to 38 of a creative row; the plan and
        /// unit names let ImportCreativeData find both parents.
        /// </summary>
        private CreativeInfo TransCreativeData(string[] strArray)
        {
            CreativeInfo ci = new CreativeInfo();
            ci.PlanName = ClearSingleSymbol(strArray[0]);
            ci.UnitName = ClearSingleSymbol(strArray[12]);
            ci.Name = ClearSingleSymbol(strArray[30]);
            ci.Description1 = ClearSingleSymbol(strArray[31]);
            ci.Description2 = ClearSingleSymbol(strArray[32]);
            ci.DestinationUrl = strArray[33];
            ci.DisplayUrl = strArray[34];
            ci.MobileDestinationUrl = strArray[35];
            ci.MobileDisplayUrl = strArray[36];
            ci.Status = strArray[37];
            if (string.IsNullOrEmpty(strArray[38]))
            {
                ci.Pause = "0";
            }
            else
            {
                ci.Pause = "暂停".Equals(strArray[38]) ? "1" : "0";
            }
            return ci;
        }
        /// <summary>
        /// The price cell has all leading '&lt;' and trailing '&gt;' characters trimmed, so
        /// "&lt;1.20&gt;" becomes "1.20". Pause ends as "0" or "1" through GetPause, and the match
        /// type is converted by GetEngMatchType.
        /// </summary>
        private KeyWordInfo TransKeywordData(string[] strArray)
        {
            KeyWordInfo kwi = new KeyWordInfo();
            kwi.PlanName = ClearSingleSymbol(strArray[0]);
            kwi.UnitName = ClearSingleSymbol(strArray[12]);
            kwi.Name = ClearSingleSymbol(strArray[20]);

            kwi.Price = strArray[24].TrimStart('<').TrimEnd('>');
            kwi.Pause = strArray[23];
            kwi.MatchType = GetEngMatchType(strArray[27]);
            kwi.Status = strArray[21];
            kwi.RealURL = strArray[28];
            kwi.MobileDestinationUrl = strArray[29];
            kwi.Pause = GetPause(strArray[23]).ToString();
            return kwi;
        }
        /// <summary>
        /// 导入账户数据中的推广计划。
        /// </summary>
        public override void ImportPlanData()
        {
            // Works on a copy of the plan view's table. Each plan either updates the row with the
            // same name, or is added to ignorePDic when isIgnore is set, or gets a new row and a
            // new id. Each plan is also sent to the BaseAgdata controller at once, one entity per
            // call.
            try
            {
                double budget = 0;
                // ignorePDic is created again here, and ImportUnitData reads it to skip units
                // whose plan was ignored, so this method must run before the unit import.
                ignorePDic = new Dictionary<string, PlanInfo>();
                List<string> ids = new List<string>();
                DataRow[] existRow = null;
                // GetDt returns a copy with CaseSensitive set, so the name filters below treat
                // names that differ only in case as different plans.
                DataTable dt = GetDt(planDataView);

                if (planDataList != null)
                {
                    BaseAgdata dataCtroller = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);

                    foreach (PlanInfo op in planDataList)
                    {
                        // A cancel stops the loop but still runs the summary, the clearing of the
                        // list and the final progress step below.
                        if (isUserCancel) break;

                        SetProgress(1);

                        // The name is placed inside a quoted filter literal, and EscapeFilterValue
                        // doubles its single quotes: O'Neil becomes O''Neil.
                        existRow = dt.Select(string.Format("des1='{0}'", EscapeFilterValue(op.Name)));
                        if (existRow != null && existRow.Length > 0)
                        {
                            // The plan name is the dictionary key, so when the file holds the same
                            // plan name twice in this mode, Add throws on the second one; the
                            // catch logs it and the remaining plans are not processed.
                            if (isIgnore)
                            {
                                ignorePDic.Add(op.Name, op);
                                continue;
                            }
                            else
                            {
                                // TryParse sets budget to 0 when it fails, so an unparsable budget
                                // is written as 0 and not as the previous row's value.
                                double.TryParse(op.Budget, out budget);
                                existRow[0]["budget"] = budget;
                                existRow[0]["pause"] = GetPause(op.Pause);
                                existRow[0]["showProb"] = op.ShowProb;
                                existRow[0]["schedule"] = op.Schedule;
                                existRow[0]["regionTarget"] = op.RegionTarget;
                                existRow[0]["negativeWords"] = op.NegativeWords;
                                existRow[0]["exactNegativeWords"] = op.ExactNegativeWords;
                                existRow[0]["priceRatio"] = op.PriceRatio;
                                existRow[0]["excludeIp"] = op.ExcludeIp;

                                // The code sets RowState to 2 on rows it updates and to 1 on rows
                                // it adds.
                                existRow[0]["RowState"] = 2;

                                // The existing plan keeps its stored id from src1, and that id is
                                // what the controller call below uses.
                                op.ID = existRow[0]["src1"].ToString();

                                AGBaseEntity.PlanInfo tmppd = new AGBaseEntity.PlanInfo();
                                long tmpid = 0;
                                long.TryParse(op.ID, out tmpid);
                                tmppd.Src1 = tmpid;
                                double tmpb = 0;
                                double.TryParse(op.Budget, out tmpb);
                                tmppd.Budget = tmpb;
                                tmppd.RegionTarget = op.RegionTarget;
                                tmppd.Des1 = op.Name;
                                tmppd.Pause = GetPause(op.Pause);
                                tmppd.ShowProb = op.ShowProb;
                                tmppd.Schedule = op.Schedule;
                                tmppd.NegativeWords = op.NegativeWords;
                                tmppd.ExactNegativeWords = op.ExactNegativeWords;
                                tmppd.ExcludeIp = op.ExcludeIp;
                                tmppd.PriceRatio = op.PriceRatio;

                                // An id above zero goes through DeletePlanM followed by AddPlanM.
                                // An id of zero or below, such as one given out from CurLowestID,
                                // or one that failed to parse, goes through UpdatePlanA.
                                if (tmppd.Src1 > 0)
                                {
                                    dataCtroller.DeletePlanM(BaseGlobalData.GetInstance().AccountList[0].Accid, new List<AGBaseEntity.PlanInfo>() { tmppd });
                                    dataCtroller.AddPlanM(BaseGlobalData.GetInstance().AccountList[0].Accid, new List<AGBaseEntity.PlanInfo>() { tmppd });
                                }
                                else
                                {
                                    dataCtroller.UpdatePlanA(BaseGlobalData.GetInstance().AccountList[0].Accid, new List<AGBaseEntity.PlanInfo>() { tmppd });
                                }
                            }
                        }
                        else
                        {
                            DataRow newRow = dt.NewRow();

                            // CurLowestID is shared by the plan, unit, keyword and creative
                            // imports. It is lowered before each use, so every new entity gets a
                            // value one below the previous new entity's value.
                            BaseGlobalData.GetInstance().CurLowestID--;
                            newRow["src1"] = op.ID = BaseGlobalData.GetInstance().CurLowestID.ToString();
                            newRow["des1"] = op.Name;
                            double.TryParse(op.Budget, out budget);
                            newRow["budget"] = budget;
                            newRow["pause"] = GetPause(op.Pause);
                            newRow["showProb"] = op.ShowProb;
                            newRow["schedule"] = op.Schedule;
                            newRow["regionTarget"] = op.RegionTarget;
                            newRow["negativeWords"] = op.NegativeWords;
                            newRow["exactNegativeWords"] = op.ExactNegativeWords;
                            newRow["priceRatio"] = op.PriceRatio;
                            newRow["excludeIp"] = op.ExcludeIp;
                            newRow["RowState"] = 1;

                            dt.Rows.Add(newRow);

                            // Units look here before they search the table. This row exists only
                            // in the local copy dt, while GetPlanId searches a fresh copy of the
                            // view's table, so without this entry a unit could not find a plan
                            // created in this import.
                            if (!allDataNameAndIdDic.ContainsKey(op.Name))
                            {
                                allDataNameAndIdDic.Add(op.Name, op.ID);
                            }

                            AGBaseEntity.PlanInfo tmppd = new AGBaseEntity.PlanInfo();
                            long tmpid = 0;
                            long.TryParse(op.ID, out tmpid);
                            tmppd.Src1 = tmpid;
                            tmppd.Des1 = op.Name;
                            double tmpb = 0;
                            double.TryParse(op.Budget, out tmpb);
                            tmppd.Budget = tmpb;
                            tmppd.RegionTarget = op.RegionTarget;
                            tmppd.Des1 = op.Name;
                            tmppd.Pause = GetPause(op.Pause);
                            tmppd.ShowProb = op.ShowProb;
                            tmppd.Schedule = op.Schedule;
                            tmppd.NegativeWords = op.NegativeWords;
                            tmppd.ExactNegativeWords = op.ExactNegativeWords;
                            tmppd.ExcludeIp = op.ExcludeIp;
                            tmppd.PriceRatio = op.PriceRatio;
                            // New plans get a date range from today's date to the same day ten
                            // years later, and the search-intention flag is set to 1.
                            tmppd.BeginTime = DateTime.Now.Date;
                            tmppd.EndTime = DateTime.Now.AddYears(10).Date;
                            tmppd.SearchIntetion = 1;//匹配搜索意图
                            dataCtroller.AddPlanA(BaseGlobalData.GetInstance().AccountList[0].Accid, new List<AGBaseEntity.PlanInfo>() { tmppd });
                        }
                    }
                    // The ignore count and the report are written even when the loop was
                    // cancelled, and the list is cleared so that a second call imports nothing.
                    oprInfo.IgnorePC = ignorePDic.Keys.Count;
                    PWriteErrInfoToTxt();
                    planDataList.Clear();
                    SetProgress(2);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 导入账户数据中的推广组到内存。
        /// </summary>
        public override void ImportUnitData()
        {
            // Like the plan import, but units are matched on the parent id together with the unit
            // name. A unit is ignored when its plan was ignored, when no plan id can be found, or
            // when it already exists and isIgnore is set.
            try
            {
                double maxPrice = 0;
                string allName = null;
                ignoreUDic = new Dictionary<string, UnitInfo>();
                List<string> ids = new List<string>();
                DataRow[] existRow = null;
                DataTable dt = GetDt(groupDataView);

                if (unitDataList != null)
                {
                    BaseAgdata dataCtroller = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);

                    foreach (UnitInfo ui in unitDataList)
                    {
                        if (isUserCancel) break;
                        SetProgress(1);

                        // ignoreUDic keys join the plan and unit names with nothing between them.
                        // The keyword and creative imports build the same key to skip children of
                        // ignored units, and of ignored plans, because those plans' units are also
                        // added here.
                        if (ignorePDic.ContainsKey(ui.PlanName))
                        {
                            ignoreUDic.Add(ui.PlanName + ui.Name, ui);
                            continue;
                        }

                        // Sets ui.PID from allDataNameAndIdDic when the plan was created in this
                        // import, and otherwise from the plan view's table; it stays null when
                        // neither has the plan.
                        GetUnitParentId(ui);

                        if (string.IsNullOrEmpty(ui.PID))
                        {
                            ignoreUDic.Add(ui.PlanName + ui.Name, ui);
                            continue;
                        }

                        // PID is placed into the filter without quotes, so it must be numeric
                        // text, such as the src1 value or a CurLowestID value.
                        existRow = dt.Select(string.Format("src1={0} AND des2='{1}'", ui.PID, EscapeFilterValue(ui.Name)));
                        if (existRow != null && existRow.Length > 0)
                        {
                            if (isIgnore)
                            {
                                ignoreUDic.Add(ui.PlanName + ui.Name, ui);
                                continue;
                            }
                            else
                            {
                                // TryParse sets maxPrice to 0 on failure, so invalid bid text from
                                // the file is stored as 0.
                                double.TryParse(ui.MaxPrice, out maxPrice);
                                existRow[0]["maxPrice"] = maxPrice;

                                if (string.IsNullOrEmpty(ui.Pause))
                                    existRow[0]["pause"] = 0;
                                else
                                    existRow[0]["pause"] = GetPause(ui.Pause);
                                existRow[0]["negativeWords"] = ui.NegativeWords;
                                existRow[0]["exactNegativeWords"] = ui.ExactNegativeWords;
                                existRow[0]["RowState"] = 2;

                                // src2 holds the unit's own id, and both controller calls below
                                // use it.
                                ui.ID = existRow[0]["src2"].ToString();

                                AGBaseEntity.UnitInfo tmpUnitinfo = new AGBaseEntity.UnitInfo();
                                long tmpid = 0;
                                long.TryParse(ui.PID, out tmpid);
                                tmpUnitinfo.Src1 = tmpid;
                                long.TryParse(ui.ID, out tmpid);
                                tmpUnitinfo.Src2 = tmpid;
                                tmpUnitinfo.Des2 = ui.Name;
                                double tmpb = 0;
                                double.TryParse(ui.MaxPrice, out tmpb);
                                tmpUnitinfo.MaxPrice = tmpb;
                                tmpUnitinfo.Pause = GetPause(ui.Pause);
                                tmpUnitinfo.NegativeWords = ui.NegativeWords;
                                tmpUnitinfo.ExactNegativeWords = ui.ExactNegativeWords;


                                // As with plans, an id above zero is deleted and then added again,
                                // while an id of zero or below goes through UpdateUnitA.
                                if (tmpUnitinfo.Src2 > 0)
                                {
                                    dataCtroller.DeleteUnitM(BaseGlobalData.GetInstance().AccountList[0].Accid, new List<AGBaseEntity.UnitInfo>() { tmpUnitinfo });
                                    dataCtroller.AddUnitM(BaseGlobalData.GetInstance().AccountList[0].Accid, new List<AGBaseEntity.UnitInfo>() { tmpUnitinfo });
                                }
                                else
                                {
                                    dataCtroller.UpdateUnitA(BaseGlobalData.GetInstance().AccountList[0].Accid, new List<AGBaseEntity.UnitInfo>() { tmpUnitinfo });
                                }
                            }
                        }
                        else
                        {
                            DataRow newRow = dt.NewRow();

                            BaseGlobalData.GetInstance().CurLowestID--;
                            newRow["src1"] = ui.PID;
                            newRow["src2"] = ui.ID = BaseGlobalData.GetInstance().CurLowestID.ToString();
                            newRow["des2"] = ui.Name;
                            double.TryParse(ui.MaxPrice, out maxPrice);
                            newRow["maxPrice"] = maxPrice;
                            newRow["negativeWords"] = ui.NegativeWords;
                            newRow["exactNegativeWords"] = ui.ExactNegativeWords;
                            if (string.IsNullOrEmpty(ui.Pause))
                                newRow["pause"] = 0;
                            else
                                newRow["pause"] = GetPause(ui.Pause);

                            newRow["RowState"] = 1;

                            dt.Rows.Add(newRow);

                            // New units are registered under "plan_unit", with an underscore
                            // between the names, which is the key that GetKwParentId and
                            // GetCreativeParentId look up. The ignore key above has no separator.
                            allName = string.Format("{0}_{1}", ui.PlanName, ui.Name);
                            if (!allDataNameAndIdDic.ContainsKey(allName))
                            {
                                allDataNameAndIdDic.Add(allName, ui.ID);
                            }

                            AGBaseEntity.UnitInfo tmpUnitinfo = new AGBaseEntity.UnitInfo();
                            long tmpid = 0;
                            long.TryParse(ui.PID, out tmpid);
                            tmpUnitinfo.Src1 = tmpid;
                            long.TryParse(ui.ID, out tmpid);
                            tmpUnitinfo.Src2 = tmpid;
                            tmpUnitinfo.Des2 = ui.Name;
                            double tmpb = 0;
                            double.TryParse(ui.MaxPrice, out tmpb);
                            tmpUnitinfo.MaxPrice = tmpb;
                            tmpUnitinfo.Pause = GetPause(ui.Pause);
                            tmpUnitinfo.NegativeWords = ui.NegativeWords;
                            tmpUnitinfo.ExactNegativeWords = ui.ExactNegativeWords;
                            dataCtroller.AddUnitA(BaseGlobalData.GetInstance().AccountList[0].Accid, new List<AGBaseEntity.UnitInfo>() { tmpUnitinfo });
                        }
                    }
                    // Appends the ignored units to the ResultInfo text that the plan step started.
                    oprInfo.IgnoreUC = ignoreUDic.Keys.Count;
                    UWriteErrInfoToTxt();
                    unitDataList.Clear();
                    SetProgress(2);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 导入账户数据中的关键词。
        /// </summary>
        public override void ImportKeywordData()
        {

            // Resolves plan and unit ids for each keyword, updates or adds rows in a copy of the
            // keyword table, and collects the entities in three lists. Each list is flushed to the
            // controller once it passes 20000 entries, and the rest are flushed after the loop.
            try
            {
                double maxPrice = 0;
                ignoreKList = new List<KeyWordInfo>();
                List<string> ids = new List<string>();
                DataRow[] existRow = null;
                DataTable dt = GetDt(keywordDataView);

                if (kwDataList != null)
                {
                    // upList holds keywords new to the table (AddKeywordA). addList holds existing
                    // keywords with an id of zero or above (DeleteKeywordM, then AddKeywordM).
                    // modList holds existing keywords with a negative id (UpdateKeywordA).
                    List<AGBaseEntity.KeywordInfo> upList = new List<AGBaseEntity.KeywordInfo>();
                    List<AGBaseEntity.KeywordInfo> modList = new List<AGBaseEntity.KeywordInfo>();
                    List<AGBaseEntity.KeywordInfo> addList = new List<AGBaseEntity.KeywordInfo>();
                    BaseAgdata dataCtroller = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);

                    AGBaseEntity.KeywordInfo newKeyword = null;
                    long id = 0;

                    foreach (KeyWordInfo kw in kwDataList)
                    {
                        if (isUserCancel) break;

                        SetProgress(1);

                        // ignoreUDic must come from ImportUnitData, so the unit import has to run
                        // first.
                        if (ignoreUDic.ContainsKey(kw.PlanName + kw.UnitName))
                        {
                            ignoreKList.Add(kw);
                            continue;
                        }

                        // Fills kw.PID and kw.UID; if either one is missing, the keyword cannot be
                        // placed and is ignored below.
                        GetKwParentId(kw);

                        if (string.IsNullOrEmpty(kw.PID) || string.IsNullOrEmpty(kw.UID))
                        {
                            ignoreKList.Add(kw);
                            continue;
                        }

                        // A keyword is the same only when plan id, unit id and name all match;
                        // name comparison is case-sensitive because of GetDt.
                        existRow = dt.Select(string.Format("src1={0} AND src2={1} AND des3='{2}'", kw.PID, kw.UID, EscapeFilterValue(kw.Name)));
                        if (existRow != null && existRow.Length > 0)
                        {
                            if (isIgnore)
                            {
                                ignoreKList.Add(kw);
                                continue;
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(kw.Pause))
                                    existRow[0]["pause"] = 0;
                                else
                                    existRow[0]["pause"] = GetPause(kw.Pause);
                                // maxPrice is reused by the entity built below, so the row and the
                                // entity get the same parsed price, and 0 when parsing fails.
                                double.TryParse(kw.Price, out maxPrice);
                                existRow[0]["price"] = maxPrice;
                                existRow[0]["matchType"] = kw.MatchType;
                                existRow[0]["mobileDestinationUrl"] = kw.MobileDestinationUrl;
                                existRow[0]["trackingUrl"] = kw.RealURL;
                                existRow[0]["RowState"] = 2;

                                // src3 holds the keyword's own id, which decides below which list
                                // the entity goes to.
                                kw.ID = existRow[0]["src3"].ToString();

                                newKeyword = new AGBaseEntity.KeywordInfo();
                                id = 0;
                                long.TryParse(kw.PID, out id);
                                newKeyword.Src1 = id;
                                long.TryParse(kw.UID, out id);
                                newKeyword.Src2 = id;
                                long.TryParse(kw.ID, out id);
                                newKeyword.Src3 = id;
                                newKeyword.Des3 = kw.Name;
                                newKeyword.MatchType = kw.MatchType;
                                newKeyword.Pause = GetPause(kw.Pause);
                                newKeyword.Price = maxPrice;
                                newKeyword.TrackingUrl = kw.RealURL;
                                newKeyword.MobileDestinationUrl = kw.MobileDestinationUrl;


                                // Here an id of exactly 0 goes to addList, while in the creative
                                // import an id of 0 goes to modList.
                                if (newKeyword.Src3 < 0)
                                {
                                    modList.Add(newKeyword);
                                }
                                else
                                {
                                    addList.Add(newKeyword);
                                }
                            }
                        }
                        else
                        {
                            DataRow newRow = dt.NewRow();

                            // New keywords are not added to allDataNameAndIdDic, because nothing
                            // looks them up by name later.
                            BaseGlobalData.GetInstance().CurLowestID--;
                            newRow["src1"] = kw.PID;
                            newRow["src2"] = kw.UID;
                            newRow["src3"] = kw.ID = BaseGlobalData.GetInstance().CurLowestID.ToString();
                            newRow["des3"] = kw.Name;
                            double.TryParse(kw.Price, out maxPrice);
                            newRow["price"] = maxPrice;
                            newRow["matchType"] = kw.MatchType;
                            newRow["mobileDestinationUrl"] = kw.MobileDestinationUrl;
                            newRow["trackingUrl"] = kw.RealURL;
                            newRow["RowState"] = 1;

                            dt.Rows.Add(newRow);

                            newKeyword = new AGBaseEntity.KeywordInfo();
                            id = 0;
                            long.TryParse(kw.PID, out id);
                            newKeyword.Src1 = id;
                            long.TryParse(kw.UID, out id);
                            newKeyword.Src2 = id;
                            long.TryParse(kw.ID, out id);
                            newKeyword.Src3 = id;
                            newKeyword.Des3 = kw.Name;
                            newKeyword.MatchType = kw.MatchType;
                            newKeyword.Pause = GetPause(kw.Pause);
                            newKeyword.Price = maxPrice;
                            newKeyword.TrackingUrl = kw.RealURL;
                            newKeyword.MobileDestinationUrl = kw.MobileDestinationUrl;
                            upList.Add(newKeyword);
                        }

                        // A list is flushed when it reaches 20001 entries. A cancel noticed right
                        // after a flush returns at once, which skips the ignore count, the report
                        // and the clearing of kwDataList.
                        if (upList.Count > 20000)
                        {
                            dataCtroller.AddKeywordA(BaseGlobalData.GetInstance().AccountList[0].Accid, upList);
                            upList.Clear();
                            if (isUserCancel) return;
                        }

                        if (addList.Count > 20000)
                        {
                            dataCtroller.DeleteKeywordM(BaseGlobalData.GetInstance().AccountList[0].Accid, addList);
                            dataCtroller.AddKeywordM(BaseGlobalData.GetInstance().AccountList[0].Accid, addList);
                            addList.Clear();
                            if (isUserCancel) return;
                        }
                        if (modList.Count > 20000)
                        {
                            dataCtroller.UpdateKeywordA(BaseGlobalData.GetInstance().AccountList[0].Accid, modList);
                            modList.Clear();
                            if (isUserCancel) return;
                        }
                    }

                    // The remainders are flushed in the same order as the batches: new keywords,
                    // then delete-and-add, then updates. A cancel between them returns before the
                    // summary.
                    if (upList.Count > 0)
                    {
                        dataCtroller.AddKeywordA(BaseGlobalData.GetInstance().AccountList[0].Accid, upList);
                        upList.Clear();
                        if (isUserCancel) return;
                    }

                    if (addList.Count > 0)
                    {
                        dataCtroller.DeleteKeywordM(BaseGlobalData.GetInstance().AccountList[0].Accid, addList);
                        dataCtroller.AddKeywordM(BaseGlobalData.GetInstance().AccountList[0].Accid, addList);
                        addList.Clear();

                        if (isUserCancel) return;
                    }
                    if (modList.Count > 0)
                    {
                        dataCtroller.UpdateKeywordA(BaseGlobalData.GetInstance().AccountList[0].Accid, modList);
                        modList.Clear();
                        if (isUserCancel) return;
                    }
                    // This runs only when no cancel return happened above, and it appends the
                    // ignored keywords to ResultInfo.
                    oprInfo.IgnoreKC = ignoreKList.Count;
                    KWriteErrInfoToTxt();
                    kwDataList.Clear();
                    SetProgress(2);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 导入账户数据中的创意
        /// </summary>
        public override void ImportCreativeData()
        {
            // Mirrors the keyword import for creatives, with the same batching at more than 20000
            // entries and the same early return on cancel. The main differences are the fields
            // written and how an id of zero is routed.
            try
            {
                ignoreCList = new List<CreativeInfo>();
                List<string> ids = new List<string>();
                DataRow[] existRow = null;
                DataTable dt = GetDt(ideaDataView);

                if (creativeDataList != null)
                {
                    List<AGBaseEntity.IdeaInfo> upList = new List<AGBaseEntity.IdeaInfo>();
                    List<AGBaseEntity.IdeaInfo> modList = new List<AGBaseEntity.IdeaInfo>();
                    List<AGBaseEntity.IdeaInfo> addList = new List<AGBaseEntity.IdeaInfo>();
                    BaseAgdata dataCtroller = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);

                    AGBaseEntity.IdeaInfo newKeyword = null;
                    long id = 0;


                    foreach (CreativeInfo ci in creativeDataList)
                    {
                        if (isUserCancel) break;

                        SetProgress(1);

                        // Creatives are checked only against ignoreUDic. Units under ignored plans
                        // are put in that dictionary as well, so their creatives are skipped here
                        // too.
                        if (ignoreUDic.ContainsKey(ci.PlanName + ci.UnitName))
                        {
                            ignoreCList.Add(ci);
                            continue;
                        }

                        GetCreativeParentId(ci);

                        if (string.IsNullOrEmpty(ci.PID) || string.IsNullOrEmpty(ci.UID))
                        {
                            ignoreCList.Add(ci);
                            continue;
                        }

                        // The creative title is matched in the des3 column, together with both
                        // parent ids.
                        existRow = dt.Select(string.Format("src1={0} AND src2={1} AND des3='{2}' ", ci.PID, ci.UID, EscapeFilterValue(ci.Name)));
                        if (existRow != null && existRow.Length > 0)
                        {
                            if (isIgnore)
                            {
                                ignoreCList.Add(ci);
                                continue;
                            }
                            else
                            {
                                // An empty pause value writes 0; otherwise GetPause maps the text
                                // to 0 or 1.
                                if (string.IsNullOrEmpty(ci.Pause))
                                    existRow[0]["pause"] = 0;
                                else
                                    existRow[0]["pause"] = GetPause(ci.Pause);
                                existRow[0]["des4"] = ci.Description1;//描述1
                                existRow[0]["des5"] = ci.Description2;//描述2
                                existRow[0]["url"] = ci.DestinationUrl;//网址
                                existRow[0]["displayUrl"] = ci.DisplayUrl;//地址
                                existRow[0]["mobileDestinationUrl"] = ci.MobileDestinationUrl;
                                existRow[0]["mobileDisplayUrl"] = ci.MobileDisplayUrl;
                                existRow[0]["RowState"] = 2;

                                // src3 gives the creative's stored id, which decides below whether
                                // it is deleted and added again or updated.
                                ci.ID = existRow[0]["src3"].ToString();

                                newKeyword = new AGBaseEntity.IdeaInfo();
                                id = 0;
                                long.TryParse(ci.PID, out id);
                                newKeyword.Src1 = id;
                                long.TryParse(ci.UID, out id);
                                newKeyword.Src2 = id;
                                long.TryParse(ci.ID, out id);
                                newKeyword.Src3 = id;
                                newKeyword.Des3 = ci.Name;
                                newKeyword.Des4 = ci.Description1;//描述1
                                newKeyword.Des5 = ci.Description2;//描述2
                                newKeyword.Pause = GetPause(ci.Pause);
                                newKeyword.Url = ci.DestinationUrl;
                                newKeyword.DisplayUrl = ci.DisplayUrl;
                                newKeyword.MobileDisplayUrl = ci.MobileDisplayUrl;
                                newKeyword.MobileDestinationUrl = ci.MobileDestinationUrl;

                                // An id above zero goes to addList (DeleteIdeaM, then AddIdeaM).
                                // An id of zero or below goes to modList (UpdateIdeaA).
                                if (newKeyword.Src3 > 0)
                                {
                                    addList.Add(newKeyword);
                                }
                                else
                                {
                                    modList.Add(newKeyword);
                                }
                            }
                        }
                        else
                        {
                            DataRow newRow = dt.NewRow();

                            BaseGlobalData.GetInstance().CurLowestID--;
                            newRow["src1"] = ci.PID;
                            newRow["src2"] = ci.UID;
                            newRow["src3"] = ci.ID = BaseGlobalData.GetInstance().CurLowestID.ToString();
                            newRow["des3"] = ci.Name;
                            newRow["des4"] = ci.Description1;
                            newRow["des5"] = ci.Description2;
                            newRow["url"] = ci.DestinationUrl;
                            newRow["displayUrl"] = ci.DisplayUrl;
                            newRow["mobileDestinationUrl"] = ci.MobileDestinationUrl;
                            newRow["mobileDisplayUrl"] = ci.MobileDisplayUrl;
                            // GetPause already returns 0 for an empty value, so new rows need no
                            // separate empty check.
                            newRow["pause"] = GetPause(ci.Pause);
                            newRow["RowState"] = 1;

                            dt.Rows.Add(newRow);

                            newKeyword = new AGBaseEntity.IdeaInfo();
                            id = 0;
                            long.TryParse(ci.PID, out id);
                            newKeyword.Src1 = id;
                            long.TryParse(ci.UID, out id);
                            newKeyword.Src2 = id;
                            long.TryParse(ci.ID, out id);
                            newKeyword.Src3 = id;
                            newKeyword.Des3 = ci.Name;
                            newKeyword.Des4 = ci.Description1;
                            newKeyword.Des5 = ci.Description2;
                            newKeyword.DisplayUrl = ci.DisplayUrl;
                            newKeyword.Url = ci.DestinationUrl;
                            newKeyword.MobileDisplayUrl = ci.MobileDisplayUrl;
                            newKeyword.MobileDestinationUrl = ci.MobileDestinationUrl;
                            newKeyword.Pause = GetPause(ci.Pause);

                            upList.Add(newKeyword);
                        }

                        // The same 20000-entry threshold and cancel rule as the keyword import
                        // apply here.
                        if (upList.Count > 20000)
                        {
                            dataCtroller.AddIdeaA(BaseGlobalData.GetInstance().AccountList[0].Accid, upList);
                            upList.Clear();
                            if (isUserCancel) return;
                        }

                        if (addList.Count > 20000)
                        {
                            dataCtroller.DeleteIdeaM(BaseGlobalData.GetInstance().AccountList[0].Accid, addList);
                            dataCtroller.AddIdeaM(BaseGlobalData.GetInstance().AccountList[0].Accid, addList);
                            addList.Clear();
                            if (isUserCancel) return;
                        }
                        if (modList.Count > 20000)
                        {
                            dataCtroller.UpdateIdeaA(BaseGlobalData.GetInstance().AccountList[0].Accid, modList);
                            modList.Clear();
                            if (isUserCancel) return;
                        }
                    }
                    // Flushes the remaining new, delete-and-add and update lists in that order.
                    if (upList.Count > 0)
                    {
                        dataCtroller.AddIdeaA(BaseGlobalData.GetInstance().AccountList[0].Accid, upList);
                        upList.Clear();
                        if (isUserCancel) return;
                    }

                    if (addList.Count > 0)
                    {
                        dataCtroller.DeleteIdeaM(BaseGlobalData.GetInstance().AccountList[0].Accid, addList);
                        dataCtroller.AddIdeaM(BaseGlobalData.GetInstance().AccountList[0].Accid, addList);
                        addList.Clear();
                        if (isUserCancel) return;
                    }
                    if (modList.Count > 0)
                    {
                        dataCtroller.UpdateIdeaA(BaseGlobalData.GetInstance().AccountList[0].Accid, modList);
                        modList.Clear();
                        if (isUserCancel) return;
                    }
                    // Appends the ignored creatives last, which completes the report that
                    // PWriteErrInfoToTxt started.
                    oprInfo.IgnoreIC = ignoreCList.Count;
                    CWriteErrInfoToTxt();
                    creativeDataList.Clear();
                    SetProgress(2);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Searches a fresh copy of the plan view's table for the name and returns the first
        /// match's src1, or null when there is none. Rows added during this import live only in the
        /// Import methods' own copies, so allDataNameAndIdDic is checked before this is called.
        /// </summary>
        private string GetPlanId(string pName)
        {
            DataTable pdt = GetDt(planDataView);
            DataRow[] rowArray = pdt.Select(string.Format("des1='{0}'", EscapeFilterValue(pName)));
            if (rowArray != null && rowArray.Length > 0)
            {
                return rowArray[0]["src1"].ToString();
            }

            return null;
        }

        /// <summary>
        /// Returns null without querying when the plan id is missing, for example when GetPlanId
        /// found no plan; otherwise it returns the first matching unit's src2.
        /// </summary>
        private string GetUnitId(string pID, string uName)
        {
            if (string.IsNullOrEmpty(pID)) return null;

            DataTable udt = GetDt(groupDataView);
            DataRow[] rowArray = udt.Select(string.Format("src1={0} AND des2='{1}'", pID, EscapeFilterValue(uName)));
            if (rowArray != null && rowArray.Length > 0)
            {
                return rowArray[0]["src2"].ToString();
            }
            return null;
        }

        /// <summary>
        /// Doubling a single quote is how a literal quote is written inside a DataTable filter
        /// string. A null value stays null, and string.Format then writes it as nothing between the
        /// quotes.
        /// </summary>
        private string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// An id from this import, stored under the bare plan name, takes precedence over a lookup
        /// in the view's table.
        /// </summary>
        private void GetUnitParentId(UnitInfo ui)
        {
            if (allDataNameAndIdDic.ContainsKey(ui.PlanName))
            {
                ui.PID = allDataNameAndIdDic[ui.PlanName];
            }
            else
            {
                ui.PID = GetPlanId(ui.PlanName);
            }
        }

        /// <summary>
        /// The plan id is resolved first because GetUnitId needs it. The unit id is then looked up
        /// under "plan_unit", and the table search is used only when that key is absent.
        /// </summary>
        private void GetKwParentId(KeyWordInfo kw)
        {
            if (allDataNameAndIdDic.ContainsKey(kw.PlanName))
            {
                kw.PID = allDataNameAndIdDic[kw.PlanName];
            }
            else
            {
                kw.PID = GetPlanId(kw.PlanName);
            }

            string allTmpName = string.Format("{0}_{1}", kw.PlanName, kw.UnitName);

            if (allDataNameAndIdDic.ContainsKey(allTmpName))
            {
                kw.UID = allDataNameAndIdDic[allTmpName];
            }
            else
            {
                kw.UID = GetUnitId(kw.PID, kw.UnitName);
            }
        }

        /// <summary>
        /// Uses the same two-step lookup as GetKwParentId, first the plan id and then the unit id,
        /// each from allDataNameAndIdDic before the table search.
        /// </summary>
        private void GetCreativeParentId(CreativeInfo cr)
        {
            if (allDataNameAndIdDic.ContainsKey(cr.PlanName))
            {
                cr.PID = allDataNameAndIdDic[cr.PlanName];
            }
            else
            {
                cr.PID = GetPlanId(cr.PlanName);
            }

            string allTmpName = string.Format("{0}_{1}", cr.PlanName, cr.UnitName);

            if (allDataNameAndIdDic.ContainsKey(allTmpName))
            {
                cr.UID = allDataNameAndIdDic[allTmpName];
            }
            else
            {
                cr.UID = GetUnitId(cr.PID, cr.UnitName);
            }
        }

        /// <summary>
        /// Returns a copy, so changes to its rows do not reach the view's table. A null view gives
        /// an empty table with no columns, and any filter or cell naming a column then throws in
        /// the caller, whose catch logs it.
        /// </summary>
        private DataTable GetDt(DataView view)
        {
            if (view == null) return new DataTable();

            DataTable dt = view.Table.Copy();
            dt.CaseSensitive = true;
            return dt;
        }

        /// <summary>
        /// Assigns ResultInfo instead of appending to it, so the report starts over with each plan
        /// import. The unit, keyword and creative writers append to it afterwards.
        /// </summary>
        private void PWriteErrInfoToTxt()
        {
            string strInfo = null;
            // The format-error count comes from GetDataLevelCountToFile and is reported only once,
            // at the top of the report.
            if (oprInfo.AllErrC > 0)
            {
                strInfo = string.Format("错误：\r\n共有{0}条记录格式错误，未导入，请验证后重试！\r\n", oprInfo.AllErrC);
            }

            if (ignorePDic != null && ignorePDic.Keys.Count > 0)
            {
                PlanInfo maxP = null;
                strInfo += "已忽略推广计划：\r\n";

                foreach (string key in ignorePDic.Keys)
                {
                    maxP = ignorePDic[key];
                    strInfo += string.Format("{0}\r\n", maxP.Name);
                }
            }
            oprInfo.ResultInfo = strInfo;
        }

        /// <summary>
        /// Lists each ignored unit with its plan name, one per line. When nothing was ignored,
        /// strInfo stays null, and appending null leaves ResultInfo unchanged.
        /// </summary>
        private void UWriteErrInfoToTxt()
        {
            string strInfo = null;
            if (ignoreUDic != null && ignoreUDic.Keys.Count > 0)
            {
                UnitInfo maxU = null;
                strInfo += "已忽略推广组：\r\n";
                foreach (string key in ignoreUDic.Keys)
                {
                    maxU = ignoreUDic[key];
                    strInfo += string.Format("{0} {1}\r\n", maxU.PlanName, maxU.Name);
                }
            }

            oprInfo.ResultInfo += strInfo;
        }

        /// <summary>
        /// GetCheMatchType turns the stored match type back into the display text used in the
        /// report.
        /// </summary>
        private void KWriteErrInfoToTxt()
        {
            string strInfo = null;

            if (ignoreKList != null && ignoreKList.Count > 0)
            {
                strInfo += "已忽略关键词：\r\n";

                foreach (KeyWordInfo kw in ignoreKList)
                {
                    strInfo += string.Format("{0} {1} {2} {3}\r\n", kw.PlanName, kw.UnitName, kw.Name, GetCheMatchType(kw.MatchType));
                }
            }

            oprInfo.ResultInfo += strInfo;
        }

        /// <summary>
        /// Each line shows the plan, unit, title and both descriptions, separated by spaces.
        /// </summary>
        private void CWriteErrInfoToTxt()
        {
            string strInfo = null;
            if (ignoreCList != null && ignoreCList.Count > 0)
            {
                strInfo += "已忽略创意：\r\n";
                foreach (CreativeInfo kw in ignoreCList)
                {
                    strInfo += string.Format("{0} {1} {2} {3} {4}\r\n", kw.PlanName, kw.UnitName, kw.Name, kw.Description1, kw.Description2);
                }
            }

            oprInfo.ResultInfo += strInfo;
        }

        /// <summary>
        /// Maps the seven whole-day entries, from the first day name to the last, to the numbers 0
        /// to 6 in that order.
        /// </summary>
        private Dictionary<string, int> GetAllSchedule()
        {
            Dictionary<string, int> sDic = new Dictionary<string, int>();
            sDic.Add("星期一;0-24", 0);
            sDic.Add("星期二;0-24", 1);
            sDic.Add("星期三;0-24", 2);
            sDic.Add("星期四;0-24", 3);
            sDic.Add("星期五;0-24", 4);
            sDic.Add("星期六;0-24", 5);
            sDic.Add("星期日;0-24", 6);
            return sDic;
        }

        /// <summary>
        /// 360计划暂停时段格式转换，将原始数据转对应成百度API格式字符串
        /// </summary>
        /// <param name="scheduleStr"></param>
        /// <returns></returns>
        private string GetSchedule(string scheduleStr)
        {
            // Each '|'-separated part starts with a three-character day name followed by
            // ';'-separated from-to hours, for example 星期一;8-12;14-18, which gives the hour list
            // [8,12,14,18]. Output days use the short names at the same index.
            string[] weeks = new string[] { "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };
            string[] weeks1 = new string[] { "周一", "周二", "周三", "周四", "周五", "周六", "周日" };
            Dictionary<string, List<int>> weekDic = new Dictionary<string, List<int>>();
            string[] scheduleArray = scheduleStr.Split('|');
            foreach (string sStr in scheduleArray)
            {
                if (!string.IsNullOrEmpty(sStr))
                {
                    List<int> hourList = new List<int>();
                    // The day name is assumed to be exactly three characters. A part shorter than
                    // three characters makes Substring throw, and the exception ends the file read
                    // in the caller's catch.
                    string tmpWeek = sStr.Substring(0, 3);
                    string[] hourArray = sStr.Substring(3).Split(new char[] { '-', ';' });
                    for (int i = 0; i < hourArray.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(hourArray[i]))
                        {
                            int hourInt = -1;
                            if (int.TryParse(hourArray[i], out hourInt))
                            {
                                hourList.Add(hourInt);
                            }
                            else
                            {
                                // A single non-integer hour makes the whole schedule null; no
                                // partial result is returned.
                                return null;
                            }
                        }
                    }
                    // A day listed twice in the cell makes Add throw, which ends the file read in
                    // GetDataLevelCountToFile's catch.
                    weekDic.Add(tmpWeek, hourList);
                }
            }

            StringBuilder sBuilder = new StringBuilder();
            // Days are written in order from the first day to the last. The hours written are the
            // gaps between the listed ranges within 0 to 23, not the ranges themselves.
            for (int i = 0; i < 7; i++)
            {
                // A day missing from the input is written as whole-day 0-23, so an empty cell
                // gives all seven days with ;0-23.
                if (!weekDic.ContainsKey(weeks[i]))
                {
                    sBuilder.Append(weeks1[i]).Append(";0-23").Append("|");
                }
                else
                {
                    List<int> tmpList = weekDic[weeks[i]];
                    // A day whose only range is exactly 0-23 leaves no gap, so nothing is written
                    // for it.
                    if (tmpList.Count == 2 && tmpList[0] == 0 && tmpList[1] == 23)
                    {
                        continue;
                    }
                    sBuilder.Append(weeks1[i]).Append(";");

                    // The first value closes a leading gap, the last opens a trailing gap, and the
                    // middle values alternate between ending and starting gaps. For [8,12,14,18]
                    // the output is 0-7;13-13;19-23, and for [0,10] it is 11-23.
                    for (int j = 0; j < tmpList.Count; j++)
                    {
                        if (j == 0)
                        {
                            if (tmpList[0] != 0)
                            {
                                sBuilder.Append("0-").Append(tmpList[0] - 1).Append(";");
                            }
                        }
                        else if (j == tmpList.Count - 1)
                        {
                            if (tmpList[j] != 23)
                            {
                                sBuilder.Append(tmpList[j] + 1).Append("-23");
                            }
                        }
                        else
                        {
                            if (j % 2 == 0)
                            {
                                sBuilder.Append(tmpList[j] - 1).Append(";");
                            }
                            else
                            {
                                sBuilder.Append(tmpList[j] + 1).Append("-");
                            }
                        }
                    }
                    // Drops a trailing ';' left when the last range ends at 23: [5,23] gives
                    // "0-4;", which becomes 0-4.
                    if (sBuilder.ToString().EndsWith(";"))
                    {
                        sBuilder.Remove(sBuilder.Length - 1, 1);
                    }
                    sBuilder.Append("|");
                }
            }
            // Days are separated by '|', and the last one is trimmed off.
            return sBuilder.ToString().TrimEnd('|');
        }

        private int GetPause(string pause)
        {
            int retI = 0;
            // Empty, "0", "false" or text containing the enable character gives 0; "1", "true" or
            // exactly the pause text gives 1; anything else gives 0. The enable check runs first,
            // so text that contains the enable character gives 0 even if it also mentions pausing.
            if (string.IsNullOrEmpty(pause))
            {
                retI = 0;
            }
            else if (pause.Equals("0") || pause.Equals("false") || pause.Contains("启"))
            {
                retI = 0;
            }
            else if (pause.Equals("1") || pause.Equals("true") || pause.Equals("暂停"))
            {
                retI = 1;
            }
            return retI;
        }

        //参数格式"东莞市|清远市"，转化:地址变为百度code "377|377"
        private string GetRegion(string regionStr)
        {
            // An empty cell, or the text that defers to the account's regions in any letter case,
            // gives "0". When nothing matches, or the region list is null or empty, an empty
            // string is returned.
            if (string.IsNullOrEmpty(regionStr) || string.Equals(regionStr, "使用账户推广地域", StringComparison.OrdinalIgnoreCase)) return "0";
            StringBuilder sBuilder = new StringBuilder();
            string[] regionArray = regionStr.Split('|');
            // The list of regions, each with name, code and parent code, comes from the shared
            // application settings and is searched in a linear scan for every name.
            List<AGBaseEntity.RegionSetting> regionList = AppCommonSettingsHelper.GetInstance().GetAppSettingsHelper(10).Regions;
            if (regionList != null && regionList.Count > 0)
            {
                foreach (string rName in regionArray)
                {
                    if (!string.IsNullOrEmpty(rName))
                    {
                        // A name in either ASCII or full-width brackets is read as parent(child).
                        // "A(B)" splits into A, B and an empty piece, and the result is the code
                        // of a region named B whose parent code equals the code of the first
                        // region named A.
                        if (rName.Contains("(") || rName.Contains("（"))
                        {
                            string[] r1rName = rName.Split(new char[] { '(', ')', '（', '）' });
                            foreach (AGBaseEntity.RegionSetting rs in regionList)
                            {
                                if (rs.RegionName.Equals(r1rName[0]))
                                {
                                    foreach (AGBaseEntity.RegionSetting rs1 in regionList)
                                    {
                                        if (rs1.ParentCode == rs.Code && rs1.RegionName.Equals(r1rName[1]))
                                        {
                                            sBuilder.Append(rs1.Code).Append("|");
                                            break;
                                        }
                                    }
                                    // Only the first region with the parent name is tried. If its
                                    // children do not include the child name, the entry is
                                    // dropped.
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A name without brackets takes the code of the first region with
                            // exactly that name; names that match nothing add no code.
                            foreach (AGBaseEntity.RegionSetting rs in regionList)
                            {
                                if (rs.RegionName.Equals(rName))
                                {
                                    sBuilder.Append(rs.Code).Append("|");
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return sBuilder.ToString().TrimEnd('|');
        }

        private List<string> Split(string str)
        {
            // Returns null for empty input. GetDataLevelCountToFile skips empty lines before it
            // calls this method, so ToArray never gets that null from it.
            if (string.IsNullOrEmpty(str)) return null;

            List<string> tplist = new List<string>();
            // Splitting on '"' gives unquoted text at even indices and quoted contents at odd
            // indices. rawList keeps the untrimmed pieces for the skip test below.
            string[] slist = str.Split('"');
            string[] rawList = str.Split('"');

            for (int i = 0; i < slist.Length; i++)
            {
                // The commas on both sides of a quoted field are removed, so they do not create
                // empty fields when the unquoted pieces are split. For a,"x,y",b the pieces "a,",
                // "x,y" and ",b" become "a", "x,y" and "b". A line with an odd number of quote
                // marks makes slist[i + 1] go out of range, and the read ends in the caller's
                // catch.
                if (i % 2 == 1)
                {
                    if (slist[i - 1].EndsWith(","))
                        slist[i - 1] = slist[i - 1].Substring(0, slist[i - 1].Length - 1);
                    if (slist[i + 1].StartsWith(","))
                        slist[i + 1] = slist[i + 1].Substring(1, slist[i + 1].Length - 1);
                }
            }

            for (int i = 0; i < slist.Length; i++)
            {
                // Empty pieces are skipped, unless the piece first held two commas around one
                // empty field. This covers the leftovers from trimming, such as a
                // line that starts with a quote. It also drops a quoted empty value written as two
                // quote marks, so the fields after it move one column to the left.
                if (string.IsNullOrEmpty(slist[i]) && rawList[i].Length < 2) continue;

                // Unquoted pieces are split on commas, while quoted contents are added whole, so
                // a,"x,y",b gives the three fields a, x,y and b.
                if (i % 2 == 0)
                {
                    string[] s = slist[i].Split(',');
                    tplist.AddRange(s);
                }
                else
                    tplist.Add(slist[i]);

            }

            return tplist;
        }

        private string[] AddDataLength(string[] strArray)
        {
            // Appends nulls until there are colNum + 1 = 65 entries; a row of 30 fields gets 35
            // nulls. Longer rows are returned unchanged.
            List<string> tmpList = strArray.ToList<string>();
            int len = strArray.Length;

            for (int i = len; i < colNum + 1; i++)
            {
                tmpList.Add(null);
            }

            return tmpList.ToArray();
        }
    }
}
