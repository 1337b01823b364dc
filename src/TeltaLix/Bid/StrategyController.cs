/*
 * Prepares keyword selections for bid strategies. It parses tab-separated lines that name a
 * keyword, optionally preceded by account, plan and unit, and finds matching keyword rows in the
 * data of each active, downloaded account. GetKeywordTable first builds an account-name filter
 * from the lines, then for each account ensures the description indexes exist and queries rows by
 * keyword; GetDesignateRows narrows those rows by plan and unit. SaveData groups checked items by
 * account before storing them, and SetRegionMappingToSettingDB writes the scheme-to-region map
 * back to the settings database. Most methods log errors and return a partial or default result
 * instead of throwing.
 */
using AGBaseDao.agdata;
using AGBaseDao.Utils;
using AGBaseEntity.Entity;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using TeltaLix.Interface;
using GarraVia.Entity;
using AGBidHelper.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
namespace TeltaLix.Bid
{
    public class StrategyController
    {
        private BaseAgdata agData = null;
        private IInfo baiduInfo = null;

        public StrategyController()
        {
            // Opens the agdata store with the shared database name and password constants; every
            // keyword query below goes through this one instance.
            agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
            baiduInfo = AppCommonSettingsHelper.GetInstance().GetInfoService((int)SEAPICommons.common.SearchEngine.Baidu);
        }

