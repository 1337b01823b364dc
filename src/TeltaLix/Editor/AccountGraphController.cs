/*
 * Gathers the current account's balance, budget, excluded IPs, target regions and last sync
 * record, plus its cost data, and turns them into display strings. SetAccountInfoToVaribles fills
 * the cached fields that the Get...Des methods, GetIPs and IsNeedShowGetAccSyncInfo read.
 * SetAccountRegions, SetAccountBudget and SetAccountIPExclude write a change through Function and
 * then reread the account, so the cache holds the server's value. Cost tables come from an
 * ICostDataDownload chosen by the account's search engine and are filled by
 * LoadAccountLatestCostTable. Every account call goes through BaseGlobalData's current account, so
 * the controller follows whichever account is current when the call is made.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Data;
using AGBaseDao.agdata;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using SEAPICommons.common;
using NorraTor.RENTETIX;
using SEAPICommons.common.Entity.baiduV3;
using NorraTor.DataController;
using NorraTor.Interface;
using TeltaLix.Interface;

namespace TeltaLix.Editor
{
    public class AccountGraphController
    {
        #region 成员变量
        /// <summary>
        /// Date range of the cost data. SummerizeCost keeps only rows whose date falls inside it,
        /// bounds included, and GetTimeInternalValueDes displays it. It stays at DateTime.MinValue
        /// until the FromDate setter runs.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;
        private const string col_click = "click";
        private const string col_consume = "cost";
        private const string col_display = "impression";
        private const string col_date = "date";
        private string accountName = null;
        private Thread loadThread = null;
        private DataTable accountTable = null;
        private Dictionary<string, double> _innerXAisDic = null;
        private int[] regionTarget;
        /// <summary>
        /// Excluded IP list shown by GetExcludeIpDes and returned by GetIPs. It holds the single
        /// entry "0" until account info is loaded, and becomes null if the account cannot be read.
        /// </summary>
        private string[] ips = new string[] { "0" };
        private ICostDataDownload costDataUtil = null;
        /// <summary>
        /// Balance as a currency string. It is null after SetAccountInfoToVaribles when the balance
        /// could not be read.
        /// </summary>
        private string str_balance = "";
        /// <summary>
        /// Budget amount as text, which GetBudgetDes parses back to a number; empty means no budget
        /// is known.
        /// </summary>
        private string str_dailyBudget = "";
        /// <summary>
        /// Budget type code read from the account; GetBudgetTitle maps 0, 1 and 2 to a label.
        /// </summary>
        private int budgetType = 0;
        private double budget = 0.0;
        /// <summary>
        /// Only IsNeedShowGetAccSyncInfo sets this. GetLastSynchAccountText returns an empty string
        /// until that method has run and found a sync time it can parse.
        /// </summary>
        private string lastSynchAccountText = "";
        #endregion

        public AccountGraphController()
        {
            // The cost-data downloader is picked by the current account's search engine and bound
            // to that account. LoadAccountLatestCostTable repeats this, so a later change of
            // current account is picked up.
            costDataUtil = AppCommonSettingsHelper.GetInstance()
                                .GetCostDataUtil(BaseGlobalData.GetInstance().CurrentAccountInfo.SE);

            costDataUtil.AccountInfo = BaseGlobalData.GetInstance().CurrentAccountInfo;
        }

        //消费数据的开始时间
        public DateTime FromDate
        {
            set { fromDate = value; }
            get { return fromDate; }
        }
        //消费数据的结束时间
        public DateTime ToDate
        {
            set { toDate = value; }
            get { return toDate; }
        }

        #region 获取地域投放信息

        /// <summary>
        /// Wraps the single "||"-joined region string in a one-item list.
        /// </summary>
        public List<string> GetRegionTargetList()
        {
            List<string> regList = new List<string>();
            regList.Add(GetRegionTargetString());
            return regList;
        }
        #endregion

        #region 设置账户信息
        /// <summary>
        /// Refreshes the cached account fields from the server in one pass. Any exception is logged
        /// and swallowed, so fields read before the failure keep their new values and the rest keep
        /// their old ones.
        /// </summary>
        public void SetAccountInfoToVaribles()
        {
            //账户的预算，余额，排错等数据
            try
            {
                //账户属性
                SEAccountInfo accountInfo = Function.GetAccountInfo(BaseGlobalData.GetInstance().CurrentAccountInfo);
                // A missing account or a negative balance leaves str_balance null and returns
                // here, before budget, IPs, regions or sync info are touched.
                str_balance = accountInfo != null && accountInfo.Balance >= 0 ? accountInfo.Balance.ToString("C2") : null;
                if (str_balance == null) return;//没取到帐户属性
                // Packs type and amount as "type|amount". For example, BudgetType 1 with Budget
                // 500 gives "1|500", which the split below turns into str_dailyBudget "500" and
                // budgetType 1. This local string hides the double field of the same name, which
                // stays unchanged.
                string budget = accountInfo != null && accountInfo.Budget >= 0 ? accountInfo.BudgetType + "|" + accountInfo.Budget : null;
                string[] budgets = null;
                if ((budgets = budget.Split('|')) != null && budgets.Length > 1)
                {
                    str_dailyBudget = budgets[1];
                    int.TryParse(budgets[0], out budgetType);
                }
                //排错IP列表
                ips = accountInfo != null ? accountInfo.ExcludeIp : null;
                regionTarget = accountInfo != null ? accountInfo.RegionTarget : null;
                AGBaseDao.agdata.BaseAgdata agdataDB = new AGBaseDao.agdata.BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
                // Loads the sync records for this account id from the local database;
                // IsNeedShowGetAccSyncInfo looks the same id up in this dictionary.
                accSyncInfoDic = agdataDB.GetAccountSyncInfoFromDB(BaseGlobalData.GetInstance().CurrentAccountInfo.Accid);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes region ids joined by "||", as GetRegionTargetString builds them, and sends them to
        /// the account. Null or empty input does nothing.
        /// </summary>
        public void SetAccountRegions(string regionIdStr)
        {
            if (!string.IsNullOrEmpty(regionIdStr))
            {
                // ToCharArray turns this into a split on the single '|' character.
                // RemoveEmptyEntries drops the empty piece between each pair, so "1||2||3" gives
                // "1", "2", "3".
                string[] regions = regionIdStr.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                List<int> regValues = new List<int>();
                if (regions != null)
                {
                    foreach (var region in regions)
                    {
                        // A non-numeric piece throws here, before anything is sent.
                        regValues.Add(Convert.ToInt32(region));
                    }
                }
                Function.SetAccountRegion(BaseGlobalData.GetInstance().CurrentAccountInfo, regValues.ToArray());

                // Rereads the account so regionTarget holds what the server now reports, not the
                // ids just sent.
                SEAccountInfo account = Function.GetAccountInfo(BaseGlobalData.GetInstance().CurrentAccountInfo);
                regionTarget = account != null ? account.RegionTarget : null;
            }
        }

        /// <summary>
        /// 设置账户预算
        /// </summary>
        /// <param name="budgetType">预算类型:0-总预算  1-日预算</param>
        /// <param name="budget">预算金额</param>
        public void SetAccountBudget(int budgetType, double budget)
        {
            // The parameters hide the fields of the same name. Those fields change only through
            // ParseBudget on the reread account, and only when the server accepts the change.
            bool result = Function.SetAccountBudget(BaseGlobalData.GetInstance().CurrentAccountInfo, budget, budgetType);
            if (result)
            {
                SEAccountInfo account = Function.GetAccountInfo(BaseGlobalData.GetInstance().CurrentAccountInfo);
                // A negative budget from the server gives null here, and the parse is then
                // skipped.
                string budget1 = account != null && account.Budget >= 0 ? account.BudgetType + "|" + account.Budget : null;
                if (budget1 != null) ParseBudget(budget1);
            }
        }

        public void SetAccountIPExclude(List<string> ipList)
        {
            // Null is ignored; an empty list is sent as the single entry "$" instead of an empty
            // array.
            if (ipList == null) return;
            if (ipList.Count == 0)
            {
                Function.SetAccountIPExclude(BaseGlobalData.GetInstance().CurrentAccountInfo, new string[] { "$" });
            }
            else Function.SetAccountIPExclude(BaseGlobalData.GetInstance().CurrentAccountInfo, ipList.ToArray());

            // Refreshes ips from the server so GetIPs and GetExcludeIpDes reflect the stored list.
            SEAccountInfo account = Function.GetAccountInfo(BaseGlobalData.GetInstance().CurrentAccountInfo);
            ips = account != null ? account.ExcludeIp : null;
        }

        #endregion

        #region 获取账户最近一段时间的消费数据

        /// <summary>
        /// 加载账户的近一段时间的消费数据（推广账户）
        /// </summary>
        public void LoadAccountLatestCostTable(ref DateTime fromDate, ref DateTime toDate)
        {
            // The ref parameters hide the fromDate and toDate fields. Any range that
            // GetLatestCostData writes back reaches the caller's variables, not this controller's
            // fields.
            costDataUtil = AppCommonSettingsHelper.GetInstance()
                                .GetCostDataUtil(BaseGlobalData.GetInstance().CurrentAccountInfo.SE);

            costDataUtil.AccountInfo = BaseGlobalData.GetInstance().CurrentAccountInfo;

            if (costDataUtil != null)
            {
                // Fetches only when the downloader does not already hold data covering the whole
                // range.
                if (!costDataUtil.IsContainsCostData(fromDate, toDate))
                {
                    //目前不做本地数据库缓存，暂时通过直接调用获取。（这里可以品台选择）
                    costDataUtil.GetLatestCostData(ref fromDate, ref toDate);
                }
            }
        }


        #endregion

        #region 计算账户的消费合计数据

        /// <summary>
        /// Sums clicks, impressions and cost over the rows of dt whose date lies within
        /// fromDate..toDate, comparing whole days, and writes the totals and derived rates into dr
        /// as strings. Rows outside the range add nothing, and so does an empty or null table.
        /// </summary>
        private void SummerizeCost(DataTable dt, DataRow dr)
        {
            double click = 0;
            double view = 0;
            double cost = 0.0;
            if (dt != null && dt.Rows.Count > 0)
            {
                DateTime date; int clk; int imp; double consume;
                foreach (DataRow r in dt.Rows)
                {
                    // Reads the "date" column by its literal name, while the other columns use the
                    // col_ constants.
                    date = Convert.ToDateTime(r["date"]).Date;
                    if (date.CompareTo(fromDate.Date) < 0 || date.CompareTo(toDate.Date) > 0)//过滤掉无效的数据
                        continue;
                    clk = Convert.ToInt32(r[col_click]);
                    imp = Convert.ToInt32(r[col_display]);
                    consume = Convert.ToDouble(r[col_consume]);

                    click += clk;
                    view += imp;
                    cost += consume;
                }
            }
            dr["click"] = click.ToString();
            dr["cost"] = cost.ToString("C2");
            dr["view"] = view.ToString();
            // Click rate as a percentage: 5 clicks over 200 impressions is 0.025, shown as 2.50%
            // in P2 format. No impressions gives "0%".
            dr["clickRate"] = view == 0 ? "0%" : ((1.0 * click) / view).ToString("P2");
            // Average price per click: cost 10 over 5 clicks gives 2, formatted as currency. A
            // zero cost is shown as the formatted zero.
            dr["averageClickPrice"] = cost == 0 ? cost.ToString("C2") : (cost / click).ToString("C2");
        }
        #endregion

        /// <summary>
        /// 获取账户最后同步时间区域的表示文字
        /// </summary>
        /// <returns></returns>
        public string GetLastSynchAccountText()
        {
            return lastSynchAccountText;
        }

        #region 账号属性数据(新加)

        public string GetBalanceDes()
        {
            return str_balance;
        }

        /// <summary>
        /// 预算描述
        /// </summary>
        /// <returns></returns>
        public string GetBudgetDes()
        {
            double budget = 0.0;
            // When no budget is known this returns null rather than a label.
            if (string.IsNullOrEmpty(str_dailyBudget)) return null;
            double.TryParse(str_dailyBudget, out budget);
            // A value of 0 is shown as "无限制", and so is text that fails to parse, since TryParse
            // leaves 0. Any other value is shown as currency.
            return budget == 0 ? "无限制" : budget.ToString("c2");
        }

        public string GetExcludeIpDes()
        {
            return AGEditorUtility.GetInstance().GetExcludeIpDescription(ips);
        }

        public string GetRegionDes()
        {
            return AGEditorUtility.GetInstance().GetRegionDescription(regionTarget);
        }

        public string GetRegionTargetString()
        {
            // Returned when no regions are set.
            string regionFilter = "9999999";
            if (regionTarget != null && regionTarget.Length > 0)
            {
                string regionFilter1 = string.Empty;
                // Joins the ids with "||", so [1, 2, 3] gives "1||2||3", the format
                // SetAccountRegions splits.
                for (int i = 0, count = regionTarget.Length; i < count; i++)
                {
                    if (i == 0)
                        regionFilter1 = regionTarget[i].ToString();
                    else
                        regionFilter1 += string.Format("||{0}", regionTarget[i]);
                }
                regionFilter = regionFilter1;
            }
            return regionFilter;
        }

        /// <summary>
        /// 推广账户名称
        /// </summary>
        /// <returns></returns>
        public string GetAccountName()
        {
            return BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
        }

        /// <summary>
        /// 账户状态
        /// </summary>
        /// <returns></returns>
        public string GetAccountStatusDes()
        {
            return BaseGlobalData.GetInstance().CurrentAccountInfo.IsPaused ? "暂停" : "启用";
        }

        public string GetTimeInternalValueDes()
        {
            string time_des = "没有消费数据";
            // If fromDate is still DateTime.MinValue, no range has been set. In this custom format
            // "/" is replaced by the current culture's date separator.
            if (fromDate.CompareTo(DateTime.MinValue) > 0)
                time_des = string.Format("{0:yyyy/MM/dd}-{1:yyyy/MM/dd}", fromDate, toDate);
            return time_des;
        }

        public string GetBudgetTitle()
        {
            string budget = "";
            // Type codes other than 0, 1 and 2 give an empty title.
            if (budgetType == 0)
                budget = "预算：";
            else if (budgetType == 1)
                budget = "日预算：";
            else if (budgetType == 2)
                budget = "周预算：";
            return budget;
        }

        public string[] GetIPs()
        {
            return ips;
        }
        #endregion

        #region 统计相关

        public DataTable GetAccountCostDataPC()
        {
            DataTable cost = null;
            // Null when no downloader exists; otherwise the downloader's current PC table.
            if (costDataUtil != null)
            {
                cost = costDataUtil.AccountCostData_PC;
            }
            return cost;
        }

        //移动设备数据
        public DataTable GetAccountCostDataMobile()
        {
            DataTable cost = null;
            if (costDataUtil != null)
            {
                cost = costDataUtil.AccountCostData_Mobile;
            }
            return cost;
        }

        #endregion

        #region 询问是否获取服务器端的同步账户

        /// <summary>
        /// Decides whether to offer fetching the server's sync data. It returns true only when the
        /// current account has a sync record whose Value parses as a date more than three days
        /// before now. A record from four days ago gives true and sets lastSynchAccountText to its
        /// time and Name; one from two days ago sets the text but gives false. A missing record or
        /// a Value that fails to parse gives false and leaves the text unchanged.
        /// </summary>
        public bool IsNeedShowGetAccSyncInfo()
        {
            bool isNeedShowGetAcc = false;
            if (accSyncInfoDic != null && accSyncInfoDic.ContainsKey(BaseGlobalData.GetInstance().CurrentAccountInfo.Accid))
            {
                DateTime result = DateTime.MinValue;
                if (DateTime.TryParse(accSyncInfoDic[BaseGlobalData.GetInstance().CurrentAccountInfo.Accid].Value.ToString(), out result))
                {
                    lastSynchAccountText = string.Format("{0}  {1}", result.ToString("yyyy/MM/dd HH:mm"), accSyncInfoDic[BaseGlobalData.GetInstance().CurrentAccountInfo.Accid].Name);

                    if (result.AddDays(3) < DateTime.Now)
                    {
                        isNeedShowGetAcc = true;
                    }
                }
            }
            return isNeedShowGetAcc;
        }
        /// <summary>
        /// Sync records keyed by account id. The dictionary starts empty and
        /// SetAccountInfoToVaribles replaces it.
        /// </summary>
        private Dictionary<int, NameValuePair> accSyncInfoDic = new Dictionary<int, NameValuePair>();
        public Dictionary<int, NameValuePair> GetAccSyncInfoDic()
        {
            return accSyncInfoDic;
        }
        #endregion

        #region 内部工具
        /// <summary>
        /// Expects "type|amount" with a '|' present, as SetAccountBudget builds it. For "1|500.5"
        /// it sets budgetType 1, budget 500.5 and str_dailyBudget "500.5". A part that fails to
        /// parse becomes 0.
        /// </summary>
        private void ParseBudget(string value)
        {
            string[] budgets = value.Split('|');
            int.TryParse(budgets[0], out budgetType);
            double.TryParse(budgets[1], out budget);
            str_dailyBudget = budget.ToString();
        }
        #endregion
    }
}
