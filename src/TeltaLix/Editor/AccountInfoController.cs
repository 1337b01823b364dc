/*
 * Loads the current account's balance, daily budget, excluded IPs, regions and sync records into
 * fields, then answers display queries from them. SetAccountInfoToVaribles must run before the IP
 * and region descriptions and the sync methods, since they read the fields it fills. The sync
 * lookups use whichever account BaseGlobalData reports as current at call time. The last-sync text
 * is held separately and is updated only by IsNeedShowGetAccSyncInfo, so GetLastSynchAccountText
 * returns an empty string until that method has found an entry with a parseable time.
 */
using System;
using System.Collections.Generic;

using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Common;
using NorraTor.DDL;
using AGBaseUtils.Utils;

namespace TeltaLix.Editor
{
    public class AccountInfoController
    {
        double accountBudget = 0.0;
        private bool _isInited = false;
        private int[] regionTarget = null;
        private string[] ips = null;
        string str_balance = null;
        string str_dailyBudget = null;

        int budgetType = 0;
        double budget = 0.0;

        string lastSynchAccountText = "";

        /// <summary>
        /// Sync records keyed by account id. Each pair's Value is parsed as the sync time, and its
        /// Name is shown after that time.
        /// </summary>
        Dictionary<int, NameValuePair> accSyncInfoDic = null;

        public void SetAccountInfoToVaribles()
        {
            str_balance = CommonFunc.GetInstance().GetAccountBalance(BaseGlobalData.GetInstance().CurrentAccountInfo);

            // The budget arrives as one string with the type before '|' and the daily amount after
            // it, e.g. "1|300" gives type 1 and daily budget "300".
            string budgetValue = CommonFunc.GetInstance().GetAccountBudget(BaseGlobalData.GetInstance().CurrentAccountInfo);
            CLLog.Error(string.Format("budgetValue={0}", budgetValue));
            string[] tmpStr = budgetValue.Split('|');
            // Requires at least one '|' in the value; otherwise indexing element 1 throws.
            str_dailyBudget = tmpStr[1];
            // If the type part is not an integer, TryParse leaves budgetType at 0.
            int.TryParse(tmpStr[0], out budgetType);

            ips       = CommonFunc.GetInstance().GetAccountExcludeIP(BaseGlobalData.GetInstance().CurrentAccountInfo);
            regionTarget = CommonFunc.GetInstance().GetAccountRegions(BaseGlobalData.GetInstance().CurrentAccountInfo);

            var agdata = new AGBaseDao.agdata.BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
            // The sync methods below look this dictionary up by the account id that is current
            // when they are called.
            accSyncInfoDic = agdata.GetAccountSyncInfoFromDB(BaseGlobalData.GetInstance().CurrentAccountInfo.Accid);
        }
        public string GetExcludeIpDes()
        {
            return AGEditorUtility.GetInstance().GetExcludeIpDescription(this.ips);
        }
        public string GetRegionDes()
        {
            return AGEditorUtility.GetInstance().GetRegionDescription(regionTarget);
        }
        public string GetAccountName()
        {
            return BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
        }

        public string GetAccountStatusDes()
        {
            if (BaseGlobalData.GetInstance().CurrentAccountInfo.IsPaused)
            {
                return "暂停";
            }
            return "启用";
        }
       
        public string GetLastSynchAccountDes()
        {
            var emptyDatetime =  DateTime.MinValue;
            // Returns an empty string when there is no sync entry for the current account. The date
            // shown is the stored sync time, or DateTime.MinValue when it cannot be parsed.
            if (accSyncInfoDic == null || !accSyncInfoDic.ContainsKey(BaseGlobalData.GetInstance().CurrentAccountInfo.Accid))
            {
                return "";
            }
            DateTime.TryParse(accSyncInfoDic[BaseGlobalData.GetInstance().CurrentAccountInfo.Accid].Value.ToString(), out emptyDatetime);
            // Output is the time as yyyy/MM/dd HH:mm, two spaces, then the entry's Name.
            return string.Format("{0}  {1}", emptyDatetime.ToString("yyyy/MM/dd HH:mm"), accSyncInfoDic[BaseGlobalData.GetInstance().CurrentAccountInfo.Accid].Name);
        }

        /// <summary>
        /// True only when an entry exists, its time parses and that time is more than three days
        /// old. For example, a sync 72 hours and one minute ago gives true, and one exactly 72
        /// hours ago gives false. As a side effect it caches the formatted text for
        /// GetLastSynchAccountText, even when it returns false.
        /// </summary>
        public bool IsNeedShowGetAccSyncInfo()
        {
            bool isNeed = false;
            if (accSyncInfoDic != null && accSyncInfoDic.ContainsKey(BaseGlobalData.GetInstance().CurrentAccountInfo.Accid))
            {
                DateTime lastSynchDatetime = DateTime.MinValue;
                if (DateTime.TryParse(accSyncInfoDic[BaseGlobalData.GetInstance().CurrentAccountInfo.Accid].Value.ToString(), out lastSynchDatetime))
                {
                    this.lastSynchAccountText = string.Format("{0}  {1}", lastSynchDatetime.ToString("yyyy/MM/dd HH:mm"), accSyncInfoDic[BaseGlobalData.GetInstance().CurrentAccountInfo.Accid].Name);

                    if (lastSynchDatetime.AddDays(3) < DateTime.Now)
                    {
                        isNeed = true;
                    }
 
                }
            }
            return isNeed;
        }

        /// <summary>
        /// Returns the text cached by the last successful parse in IsNeedShowGetAccSyncInfo. It is
        /// not cleared when a later call finds no entry.
        /// </summary>
        public String GetLastSynchAccountText()
        {
            return this.lastSynchAccountText;
        }
    }
}