        /// <summary>
        /// key:AccountName
        /// </summary>
        /// <param name="keywordList"></param>
        /// <returns></returns>
        public Dictionary<string, List<DataRow>> GetKeywordTable(List<string> keywordList)
        {
            // Maps each searched account's name to the rows it matched. An account appears only if
            // it is not paused, has its AD table, is downloaded, passes the name filter and raised
            // no error. Example: the single line Acc, P, U, kw (tab-separated) gives the filter
            // {acc}, so only an account named Acc, in any case, is searched, for rows with keyword
            // kw in plan P and unit U.
            Dictionary<string, List<DataRow>> tableDic = new Dictionary<string, List<DataRow>>();
            // Empty when the input is empty or when any line lacks exactly four fields; an empty
            // filter lets every account through the check below.
            Dictionary<string, string> accountNameList = GetAccNameDic_LowerCase(keywordList);
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {
                Dictionary<string, string> keywordDic = null;
                var accountList = BaseGlobalData.GetInstance().AccountList;
                if (accountList != null)
                {
                    int count = accountList.Count;
                    for (int j = 0; j < count; j++)
                    {
                        var accountInfo = accountList[j];
                        List<DataRow> rowList = new List<DataRow>();
                        //判断账户是否是删除状态 百度
                        if (IsADTableExisted(accountInfo.Accid) && !accountInfo.IsPaused)
                        {
                            ////判断是否下载
                            if (agData.IsDownLoadAccount(accountInfo.Accid) && !accountInfo.IsPaused)
                            {
                                if (keywordList != null && keywordList.Count > 0)
                                {
                                    try
                                    {
                                        // Account names are compared in lowercase here, and the
                                        // per-line comparison further down also ignores case.
                                        if (accountNameList.Count == 0 || accountNameList.ContainsKey(accountInfo.Accname.ToLower()))
                                        {
                                            // Both index calls run before the queries, once for
                                            // each account that passes the filter.
                                            CreateDes3Index(accountInfo.Accid);//有可能没创建此索引
                                            agData.CreateKeyworgDesIndexO(accountInfo.Accid);
                                            // Rebuilt for each account, so an identical line is
                                            // queried only once per account, while every account
                                            // still sees every distinct line.
                                            keywordDic = new Dictionary<string, string>();
                                            int keyCount = keywordList.Count;
                                            string accName = null, des1 = null, des2 = null, des3 = null;
                                            string[] desArr = null;
                                            for (int i = 0; i < keyCount; i++)
                                            {
                                                string line = keywordList[i];
                                                if (!keywordDic.ContainsKey(line))
                                                {
                                                    keywordDic.Add(line, line);
                                                    // RemoveEmptyEntries drops empty fields, so a blank
                                                    // account or plan shifts the remaining fields into a
                                                    // different SetDes case. For example, a line of tab,
                                                    // P, tab, U, tab, kw yields three fields and is read
                                                    // as plan, unit and keyword.
                                                    desArr = line.Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                                                    SetDes(desArr, ref accName, ref des1, ref des2, ref des3);
                                                    // Lines with two fields, or with more than four,
                                                    // leave des3 null in SetDes and are skipped here.
                                                    if (desArr != null && !string.IsNullOrEmpty(des3))//是否都不为空
                                                    {
                                                        // This comparison ignores case, matching the
                                                        // lowercase filter above.
                                                        if (accName == null || string.Equals(accountInfo.Accname, accName, StringComparison.OrdinalIgnoreCase))
                                                        {
                                                            List<DataRow> tempList = GetDesignateRows(
                                                                 accountInfo.Accid, des1, des2, des3);
                                                            if (tempList.Count > 0) rowList.AddRange(tempList);
                                                        }
                                                    }
                                                    desArr = null;
                                                }
                                            }
                                            keywordDic = null;
                                            // Added even when rowList is empty, so an account that
                                            // was searched but matched nothing still appears with
                                            // an empty list.
                                            tableDic.Add(accountInfo.Accname, rowList);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        CLLog.Error(ex.Message, ex);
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
            stopwatch.Stop();
            CLLog.Error("在方案向导查找关键词所耗时间:" + stopwatch.ElapsedMilliseconds);
            return tableDic;
        }

        /// <summary>
        /// 根据输入的des1，des2，des3查询关键词
        /// </summary>
        /// <returns></returns>
        private List<DataRow> GetDesignateRows(int accid, string plan, string unit, string keyword)
        {
            // Queries by keyword only, then filters in memory. With no plan, every returned row is
            // kept; otherwise des1 must equal plan and des2 must equal unit, ignoring case.
            // Example: plan P and unit U keep a row with des1 p and des2 u, but drop one with des1
            // p and des2 V.
            List<DataRow> rowList = new List<DataRow>();
            try
            {
                string des1 = string.Empty;//计划
                string des2 = string.Empty;//单元
                string des3 = string.Empty;
                DataTable table = agData.GetKeywordJoinAD1JoinAD2ByDes3(accid, keyword);
                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        des1 = row["des1"].ToString();
                        des2 = row["des2"].ToString();
                        des3 = row["des3"].ToString();
                        if (string.IsNullOrEmpty(plan) || (plan.ToLower() == des1.ToLower() && unit.ToLower() == des2.ToLower()))
                            rowList.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return rowList;
        }
        private Dictionary<string, string> GetAccNameDic_LowerCase(List<string> keywordList)
        {
            // Collects the lowercased first field of each line as an account filter, without
            // duplicates. The filter is all-or-nothing: if any line does not split into exactly
            // four fields, the dictionary is cleared and the scan stops. So mixing a plain keyword
            // line with account lines searches every account.
            Dictionary<string, string> accNameList = new Dictionary<string, string>();
            if (keywordList != null && keywordList.Count > 0)
            {
                int count = keywordList.Count;
                string line = null;
                string[] desArr = null;
                for (int i = 0; i < count; i++)
                {
                    line = keywordList[i];
                    desArr = line.Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (desArr != null)
                    {
                        if (desArr.Length == 4)
                        {
                            string name = desArr[0].ToLower();
                            if (!accNameList.ContainsKey(name))
                                accNameList.Add(name, name);
                        }
                        else
                        {
                            accNameList.Clear();
                            break;
                        }
                    }
                }
            }
            return accNameList;
        }

        private void SetDes(string[] desArr, ref string accName, ref string des1, ref string des2, ref string des3)
        {
            if (desArr != null)
            {
                int length = desArr.Length;
                // Reset inside the null check, so values from the previous line never carry into
                // this one; with a field count other than four, three or one, all four stay null.
                accName = null;
                des1 = null;
                des2 = null;
                des3 = null;
                switch (length)
                {
                    case 4:
                        accName = desArr[0];
                        des1 = desArr[1];
                        des2 = desArr[2];
                        des3 = desArr[3];
                        break;
                    case 3:
                        des1 = desArr[0];
                        des2 = desArr[1];
                        des3 = desArr[2];
                        break;
                    case 1:
                        des3 = desArr[0];
                        break;
                    default:
                        break;
                }

            }
        }
        public bool IsAllChecked(IList<AGEnterpriseKeywordInfo> list, out int checkedCnt, out int accCount)
        {
            // Returns true only when every item is checked; a null or empty list counts as all
            // checked. checkedCnt counts the checked items, and accCount counts the distinct
            // account names among them, compared case-sensitively. Example: three items with two
            // checked, both in account A, give checkedCnt 2, accCount 1 and false.
            bool r = true;
            checkedCnt = 0;
            accCount = 0;
            try
            {
                if (list != null)
                {
                    Dictionary<string, string> accDic = new Dictionary<string, string>();
                    AGEnterpriseKeywordInfo info = null;
                    int count = list.Count;
                    for (int i = 0; i < count; i++)
                    {
                        info = list[i];
                        if (info.Check)
                        {
                            if (!accDic.ContainsKey(info.AccName))
                            {
                                accDic.Add(info.AccName, info.AccName);
                            }
                            checkedCnt++;
                        }
                    }
                    accCount = accDic.Keys.Count;
                    if (checkedCnt < count) r = false;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return r;
        }
        public List<string> GetKeyword(string[] keywordArr)
        {
            // Skips null and empty entries and trims the rest. A whitespace-only entry passes the
            // check and is added as an empty string. GetKeywordTable then skips that entry for
            // lack of a keyword, but because it has zero fields rather than four, it still clears
            // the account filter.
            List<string> keywordList = new List<string>();
            try
            {
                if (keywordArr != null)
                {
                    int count = keywordArr.Length;
                    for (int i = 0; i < count; i++)
                    {
                        if (!string.IsNullOrEmpty(keywordArr[i]))
                        {
                            keywordList.Add(keywordArr[i].Trim());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return keywordList;
        }
        /// <summary>
        /// Sets the scheme id on every item, then saves each account's items in one call. An
        /// account that fails, or an item without an account, doesn't stop the other accounts
        /// from being saved; the result is false when anything was not saved.
        /// </summary>
        public bool SaveData(int scheme, BindingList<AGEnterpriseKeywordInfo> bindingList)
        {
            bool saved = true;
            try
            {
                string accName = null;
                BidController control = new BidController();
                AGEnterpriseKeywordInfo info = null;
                Dictionary<string, IList<AGEnterpriseKeywordInfo>> dic = null;
                if (bindingList != null)
                {
                    dic = new Dictionary<string, IList<AGEnterpriseKeywordInfo>>();
                    int count = bindingList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        info = bindingList[i];
                        // The scheme id is written onto the caller's own items, including items
                        // that are then skipped for having no account.
                        info.ScheamId = scheme;
                        // The dictionary is keyed by the account name as stored, so names that
                        // differ only in case are saved separately.
                        accName = info.AccName;//以账户分类store
                        if (accName == null) { saved = false; continue; }
                        if (!dic.ContainsKey(accName)) dic.Add(accName, new List<AGEnterpriseKeywordInfo>());
                        dic[accName].Add(info);
                    }
                    foreach (string key in dic.Keys)
                    {
                        try
                        {
                            // &= still runs the save for every later account after a failure, so
                            // one failed account only turns the result false.
                            saved &= control.SaveBidStrategy(dic[key], key);
                        }
                        catch (Exception ex)
                        {
                            CLLog.Error(ex.Message, ex);
                            saved = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                saved = false;
            }
            return saved;
        }
        public BindingList<AGEnterpriseKeywordInfo> GetSelected(BindingList<AGEnterpriseKeywordInfo> sourceList,BaseStrategy strategy)
        {
            // Returns a new list holding the checked items of sourceList in their original order.
            // The strategy is set on those same item objects, so sourceList sees the change too.
            // Unchecked items keep whatever strategy they had.
            BindingList<AGEnterpriseKeywordInfo> targetList = new BindingList<AGEnterpriseKeywordInfo>();
            try
            {
                if (sourceList != null && sourceList.Count > 0)
                {
                    int count = sourceList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        AGEnterpriseKeywordInfo info = sourceList[i];
                        if (info.Check)
                        {
                            info.BidStrategy = strategy;
                            targetList.Add(info);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return targetList;
        }
        #region 判断是否表存在
        /// <summary>
        /// 保存方案地域：BaseAppSetting.RegionMapping as "scheme:region" pairs joined by '|', the form
        /// SettingController.InitSettings reads back.
        /// </summary>
        public void SetRegionMappingToSettingDB()
        {
            // Example: scheme 1 mapped to region 3 and scheme 2 mapped to region 5 are stored as
            // 1:3|2:5, in the dictionary's enumeration order. An empty mapping stores an empty
            // string.
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<int, int> pair in BaseAppSetting.GetInstance().RegionMapping)
            {
                pairs.Add(pair.Key + ":" + pair.Value);
            }
            // A separate settings connection is opened just for this write and closed right after
            // it.
            AGBaseDao.agsetting.AgSetting agSetting = new AGBaseDao.agsetting.AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);
            agSetting.SetSettingInfo(new TeltaLix.Common.SettingController().GetSettingsInfo("RegionMapping", string.Join("|", pairs.ToArray())));
            agSetting.Close();
        }

        public void CreateDes3Index(int accid)
        {
            // Delegates to the shared CommonDaoUtil instance; GetKeywordTable calls it before
            // querying each account.
            CommonDaoUtil.GetInstance().CreateDesIndex(accid);
        }
        public bool IsADTableExisted(int accid)
        {
            // GetKeywordTable uses this check to pass over any account for which it returns false.
            return CommonDaoUtil.GetInstance().IsADTableExisted(accid);
        }
        #endregion
    }
}
