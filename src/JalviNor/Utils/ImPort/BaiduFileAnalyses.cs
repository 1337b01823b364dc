/*
 * Imports a tab-separated, GB2312-encoded account export into local plan, group, keyword and
 * creative tables. ChkFileTitle first checks the header row against an embedded title list, and
 * GetDataLevelCountToFile then sorts each data row into one of four lists by which key columns are
 * filled. The import methods must run in the order plan, unit, keyword, creative. Each level reads
 * the ignore collections and the shared allDataNameAndIdDic name-to-ID map that the level above
 * filled, and sends its inserts and updates to batchDao as SQL lists. Each import also appends a
 * line group to oprInfo.ResultInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Reflection;

using JalviNor.Entity;
using AGBaseEntity.Entity;
using NorraTor.Entity;
using NorraTor.DataController;
using NorraTor.Function;

namespace JalviNor.Utils.ImPort
{
    /// <summary>
    /// 百度账户文档分析类
    /// </summary>
    public class BaiduFileAnalyses: FileBaseManager
    {
        #region 重写母类方法

        /// <summary>
        /// 检查文件格式
        /// </summary>
        /// <returns></returns>
        public override bool ChkFileTitle()
        {
            try
            {
                int chkTitleLength = 0;
                int fileTitleLength = 0;
                string line = null;
                List<string> titleearray = new List<string>();
                string[] chkTitleArray = null;
                string[] fileTitleArray = null;

                // The expected headings come from an embedded resource, one heading per line, so
                // the order of lines in that resource is the order the file's columns must follow.
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("JalviNor.Utils.Config.BaiduFileTitle.txt");
                StreamReader sr1 = new StreamReader(stream);                

                while ((line = sr1.ReadLine()) != null)
                {
                    titleearray.Add(line);
                }
                sr1.Close();
                chkTitleArray = titleearray.ToArray();
                chkTitleLength = chkTitleArray.Length;


                line = null;
                // Only the first line of the import file is read here; the loop breaks after one
                // pass, so fileTitleArray holds the tab-split header row.
                StreamReader sr2 = new StreamReader(fileName, System.Text.Encoding.GetEncoding("GB2312"));
                while ((line = sr2.ReadLine()) != null)
                {
                    fileTitleArray = line.Split('\t');
                    fileTitleLength = fileTitleArray.Length;
                    break;
                }
                sr2.Close();

                // A header with more columns than expected is rejected. A shorter header passes
                // only if adding the last 12 expected headings makes it match exactly. For
                // example, with 51 expected headings, a 39-column header that equals the first 39
                // expected ones is accepted, while a 40-column header fails the length check in
                // SequenceEqual.
                if (fileTitleLength != chkTitleLength)
                {
                    if (fileTitleLength < chkTitleLength)
                    {
                        List<string> fileList = fileTitleArray.ToList<string>();

                        for (int i = chkTitleLength - 12; i < chkTitleLength; i++)
                        {
                            fileList.Add(chkTitleArray[i]);
                        }
                        return IsCriterionTitle(chkTitleArray, fileList.ToArray());
                    }
                    return false;
                }
                // Equal length still needs every heading to match in the same position, compared
                // with string equality.
                return IsCriterionTitle(chkTitleArray, fileTitleArray);
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
            return false;
        }

        /// <summary>
        /// 取得文档中各个级别的数据计数
        /// </summary>
        public override void GetDataLevelCountToFile()
        {
            // Clears and refills the four row lists and oprInfo on every call. Its counts are
            // therefore for the current file only, and the import methods below work on what this
            // method collected.
            try
            {
                // The first line is the header already checked by ChkFileTitle, so it is skipped.
                bool isJump = true;
                string line = null;
                oprInfo = new FileOperateInfo();
                planDataList = new List<PlanInfo>();
                unitDataList = new List<UnitInfo>();
                kwDataList = new List<KeyWordInfo>();
                creativeDataList = new List<CreativeInfo>();

                // A single schedule dictionary is built once and passed to TransPlanData for each
                // plan row.
                Dictionary<string, int> scheduleDic = GetAllSchedule();

                System.IO.StreamReader sr = new StreamReader(fileName, System.Text.Encoding.GetEncoding("GB2312"));
                while ((line = sr.ReadLine()) != null)
                {
                    if (isJump)
                    {
                        isJump = false; continue;
                    }
                    string[] strArray = line.Split('\t');
                    // Short rows are padded so that the column indices read below, up to 50, never
                    // fall outside the array.
                    if (strArray.Length < 51)
                    {
                        strArray = AddDataLength(strArray);
                    }                        
                    

                    // A row's level comes from which of columns 0, 12, 18 and 29 are filled.
                    // Column 0 alone is a plan, 0 and 12 a unit, 0, 12 and 18 a keyword, and 0, 12
                    // and 29 a creative. Any other mix, such as an empty column 0 or both 18 and
                    // 29 filled, is counted in AllErrC. Tab-split empty fields and padded nulls
                    // count alike as empty.
                    try
                    {
                    //计划
                    if (!string.IsNullOrEmpty(strArray[0]) && string.IsNullOrEmpty(strArray[12]) && string.IsNullOrEmpty(strArray[18]) && string.IsNullOrEmpty(strArray[29]))
                    {
                        PlanInfo planData = TransPlanData(strArray, scheduleDic);                        
                        planDataList.Add(planData);
                    }
                    //单元
                    else if (!string.IsNullOrEmpty(strArray[0]) && !string.IsNullOrEmpty(strArray[12]) && string.IsNullOrEmpty(strArray[18]) && string.IsNullOrEmpty(strArray[29]))
                    {

                        //没有推广组属性
                        if (!string.IsNullOrEmpty(strArray[38]) || !string.IsNullOrEmpty(strArray[39]) || !string.IsNullOrEmpty(strArray[40]) || !string.IsNullOrEmpty(strArray[41])
                            || !string.IsNullOrEmpty(strArray[42]) || !string.IsNullOrEmpty(strArray[43]) || !string.IsNullOrEmpty(strArray[44]) || !string.IsNullOrEmpty(strArray[45])
                            || !string.IsNullOrEmpty(strArray[46]) || !string.IsNullOrEmpty(strArray[47]) || !string.IsNullOrEmpty(strArray[48]) || !string.IsNullOrEmpty(strArray[49]))
                        {
                            // A unit row with any of columns 38 to 49 filled is dropped without
                            // being added to a list or counted as an error.
                            continue;
                        }

                        UnitInfo unitData = TransUnitData(strArray);
                        unitDataList.Add(unitData);
                    }
                    //关键词
                    else if (!string.IsNullOrEmpty(strArray[0]) && !string.IsNullOrEmpty(strArray[12]) && !string.IsNullOrEmpty(strArray[18]) && string.IsNullOrEmpty(strArray[29]))
                    {
                        // TransKeywordData trims column 22. If that column was padded with null,
                        // the call throws, and the row catch below counts the row as an error.
                        KeyWordInfo keywordData = TransKeywordData(strArray);
                        kwDataList.Add(keywordData);
                    }
                    //创意
                    else if (!string.IsNullOrEmpty(strArray[0]) && !string.IsNullOrEmpty(strArray[12]) && string.IsNullOrEmpty(strArray[18]) && !string.IsNullOrEmpty(strArray[29]))
                    {
                        CreativeInfo creativeData = TransCreativeData(strArray);
                        creativeDataList.Add(creativeData);
                    }
                    else
                    {
                        oprInfo.AllErrC += 1;
                    }
                    }
                    catch (Exception rowExp)
                    {
                        // An exception on one row is logged and counted, and reading goes on with
                        // the next line.
                        oprInfo.AllErrC += 1;
                        CLLog.Error(rowExp.Message, rowExp);
                    }
                }


                // These totals count only rows that were parsed. AllErrC was added to row by row
                // above.
                oprInfo.AllPC = planDataList.Count;
                oprInfo.AllUC = unitDataList.Count;
                oprInfo.AllKC = kwDataList.Count;
                oprInfo.AllIC = creativeDataList.Count;
                sr.Close();
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }


        /// <summary>
        /// 添加数据长度
        /// </summary>
        /// <param name="strArray"></param>
        /// <returns></returns>
        private string[] AddDataLength(string[] strArray)
        {
            List<string> strList = strArray.ToList<string>();
            int strALength = strArray.Length;

            // Adds nulls up to 51 entries; for example, a 40-field row gets 11 nulls appended.
            // Rows that are already long enough are never passed in.
            for (int i = strALength; i < 51; i++)
            {
                strList.Add(null);
            }
            return strList.ToArray();
        }


        /// <summary>
        /// 检查标题
        /// </summary>
        /// <returns></returns>
        private bool IsCriterionTitle(string[] criterionStrArray, string[] strArray)
        {
            // SequenceEqual needs equal length and the same string at every position, so extra or
            // reordered headings fail.
            if (criterionStrArray.SequenceEqual(strArray)) return true;
            return false;
        }


        /// <summary>
        /// 导入计划数据
        /// </summary>
        public override void ImportPlanData()
        {
            // Must run before ImportUnitData, because it creates ignorePDic and adds newly created
            // plan IDs to allDataNameAndIdDic, which the unit import reads.
            try
            {
                double price = 0;
                ignorePDic = new Dictionary<string, PlanInfo>();
                List<string> sqlList = new List<string>();

                DataRow[] drs = null;
                // The table is a case-sensitive copy. Edits to its rows change only this copy, and
                // what is stored comes from the SQL collected in sqlList.
                DataTable dt = GetDt(planDataView);

                if (planDataList != null)
                {
                    foreach (PlanInfo planData in planDataList)
                    {
                        // On cancel the loop stops, but the SQL gathered so far is still run
                        // below.
                        if (isUserCancel) { break; }
                        SetProgress(1);

                        // Plans are matched by exact name in des1. A second row with the same name
                        // in one file finds the row added for the first one a few steps earlier,
                        // so it is handled as an update.
                        drs = dt.Select(string.Format("des1='{0}'", planData.Name));

                        //修改
                        if (drs != null && drs.Length > 0)
                        {
                            // When isIgnore is set, a plan that already exists is left unchanged
                            // and recorded so that its units, and in turn their keywords and
                            // creatives, are skipped too.
                            if (isIgnore) { ignorePDic.Add(planData.Name, planData); continue; }

                            drs[0]["pause"] = planData.Pause;
                            // TryParse sets price to 0 when the text is not a number, so a bad
                            // budget is stored as 0 rather than as the previous row's value.
                            double.TryParse(planData.Budget, out price);
                            drs[0]["budget"] = price;
                            drs[0]["schedule"] = planData.Schedule;
                            drs[0]["RowState"] = DataRowState.Modified;

                            // The existing local ID is copied back onto planData so the update SQL
                            // targets that row.
                            planData.ID = drs[0]["src1"].ToString();

                            sqlList.AddRange(batchDao.getUpdateLocalPlanSqls(planData));
                        }
                        //新加
                        else
                        {
                            DataRow newRow = dt.NewRow();

                            // Each new plan takes the next lower value of the shared CurLowestID
                            // counter, so IDs handed out across all four levels in one run never
                            // repeat.
                            GlobalSetting.GetInstance().CurLowestID--;
                            newRow["src1"] = planData.ID = GlobalSetting.GetInstance().CurLowestID.ToString();
                            newRow["des1"] = planData.Name;
                            newRow["pause"] = planData.Pause;
                            double.TryParse(planData.Budget, out price);
                            newRow["budget"] = price;
                            newRow["schedule"] = planData.Schedule;
                            newRow["beginTime"] = planData.BeginTime;
                            newRow["endTime"] = planData.EndTime;
                            newRow["RowState"] = DataRowState.Added;

                            dt.Rows.Add(newRow);

                            // Recording the new ID by plan name lets GetUnitParentId and the other
                            // parent lookups find it, since GetPlanId reads a fresh copy of the
                            // view's table and this method adds rows only to its own copy.
                            if (!allDataNameAndIdDic.ContainsKey(planData.Name))
                            {
                                allDataNameAndIdDic.Add(planData.Name, planData.ID);
                            }

                            sqlList.AddRange(batchDao.getInsertLocalPlanSqls(planData));
                        }
                    }

                    // All plan statements go to TransacteSqls in one call once the loop ends.
                    batchDao.TransacteSqls(sqlList);

                    oprInfo.IgnorePC = ignorePDic.Keys.Count;
                    // PWriteErrInfoToTxt replaces ResultInfo, so it has to run before the unit,
                    // keyword and creative result writers, which append to it.
                    PWriteErrInfoToTxt();
                    planDataList.Clear();
                    SetProgress(2);
                }
            }
            catch(Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }


        /// <summary>
        /// 导入单元数据
        /// </summary>
        public override void ImportUnitData()
        {
            // Needs ignorePDic from ImportPlanData. It fills ignoreUDic, keyed by plan name and
            // unit name joined with no separator, which the keyword and creative imports check
            // with the same joining.
            try
            {
                double price = 0d;
                string pun = null;
                ignoreUDic = new Dictionary<string, UnitInfo>();
                List<string> sqlList = new List<string>();

                DataRow[] drs = null;
                DataTable dt = GetDt(groupDataView);

                if (unitDataList != null)
                {
                    foreach (UnitInfo unitData in unitDataList)
                    {
                        if (isUserCancel) { break; }
                        SetProgress(1);

                        // A unit whose plan was ignored is ignored as well, before any parent ID
                        // is looked up.
                        if (ignorePDic.ContainsKey(unitData.PlanName))
                        {
                            ignoreUDic.Add(unitData.PlanName + unitData.Name, unitData);
                            continue;
                        }

                        // Sets unitData.PID from allDataNameAndIdDic, or from the plan table when
                        // the plan was not created in this run.
                        GetUnitParentId(unitData);
                        // Units are matched by parent plan ID plus exact name. src1 is compared
                        // without quotes, so the filter depends on PID being numeric text.
                        drs = dt.Select(string.Format("src1={0} AND des2='{1}'", unitData.PID, unitData.Name));

                        //修改
                        if (drs != null && drs.Length > 0)
                        {
                            if (isIgnore) { ignoreUDic.Add(unitData.PlanName + unitData.Name, unitData); continue; }

                            drs[0]["pause"] = unitData.Pause;
                            double.TryParse(unitData.MaxPrice, out price);
                            drs[0]["maxPrice"] = price;
                            drs[0]["negativeWords"] = unitData.NegativeWords;
                            drs[0]["exactNegativeWords"] = unitData.ExactNegativeWords;
                            drs[0]["RowState"] = DataRowState.Modified;

                            unitData.ID = drs[0]["src2"].ToString();

                            sqlList.AddRange(batchDao.getUpdateLocalGroupSqls(unitData));
                        }
                        //新加
                        else
                        {
                            DataRow newRow = dt.NewRow();

                            // New units use the same decreasing counter as plans, so a unit ID
                            // never equals a plan ID given out in this run.
                            GlobalSetting.GetInstance().CurLowestID--;
                            newRow["src1"] = unitData.PID;
                            newRow["src2"] = unitData.ID = GlobalSetting.GetInstance().CurLowestID.ToString();
                            newRow["des2"] = unitData.Name;
                            newRow["pause"] = unitData.Pause;
                            double.TryParse(unitData.MaxPrice, out price);
                            newRow["maxPrice"] = price;
                            newRow["negativeWords"] = unitData.NegativeWords;
                            newRow["exactNegativeWords"] = unitData.ExactNegativeWords;
                            newRow["RowState"] = DataRowState.Added;

                            dt.Rows.Add(newRow);

                            // New unit IDs are stored under "plan_unit", which is the key
                            // GetKwParentId and GetCreativeParentId build when they look up UID.
                            pun = string.Format("{0}_{1}", unitData.PlanName, unitData.Name);

                            if (!allDataNameAndIdDic.ContainsKey(pun))
                            {
                                allDataNameAndIdDic.Add(pun, unitData.ID);
                            }

                            sqlList.AddRange(batchDao.getInsertLocalGroupSqls(unitData));
                        }
                    }

                    // As with plans, a cancelled loop still runs the statements collected before
                    // the cancel.
                    batchDao.TransacteSqls(sqlList);

                    oprInfo.IgnoreUC = ignoreUDic.Keys.Count;
                    UWriteErrInfoToTxt();
                    unitDataList.Clear();
                    SetProgress(2);
                }
            }
            catch(Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }


        /// <summary>
        /// 导入关键词数据
        /// </summary>
        public override void ImportKeywordData()
        {
            // Keyword rows are handled against the unit results. Keywords under an ignored unit
            // are ignored, and SQL is sent in batches because keyword lists can be large.
            try
            {
                double price = 0;
                ignoreKList = new List<KeyWordInfo>();
                List<string> sqlList = new List<string>();

                DataRow[] drs = null;
                DataTable dt = GetDt(keywordDataView);

                if (kwDataList != null)
                {
                    foreach (KeyWordInfo keywordData in kwDataList)
                    {
                        if (isUserCancel) { break; }
                        SetProgress(1);

                        // The key is plan name plus unit name with no separator, the same way
                        // ImportUnitData builds the keys of ignoreUDic.
                        if (ignoreUDic.ContainsKey(keywordData.PlanName + keywordData.UnitName))
                        {
                            ignoreKList.Add(keywordData);
                            continue;
                        }
                                              
                        // Fills PID and UID. For example, plan "P" with unit "U" looks up "P_U" in
                        // allDataNameAndIdDic, and if it is absent, it searches the group table
                        // under the resolved PID.
                        GetKwParentId(keywordData);
                        // Keywords are matched by plan ID, unit ID and exact keyword text in des3.
                        drs = dt.Select(string.Format("src1={0} AND src2={1} AND des3='{2}'", keywordData.PID, keywordData.UID, keywordData.Name));

                        //修改
                        if (drs != null && drs.Length > 0)
                        {
                            if(isIgnore){ignoreKList.Add(keywordData); continue;}

                            drs[0]["pause"] = keywordData.Pause;
                            double.TryParse(keywordData.Price, out price);
                            drs[0]["price"] = price;
                            drs[0]["matchType"] = keywordData.MatchType;
                            drs[0]["trackingUrl"] = keywordData.URL;
                            drs[0]["RowState"] = DataRowState.Modified;

                            keywordData.ID = drs[0]["src3"].ToString();

                            sqlList.AddRange(batchDao.getLocalKeywordUpdateSqls(keywordData));
                        }
                        //新加
                        else
                        {
                            DataRow newRow = dt.NewRow();
                            GlobalSetting.GetInstance().CurLowestID--;
                            newRow["src1"] = keywordData.PID;
                            newRow["src2"] = keywordData.UID;
                            newRow["src3"] = keywordData.ID = GlobalSetting.GetInstance().CurLowestID.ToString();
                            newRow["des3"] = keywordData.Name;
                            newRow["pause"] = keywordData.Pause;
                            double.TryParse(keywordData.Price, out price);
                            newRow["price"] = price;
                            newRow["matchType"] = keywordData.MatchType;
                            newRow["trackingUrl"] = keywordData.URL;
                            newRow["RowState"] = DataRowState.Added;

                            dt.Rows.Add(newRow);

                            sqlList.AddRange(batchDao.getLocalKeywordInsertSqls(keywordData));
                        }

                        // Once more than 20000 statements have built up, they are run and the list
                        // is emptied. For example, the batch that pushes the count past 20000 is
                        // sent at once and the next keyword starts a new list.
                        if (sqlList.Count > 20000)
                        {
                            batchDao.TransacteSqls(sqlList);
                            sqlList.Clear();
                            // A cancel seen after a batch returns straight away, so the ignore
                            // count, result text, list clearing and final SetProgress(2) below do
                            // not run.
                            if (isUserCancel) return;
                        }
                    }

                    // Sends whatever is left after the last full batch; an empty remainder makes
                    // no call.
                    if (sqlList.Count > 0)
                    {
                        batchDao.TransacteSqls(sqlList);
                    }

                    oprInfo.IgnoreKC = ignoreKList.Count;
                    KWriteErrInfoToTxt();
                    kwDataList.Clear();
                    SetProgress(2);
                }
            }
            catch(Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }


        /// <summary>
        /// 导入创意数据
        /// </summary>
        public override void ImportCreativeData()
        {
            try
            {
                // Works like the keyword import, but matches a creative on its title and on the
                // two description lines joined.
                ignoreCList = new List<CreativeInfo>();
                List<string> sqlList = new List<string>();

                DataRow[] drs = null;
                DataTable dt = GetDt(ideaDataView);

                if (creativeDataList != null)
                {
                    foreach (CreativeInfo creativeData in creativeDataList)
                    {
                        if (isUserCancel) { break; }
                        SetProgress(1);

                        // Creatives under an ignored unit are skipped before parent IDs are
                        // resolved, so the unit does not need to exist locally.
                        if (ignoreUDic.ContainsKey(creativeData.PlanName + creativeData.UnitName))
                        {
                            ignoreCList.Add(creativeData);
                            continue;
                        }

                        GetCreativeParentId(creativeData);
                        // An existing creative is matched on title plus Description1 and
                        // Description2 joined, as they are stored.
                        drs = dt.Select(string.Format("src1={0} AND src2={1} AND des3='{2}' AND des4='{3}'", creativeData.PID, creativeData.UID, creativeData.Name, creativeData.Description1 + creativeData.Description2));

                        //修改
                        if (drs != null && drs.Length > 0)
                        {
                            if (isIgnore) { ignoreCList.Add(creativeData); continue; }

                            drs[0]["pause"] = creativeData.Pause;
                            // The two description lines are stored joined in des4, with nothing
                            // between them.
                            drs[0]["des4"] = creativeData.Description1 + creativeData.Description2;
                            drs[0]["url"] = creativeData.DestinationUrl;
                            drs[0]["displayUrl"] = creativeData.DisplayUrl;
                            drs[0]["RowState"] = DataRowState.Modified;
                            // Description1 is replaced by the joined text before the SQL is built,
                            // so the update statement gets the same text as des4. Ignored
                            // creatives leave the loop earlier and keep both lines separate for
                            // the result text.
                            creativeData.Description1 += creativeData.Description2;

                            creativeData.ID = drs[0]["src3"].ToString();

                            sqlList.AddRange(batchDao.getLocalIdeaUpdateSqls(creativeData));
                        }
                        //新加
                        else
                        {
                            DataRow newRow = dt.NewRow();
                            GlobalSetting.GetInstance().CurLowestID--;
                            newRow["src1"] = creativeData.PID;
                            newRow["src2"] = creativeData.UID;
                            newRow["src3"] = creativeData.ID = GlobalSetting.GetInstance().CurLowestID.ToString();
                            newRow["des3"] = creativeData.Name;
                            newRow["pause"] = creativeData.Pause;
                            newRow["des4"] = creativeData.Description1 + creativeData.Description2;
                            newRow["url"] = creativeData.DestinationUrl;
                            newRow["displayUrl"] = creativeData.DisplayUrl;
                            newRow["RowState"] = DataRowState.Added;

                            dt.Rows.Add(newRow);
                            creativeData.Description1 += creativeData.Description2;

                            sqlList.AddRange(batchDao.getLocalIdeaInsertSqls(creativeData));
                        }

                        if (sqlList.Count > 20000)
                        {
                            batchDao.TransacteSqls(sqlList);
                            sqlList.Clear();
                            if (isUserCancel) return;
                        }
                    }

                    // This call runs even when the list is empty, after a batch or a cancel has
                    // cleared it.
                    batchDao.TransacteSqls(sqlList);

                    oprInfo.IgnoreIC = ignoreCList.Count;
                    CWriteErrInfoToTxt();
                    creativeDataList.Clear();
                    SetProgress(2);
                }
            }
            catch(Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }
        #endregion



        #region 公有方法与私有方法


        /// <summary>
        /// 获取计划ID
        /// </summary>
        /// <param name="pName"></param>
        /// <returns></returns>
        private string GetPlanId(string pName)
        {
            // Reads a fresh copy of the plan table, so plans created earlier in this run are found
            // through allDataNameAndIdDic and not here.
            DataTable dt = GetDt(planDataView);
            DataRow[] drs = dt.Select(string.Format("des1='{0}'", pName));

            // Expects at least one plan with this exact name and takes the first match; with no
            // match the exception reaches the calling import's catch.
            return drs[0]["src1"].ToString();            
        }

        
        /// <summary>
        /// 获取单元ID
        /// </summary>
        /// <param name="uName"></param>
        /// <returns></returns>
        private string GetUnitId(string pID, string uName)
        {
            // Same lookup rule as GetPlanId: a unit with this name under plan pID must be in the
            // group table, and the first match's src2 is returned.
            DataTable dt = GetDt(groupDataView);
            DataRow[] drs = dt.Select(string.Format("src1={0} AND des2='{1}'", pID, uName));

            return drs[0]["src2"].ToString();
        }
        
        
        /// <summary>
        /// 获取单元的父ID
        /// </summary>
        /// <param name="ui"></param>
        private void GetUnitParentId(UnitInfo ui)
        {
            // Plans created in this run and any earlier recorded plan names come from the
            // dictionary, and all other plans come from the table.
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
        /// 获取关键词的父ID
        /// </summary>
        /// <param name="kw"></param>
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

            // The unit is looked up under the key ImportUnitData uses for new units, "plan_unit",
            // so a unit created in this run is found without searching the table.
            string pun = string.Format("{0}_{1}", kw.PlanName, kw.UnitName);
            if (allDataNameAndIdDic.ContainsKey(pun))
            {
                kw.UID = allDataNameAndIdDic[pun];
            }
            else
            {
                kw.UID = GetUnitId(kw.PID, kw.UnitName);
            }
        }


        /// <summary>
        /// 获取创意的父ID
        /// </summary>
        /// <param name="cr"></param>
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

            string pun = string.Format("{0}_{1}", cr.PlanName, cr.UnitName);
            if (allDataNameAndIdDic.ContainsKey(pun))
            {
                cr.UID = allDataNameAndIdDic[pun];
            }
            else
            {
                cr.UID = GetUnitId(cr.PID, cr.UnitName);
            }
        }


        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        private DataTable GetDt(DataView view)
        {
            // With no view there is an empty table with no columns, and the Select filters in the
            // callers name columns.
            if (view == null) return new DataTable();
            DataTable dt = view.Table.Copy();
            // Makes Select compare text case-sensitively, so names differing only in letter case
            // count as different plans, units, keywords or creatives.
            dt.CaseSensitive = true;
            return dt;
        }


        /// <summary>
        /// 计划忽略信息
        /// </summary>
        private void PWriteErrInfoToTxt()
        {
            string infoStr = null;

            // The format-error count comes from GetDataLevelCountToFile, which is why it appears
            // in the plan block only.
            if (oprInfo.AllErrC > 0)
            {
                infoStr = string.Format("错误：\r\n共有{0}条记录格式错误，未导入，请验证后重试！\r\n", oprInfo.AllErrC);
            }

            if (ignorePDic != null && ignorePDic.Keys.Count > 0)
            {
                PlanInfo planData = null;
                infoStr += "已忽略推广计划：\r\n";

                foreach (string pn in ignorePDic.Keys)
                {
                    planData = ignorePDic[pn];
                    infoStr += string.Format("{0}\r\n", planData.Name);
                }
            }

            // Assigning, not appending, starts the result text fresh for each import run.
            oprInfo.ResultInfo = infoStr;
        }


        /// <summary>
        /// 单元忽略信息
        /// </summary>
        private void UWriteErrInfoToTxt()
        {
            string infoStr = null;

            if (ignoreUDic != null && ignoreUDic.Keys.Count > 0)
            {
                UnitInfo unitData = null;
                infoStr += "已忽略推广组：\r\n";

                foreach (string un in ignoreUDic.Keys)
                {
                    unitData = ignoreUDic[un];
                    infoStr += string.Format("{0} {1}\r\n", unitData.PlanName, unitData.Name);
                }
            }

            // Appending null when nothing was ignored leaves ResultInfo unchanged.
            oprInfo.ResultInfo += infoStr;
        }


        /// <summary>
        /// 关键字忽略信息
        /// </summary>
        private void KWriteErrInfoToTxt()
        {
            string infoStr = null;

            if (ignoreKList != null && ignoreKList.Count > 0)
            {
                infoStr += "已忽略关键词：\r\n";

                foreach (KeyWordInfo keyword in ignoreKList)
                {
                    // Each ignored keyword is listed with plan, unit, keyword and its match type
                    // passed through GetCheMatchType.
                    infoStr += string.Format("{0} {1} {2} {3}\r\n", keyword.PlanName, keyword.UnitName, keyword.Name, GetCheMatchType(keyword.MatchType));
                }
            }

            oprInfo.ResultInfo += infoStr;
        }


        /// <summary>
        /// 创意忽略信息
        /// </summary>
        private void CWriteErrInfoToTxt()
        {
            string infoStr = null;

            if (ignoreCList != null && ignoreCList.Count > 0)
            {
                infoStr += "已忽略创意：\r\n";
                foreach (CreativeInfo creative in ignoreCList)
                {
                    // The descriptions printed here are still the two separate lines, because
                    // ignored creatives skip the step that joins them.
                    infoStr += string.Format("{0} {1} {2} {3} {4}\r\n", creative.PlanName, creative.UnitName, creative.Name, creative.Description1, creative.Description2);
                }
            }

            oprInfo.ResultInfo += infoStr;
        }


        /// <summary>
        /// 解析计划时段数据
        /// </summary>
        /// <param name="schedule"></param>
        /// <returns></returns>
        private string AnalysesScheduleData(string schedule, Dictionary<string, int> scheduleDic)
        {
            try
            {
                // An empty schedule gives null, which TransPlanData stores as the plan's schedule.
                if (string.IsNullOrEmpty(schedule)) { return null; }

                int hour = 0;
                bool isIn = false;
                string weeks = null;
                string week = null;
                string day = null;
                string cDay = ";0-24";
                string[] days = null;
                string[] newDays = new string[7];

                // The schedule text is split into one element per day. Each element is expected to
                // start with a three-character day name that is compared with the start of the
                // keys of scheduleDic.
                string[] oldDays = schedule.Split('|');

                //投放时间不在标准内
                foreach (string cd in scheduleDic.Keys)
                {
                    isIn = false;
                    foreach (string od in oldDays)
                    {
                        day = od;
                        //该时段有数值
                        if (cd.StartsWith(day.Substring(0, 3)))
                        {
                            isIn = true; break;
                        }
                    }
                    //该时段不在数据中
                    if (!isIn)
                    {
                        days = cd.Split('-');
                        int.TryParse(days[1], out hour);
                        newDays[scheduleDic[cd]] = string.Format("{0}-{1}", days[0], hour - 1);
                    }
                }

                foreach (string od in oldDays)
                {
                    day = od;
                    // A separator is put after the three-character day name. For example, an
                    // element made of a day name followed by "8-10;12-14" becomes
                    // "day;8-10;12-14", and the TrimEnd removes a trailing separator when the
                    // element ended with one.
                    week = day.Insert(3, ";");
                    week = week.TrimEnd(';');
                    //投放时间不在标准内
                    if (!scheduleDic.ContainsKey(week))
                    {
                        days = week.Split(';');
                        // AnanlysesScheduleHours writes the hours not covered by the listed
                        // ranges. For example, "day;8-10" becomes "day;0-7;10-23".
                        newDays[scheduleDic[days[0] + cDay]] = AnanlysesScheduleHours(days);
                    }                    
                }

                //填充时间
                for (int i = 0; i < newDays.Length; i++)
                {
                    if (!string.IsNullOrEmpty(newDays[i]))
                    {
                        // Filled slots are joined in day order from the dictionary index, with the
                        // long day prefix swapped for the short one. For example, slots 0 and 2
                        // give "slot0|slot2" once the trailing bar is trimmed.
                        weeks += string.Format("{0}|", newDays[i].Replace("星期", "周"));
                    }                   
                }

                return weeks.TrimEnd('|');
            }
            catch(Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
            return null;
        }


        /// <summary>
        /// 取得所有时段
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, int> GetAllSchedule()
        {
            // The dictionary maps each day's full-day key to its position 0 to 6.
            // AnalysesScheduleData uses it both to find days missing from the input and to place
            // each rebuilt day in the output array.
            Dictionary<string, int> scheduleDic = new Dictionary<string, int>()
            {
                {string.Format("星期一;0-24"),0},
                {string.Format("星期二;0-24"),1},
                {string.Format("星期三;0-24"),2},
                {string.Format("星期四;0-24"),3},
                {string.Format("星期五;0-24"),4},
                {string.Format("星期六;0-24"),5},
                {string.Format("星期日;0-24"),6}
            };

            return scheduleDic;
        }


        /// <summary>
        /// 取得小时列表
        /// </summary>
        /// <returns></returns>
        private List<int> GetHours()
        {
            List<int> hourList = new List<int>();

            // Gives 25 entries, hours 0 to 24 inclusive. AnanlysesScheduleHours removes 24
            // afterwards, so output hours run from 0 to 23.
            for (int i = 0; i <= 24; i++)
            {
                hourList.Add(i);
            }

            return hourList;
        }


        /// <summary>
        /// 解析计划时段
        /// </summary>
        /// <param name="scheduleArray"></param>
        /// <returns></returns>
        private string AnanlysesScheduleHours(string[] scheduleArray)
        {
            int bHour = 0;
            int eHour = 0;
            string[] days = null;

            // The result is the complement of the listed ranges: the hours left after each range
            // is removed.
            List<int> hourList = GetHours();

            // Index 0 is the day name. Each later element is a "b-e" range, and hours from b up
            // to but not including e are removed. For example, 8-10 removes 8 and 9.
            for (int i = 1; i < scheduleArray.Length; i++)
            {
                days = scheduleArray[i].Split('-');
                int.TryParse(days[0], out bHour);
                int.TryParse(days[1], out eHour);

                for (int j = bHour; j < eHour; j++)
                {
                    if (hourList.Contains(j))
                    {
                        hourList.Remove(j);
                    }
                }
            }

            // Hour 24 is always removed, so a day with no ranges listed comes out as "0-23".
            if(hourList.Contains(24))
            {
                hourList.Remove(24);
            }

            // If every hour was removed, GetNewScheduleHours returns null and the result is the
            // day name followed by a bare separator.
            return string.Format("{0};{1}", scheduleArray[0], GetNewScheduleHours(hourList));            
        }


        /// <summary>
        /// 得到新的计划时间
        /// </summary>
        /// <param name="hour"></param>
        /// <returns></returns>
        private string GetNewScheduleHours(List<int> hourList)
        {
            // An empty list means no hours are left, and the caller writes just the day name and
            // separator.
            if (hourList != null && hourList.Count == 0) return null;

            StringBuilder sb = null;
            // Folds consecutive hours into ranges. For example, [0,1,2,5,6] becomes "0-2;5-6". A
            // single leftover hour at the end is still written as a range, so [0,1,2,5] becomes
            // "0-2;5-5".
            for (int i = 0; i < hourList.Count; i++)
            {
                // The first hour starts the first range. Later hours either extend it or close it
                // and open a new one.
                if (sb == null)
                {
                    sb = new StringBuilder();
                    sb.Append(hourList[i]);
                }
                else
                {
                    //最后一个了
                    if (i == hourList.Count - 1)
                    {
                        if (hourList[i] - 1 != hourList[i - 1])
                        {
                            sb.Append("-");
                            sb.Append(hourList[i - 1]);
                            sb.Append(";");
                            sb.Append(hourList[i]);
                        }
                        sb.Append("-");
                        sb.Append(hourList[i]);
                    }
                    else
                    {
                        if (hourList[i] - 1 == hourList[i - 1])
                        {
                            continue;
                        }

                        sb.Append("-");
                        sb.Append(hourList[i - 1]);
                        sb.Append(";");
                        sb.Append(hourList[i]);
                    }
                }

            }
            // A lone hour is written as a range too, so [5] becomes "5-5".
            if (hourList.Count == 1)
            {
                sb.Append("-");
                sb.Append(hourList[0]);
            }

            return sb.ToString();
        }


        /// <summary>
        /// 获取投放地域
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        private string GetRegion(string region)
        {
            // An empty value, or the one literal text checked here, is stored as "0". Any other
            // value is split on '|' into region names.
            if (string.IsNullOrEmpty(region) || region == "使用账户推广地域") return "0";

            string rStr = null;
            Dictionary<int, NameValuePair> regionDic = GlobalSetting.GetInstance().RegionData;
            string[] regions = region.Split('|');
            foreach (string r in regions)
            {
                foreach (int i in regionDic.Keys)
                {
                    // Uses substring matching, so a name matches the first RegionData entry, in
                    // dictionary order, whose Name contains it. A name with no match adds nothing.
                    // For example, two names matching keys 3 and 7 give "3|7".
                    if (regionDic[i].Name.Contains(r))
                    {
                        rStr += string.Format("{0}|", i); break;
                    }
                }
            }

            return rStr.TrimEnd('|');
        }


        /// <summary>
        /// 转化计划数据格式
        /// </summary>
        /// <param name="strArray"></param>
        /// <returns></returns>
        private PlanInfo TransPlanData(string[] strArray, Dictionary<string, int> scheduleDic)
        {
            double budget = 0;
            PlanInfo planData = new PlanInfo();

            // Plan rows use column 0 for the name, 2 for pause, 3 for budget, 5 for schedule and 6
            // for region.
            planData.Name = ClearSingleSymbol(strArray[0]);
            planData.Pause = GetFigurePause(strArray[2]);

            // The budget is kept as the original text when it parses as a double; an empty or
            // non-numeric budget becomes "0".
            if (string.IsNullOrEmpty(strArray[3]))
            {
                planData.Budget = "0";
            }
            else
            {
                if (double.TryParse(strArray[3], out budget))
                {
                    planData.Budget = strArray[3];
                }
                else
                {
                    planData.Budget = "0";
                }
            }

            // The schedule is rewritten from the file's day and hour ranges into the day list
            // built by AnalysesScheduleData.
            planData.Schedule = AnalysesScheduleData(strArray[5], scheduleDic);
            planData.RegionTarget = GetRegion(strArray[6]);
            // Every imported plan gets a start time of now and an end time ten years later.
            // ImportPlanData writes these only on new rows.
            planData.BeginTime = DateTime.Now;
            planData.EndTime = DateTime.Now.AddYears(10);

            return planData;
        }


        /// <summary>
        /// 转化单元数据格式
        /// </summary>
        /// <param name="strArray"></param>
        /// <returns></returns>
        private UnitInfo TransUnitData(string[] strArray)
        {
            // Unit rows read columns 0, 12 and 14 to 17. MaxPrice stays text here and becomes 0
            // during the import when it is not a number.
            return new UnitInfo()
            {
                PlanName = ClearSingleSymbol(strArray[0]),
                Name = ClearSingleSymbol(strArray[12]),
                Pause = GetFigurePause(strArray[14]),
                MaxPrice = strArray[15],
                NegativeWords = strArray[16],
                ExactNegativeWords = strArray[17]
            };
        }

        
        /// <summary>
        /// 转化关键词格式
        /// </summary>
        /// <param name="strArray"></param>
        /// <returns></returns>
        private KeyWordInfo TransKeywordData(string[] strArray)
        {
            KeyWordInfo kwInfo = new KeyWordInfo();

            kwInfo.PlanName = ClearSingleSymbol(strArray[0]);
            kwInfo.UnitName = ClearSingleSymbol(strArray[12]);
            kwInfo.Name = ClearSingleSymbol(strArray[18]);
            kwInfo.Pause = GetFigurePause(strArray[21]);
            // All leading '<' and trailing '>' characters are trimmed, so "<1.5>" becomes "1.5".
            kwInfo.Price = strArray[22].TrimStart('<');
            kwInfo.Price = kwInfo.Price.TrimEnd('>');            
            // Keyword rows also read pause from column 21, match type from column 26, passed
            // through GetEngMatchType, and the tracking URL from column 27.
            kwInfo.MatchType = GetEngMatchType(strArray[26]);
            kwInfo.URL = strArray[27];

            return kwInfo;
        }


        /// <summary>
        /// 转化创意格式
        /// </summary>
        /// <param name="strArray"></param>
        /// <returns></returns>
        private CreativeInfo TransCreativeData(string[] strArray)
        {
            // Creative rows read the title from column 29, the two description lines from 30 and
            // 31, the URLs from 32 and 33 and pause from 37.
            return new CreativeInfo()
            {
                PlanName = ClearSingleSymbol(strArray[0]),
                UnitName = ClearSingleSymbol(strArray[12]),
                Name = ClearSingleSymbol(strArray[29]),
                Description1 = ClearSingleSymbol(strArray[30]),
                Description2 = ClearSingleSymbol(strArray[31]),
                DestinationUrl = strArray[32],
                DisplayUrl = strArray[33],
                Pause = GetFigurePause(strArray[37])
            };
        }
        #endregion
    }
}
