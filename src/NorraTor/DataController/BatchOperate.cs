/*
 * Checks how recently each account was downloaded, and resolves plan, unit, keyword and creative
 * names to their IDs for one account. CheckAccNamesList compares the download times of report
 * files against the caller's map of last-download times, and builds a warning text from the
 * result. The four lookup methods all read the in-memory tree at
 * AccTreeData.AccountTreeData[mediaId][CurName]. CurName must therefore be set before any lookup
 * is called. They walk plan, then unit, then keyword or creative, joining IDs with "_" to form the
 * child map keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using System.Data.SQLite;
using NorraTor.Function;
using NorraTor.Common;
using NorraTor.Entity;
using System.Windows.Forms;

namespace NorraTor.DataController
{
    public class BatchOperate
    {
        /// <summary>
        /// Account name used as the second key into AccTreeData.AccountTreeData[mediaId] by every
        /// name-to-ID lookup; if that account is absent, each lookup returns early without
        /// scanning.
        /// </summary>
        private string curName = string.Empty;
        public string CurName
        {
            set { curName = value; }
            get { return curName; }
        }

        /// <summary>
        /// Updates the caller's map in place, moving each account's time forward to the newest
        /// matching download file. It returns a warning text naming accounts never downloaded or
        /// stale, or an empty string when none are.
        /// </summary>
        public string CheckAccNamesList(Dictionary<int, Dictionary<string, DateTime>> accNameDownTimeMap)
        {
            string unDownloadedAccNames = string.Empty;
            string[] accFileNames = AccTreeData.GetDownLoadFileNames();
            DateTime downloadTime = DateTime.Now;
            foreach (int mid in accNameDownTimeMap.Keys)
            {
                // The names are copied with ToList because the loop assigns values into
                // accNameDownTimeMap[mid]. Assigning while enumerating that dictionary's own Keys
                // would invalidate the enumerator.
                List<string> accNameList = accNameDownTimeMap[mid].Keys.ToList();

                foreach (string accName in accNameList)
                {
                    DateTime dt = DateTime.MinValue;
                    if (accFileNames != null && accFileNames.Length > 0)
                    {
                        foreach (string accFileName in accFileNames)
                        {
                            // File names are matched to the account through
                            // IsCurAccNameReportFile, using AccTreeData.FilePath; files of other
                            // accounts do not touch this entry.
                            if(!Common.Function.IsCurAccNameReportFile(accFileName, AccTreeData.FilePath, accName))    
                                continue;
                            dt = AccTreeData.GetDownDateTime(accFileName);
                            //取最近的更新
                            if (dt > accNameDownTimeMap[mid][accName])
                                accNameDownTimeMap[mid][accName] = dt;
                        }
                    }

                    // MinValue means neither the caller nor any file gave a time. Otherwise whole
                    // days are counted from the start of the call: run at the 10th 12:00, a last
                    // time of the 7th 13:00 gives 2 days (not reported), while the 7th 11:00 gives
                    // 3 (reported).
                    if (accNameDownTimeMap[mid][accName] == DateTime.MinValue)
                        unDownloadedAccNames += string.Format("账户“{0}”从来没有进行过下载。\r\n", accName);
                    else if ((downloadTime - accNameDownTimeMap[mid][accName]).Days >= 3)
                        unDownloadedAccNames += string.Format("账户“{0}”已超过3天没有更新。\r\n", accName); 
                }
            }
            // The advice line is added once, after all accounts, and only when at least one
            // account was reported.
            if (!string.IsNullOrEmpty(unDownloadedAccNames))
            {
                unDownloadedAccNames += "\r\n建议您在“账户”功能中对上述账户进行下载，这样将会大大提高操作性能。";
            }
            return unDownloadedAccNames;
        }

        /// <summary>
        /// Scans PlanMap in key order and returns the first plan ID whose name matches
        /// case-insensitively under the current culture. It returns null when the account is absent
        /// or no name matches.
        /// </summary>
        public string GetPlanID(int mediaId, string planName)
        {
            if (!AccTreeData.AccountTreeData.ContainsKey(mediaId) || !AccTreeData.AccountTreeData[mediaId].ContainsKey(curName)) return null;
            foreach (string pid in AccTreeData.AccountTreeData[mediaId][curName].PlanMap.Keys)
            {
                if (AccTreeData.AccountTreeData[mediaId][curName].PlanMap[pid].Name.Equals(planName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return pid;
                }
            }
            return null;
        }
        /// <summary>
        /// Looks through every plan with a matching name, not just the first, so same-named plans
        /// are all searched for the unit. It returns null when nothing matches.
        /// </summary>
        public string GetUnitID(int mediaId, string planName, string unitName)
        {
            if (!AccTreeData.AccountTreeData.ContainsKey(mediaId) || !AccTreeData.AccountTreeData[mediaId].ContainsKey(curName)) return null;
            string uid = null;
            string unitKey = null;
            foreach (string pid in AccTreeData.AccountTreeData[mediaId][curName].PlanMap.Keys)
            {
                if (AccTreeData.AccountTreeData[mediaId][curName].PlanMap[pid].Name.Equals(planName, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Each matching plan needs a PlanUnitMap entry, and each "pid_uid" key must
                    // exist in UnitMap; otherwise the dictionary indexers throw
                    // KeyNotFoundException. For example, plan "12" and unit "34" give the key
                    // "12_34".
                    for (int i = 0; i < AccTreeData.AccountTreeData[mediaId][curName].PlanUnitMap[pid].Count; i++)
                    {
                        uid = AccTreeData.AccountTreeData[mediaId][curName].PlanUnitMap[pid][i];
                        unitKey = pid + "_" + uid;
                        if (AccTreeData.AccountTreeData[mediaId][curName].UnitMap[unitKey].Name.Equals(unitName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            return uid;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns an empty string when CurName is empty or the account has no keywords. It returns
        /// null when the account is absent or no keyword matches. Callers thus get two different
        /// "not found" values.
        /// </summary>
        public string GetKeywordID(int mediaId, string planName, string unitName, string keywordName)
        {
            if (string.IsNullOrEmpty(curName)) return string.Empty;
            if (!AccTreeData.AccountTreeData.ContainsKey(mediaId) || !AccTreeData.AccountTreeData[mediaId].ContainsKey(curName)) return null;
            // An empty KeywordMap ends the search before any plan or unit is scanned.
            if (AccTreeData.AccountTreeData[mediaId][curName].KeywordMap.Count == 0) return string.Empty;
            foreach (string pid in AccTreeData.AccountTreeData[mediaId][curName].PlanMap.Keys)
            {
                if (AccTreeData.AccountTreeData[mediaId][curName].PlanMap[pid].Name.Equals(planName, StringComparison.CurrentCultureIgnoreCase))
                {
                    for (int i = 0; i < AccTreeData.AccountTreeData[mediaId][curName].PlanUnitMap[pid].Count; i++)
                    {
                        string uid = AccTreeData.AccountTreeData[mediaId][curName].PlanUnitMap[pid][i];
                        string unitKey = pid + "_" + uid;
                        if (AccTreeData.AccountTreeData[mediaId][curName].UnitMap[unitKey].Name.Equals(unitName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            for (int j = 0; j < AccTreeData.AccountTreeData[mediaId][curName].UnitKeywordMap[unitKey].Count; j++)
                            {
                                string kid = AccTreeData.AccountTreeData[mediaId][curName].UnitKeywordMap[unitKey][j];
                                // Keyword keys extend the unit key with the keyword ID: plan "12",
                                // unit "34" and keyword "56" give "12_34_56".
                                string keywordKey = unitKey + "_" + kid;
                                if (AccTreeData.AccountTreeData[mediaId][curName].KeywordMap[keywordKey].Name.Equals(keywordName, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    return kid;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Same walk as GetKeywordID, but over UnitCreativeMap and CreativeMap, with keys of the
        /// form "pid_uid_creativeid".
        /// </summary>
        public string GetCreativeID(int mediaId, string planName, string unitName, string creativeName)
        {
            if (string.IsNullOrEmpty(curName)) return string.Empty;
            if (!AccTreeData.AccountTreeData.ContainsKey(mediaId) || !AccTreeData.AccountTreeData[mediaId].ContainsKey(curName)) return null;
            if (AccTreeData.AccountTreeData[mediaId][curName].CreativeMap.Count == 0) return string.Empty;
            foreach (string pid in AccTreeData.AccountTreeData[mediaId][curName].PlanMap.Keys)
            {
                if (AccTreeData.AccountTreeData[mediaId][curName].PlanMap[pid].Name.Equals(planName, StringComparison.CurrentCultureIgnoreCase))
                {
                    for (int i = 0; i < AccTreeData.AccountTreeData[mediaId][curName].PlanUnitMap[pid].Count; i++)
                    {
                        string uid = AccTreeData.AccountTreeData[mediaId][curName].PlanUnitMap[pid][i];
                        string unitKey = pid + "_" + uid;
                                if (AccTreeData.AccountTreeData[mediaId][curName].UnitMap[unitKey].Name.Equals(unitName, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    for (int j = 0; j < AccTreeData.AccountTreeData[mediaId][curName].UnitCreativeMap[unitKey].Count; j++)
                                    {
                                        string creativeid = AccTreeData.AccountTreeData[mediaId][curName].UnitCreativeMap[unitKey][j];
                                        string creativeKey = unitKey + "_" + creativeid;
                                        if (AccTreeData.AccountTreeData[mediaId][curName].CreativeMap[creativeKey].Name.Equals(creativeName, StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            return creativeid;
                                        }
                                    }
                                }
                        
                    }
                }
            }
            // Unlike GetKeywordID, no match here yields an empty string rather than null.
            return string.Empty;
        }

        /// <summary>
        /// Both ID queries below pass their arguments straight to AccTreeData and return its
        /// DataTable unchanged.
        /// </summary>
        public DataTable GetKeywordIdByUnitId(int accid, long planID, long unitID, Dictionary<int, string> tableNamesDic)
        {
            return AccTreeData.GetKeywordIdByUnitId(accid, planID, unitID, tableNamesDic);
        }

        public DataTable GetIdeaIdByUnitId(int accid, long planID, long unitID, Dictionary<int, string> tableNamesDic)
        {
            return AccTreeData.GetIdeaIdByUnitId(accid, planID, unitID, tableNamesDic);
        }

    }
}
