/*
 * Holds process-wide client settings in one lazily created instance: the logged-in account and
 * auth header, the region lookup table, level and operation type codes, and the default budget and
 * maximum bid. Creating the instance loads those two defaults from the database through
 * CommonDaoUtil. The two setters write a new value to the database before they update the
 * in-memory copy. TransNumToChsRegion turns a coded region string into region names, using a
 * dictionary the caller passes in.
 */
using System;
using System.Collections.Generic;
using AGBaseDao.Utils;
using NorraTor.Entity;
using NorraTor.Function;
using SEAPICommons.common;

namespace JalviNor
{
    class GlobalSetting
    {
        public static float CurVersion = 0.9f;
        /// <summary>
        /// The product name the 360 API login sends as its client id (with ".v" and the version).
        /// </summary>
        public static string ApplicationName = "AG360营销助手";
        #region 变量
        /// <summary>
        /// Created by the first GetInstance call and returned by every later call.
        /// </summary>
        private static GlobalSetting uniqueGlobalSetting = null;
        private ZallaBexInfo qihooAccount = null;
        private string qihooAccName = null;
        private SEAuthHeader header = null;
        /// <summary>
        /// These are readonly instance fields rather than constants, so callers read them through
        /// GetInstance().
        /// </summary>
        public readonly int Level_Plan = 1;
        public readonly int Level_Group = 2;
        public readonly int Level_Keyword = 3;
        public readonly int Level_Idea = 4;

        public readonly int OpType_Add = 1;
        public readonly int OpType_Modify = 2;
        public readonly int OpType_Del = 3;

        //---------------------------全局映射实体---------------------------
        public Int64 CurLowestID = 0;//生成数据库人工id时使用，取负数
        /// <summary>
        /// Filled by initDefaultValuesFromDB when the instance is created. If that read throws
        /// before reaching them, they keep their initial 0.
        /// </summary>
        public double DefaultBudget = 0;
        public double DefaultMaxPrice = 0;
        Dictionary<int, NameValuePair> regionDic = null;
        #endregion

        /// <summary>
        /// Private, so the only instance comes from GetInstance. A failing database read is logged
        /// and the instance is still created.
        /// </summary>
        private GlobalSetting()
        {
            try
            {
                initDefaultValuesFromDB();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        public static GlobalSetting GetInstance()
        {
            if (uniqueGlobalSetting == null)
            {
                uniqueGlobalSetting = new GlobalSetting();
            }
            return uniqueGlobalSetting;
        }

        #region 属性

        /// <summary>
        /// 获取客户端登录用户的账户名称
        /// 陪版器中为了使用该账户下的userid，因此改成这样
        /// </summary>
        public string QihooAccName
        {
            set
            {
                qihooAccName = value;
            }
            get
            {
                // Falls back to the account's Accname, so QihooAccount must be set when no name
                // was given.
                if (string.IsNullOrEmpty(qihooAccName))
                    return qihooAccount.Accname;
                else
                    return qihooAccName;
            }
        }

        /// <summary>
        /// 获取客户端登录用户的账户类
        /// </summary>
        public ZallaBexInfo QihooAccount
        {
            set
            {
                qihooAccount = value;
            }
            get
            {
                return qihooAccount;
            }
        }

        /// <summary>
        /// 获取用户信息类
        /// </summary>
        public SEAuthHeader Header
        {
            set
            {
                header = value;
            }
            get
            {
                return header;
            }
        }

        public Dictionary<int,NameValuePair> RegionData
        {
            set
            {
                regionDic = value;
            }
            get
            {
                return regionDic;
            }
        }
        #endregion
        /// <summary>
        /// The database write comes first, so DefaultBudget changes only if the DAO call did not
        /// throw. On failure the error is logged and the old value stays in memory.
        /// </summary>
        public void SetDefaultBudget(double budget)
        {
            try
            {
                CommonDaoUtil daoUtil = CommonDaoUtil.GetInstance();
                daoUtil.SetDefaultBudget(budget);
                DefaultBudget = budget;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Uses the same order as SetDefaultBudget: the stored value is written first, and
        /// DefaultMaxPrice is updated only when that succeeds.
        /// </summary>
        public void SetDefaultMaxPrice(double maxPrice)
        {
            try
            {
                CommonDaoUtil daoUtil = CommonDaoUtil.GetInstance();
                daoUtil.SetDefaultMaxPrice(maxPrice);
                DefaultMaxPrice = maxPrice;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Groups in regionStr are split on '|' and the codes within a group on ';'. Each code
        /// found in the given dictionary, not the RegionData field, becomes its Name, and unknown
        /// codes are dropped. For example, "1;2|3" with 1→A, 2→B and 3→C builds "A;B;", trims it to
        /// "A;B", adds "|" and then "C", and the final '|' is trimmed, giving "A;B|C". The single
        /// code "0" returns 全国 without any lookup.
        /// </summary>
        public String TransNumToChsRegion(string regionStr, Dictionary<int,NameValuePair> regionDic)
        {

            int regionCode = -1;
            string chsRegionStr = string.Empty;
            string[] perGroupStr = null;
            string[] perRegionStr = null;
            if (regionStr == "0")
                chsRegionStr = "全国";
            else
            {
                perGroupStr = regionStr.Split('|');
                foreach (var per in perGroupStr)
                {
                    perRegionStr = per.Split(';');
                    foreach (var code in perRegionStr)
                    {
                        // A code that does not parse sets regionCode to 0, which is then looked up
                        // as key 0.
                        int.TryParse(code, out regionCode);
                        if (regionDic.ContainsKey(regionCode))
                        {
                            chsRegionStr += regionDic[regionCode].Name + ";";
                        }
                    }
                    // TrimEnd acts on the whole accumulated string, so only this group's trailing
                    // ';' is removed. A group with no known codes adds just another '|'.
                    chsRegionStr = chsRegionStr.TrimEnd(';');
                    chsRegionStr += "|";
                }
            }
            // Removes every trailing '|', including those left by empty groups at the end. Empty
            // groups in the middle remain, as in "A||C".
            return chsRegionStr.TrimEnd('|');
        }

        /// <summary>
        /// Reads the itemValue column of the first row of each record. A null or empty table gives
        /// a budget of 0 and a maximum price of 0.3. A conversion error is logged and skips the
        /// remaining assignments.
        /// </summary>
        private void initDefaultValuesFromDB()
        {
            try
            {
                CommonDaoUtil daoUtil = CommonDaoUtil.GetInstance();
                System.Data.DataTable budgetData = daoUtil.GetDefaultBudgetRecord();
                System.Data.DataTable maxData = daoUtil.GetDefaultMaxPriceRecord();

                System.Data.DataRow dr = null;

                if (budgetData != null && budgetData.Rows.Count>0)
                {
                    dr = budgetData.Rows[0];
                    DefaultBudget = Convert.ToDouble(dr["itemValue"]);
                }
                else
                {
                    DefaultBudget = 0;
                }

                if (maxData != null && maxData.Rows.Count > 0)
                {
                    dr = maxData.Rows[0];
                    DefaultMaxPrice = Convert.ToDouble(dr["itemValue"]);
                }
                else
                {
                    DefaultMaxPrice = 0.3;
                }

            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
    }
}
