/*
 * A single shared instance that holds the 360 account login state, checks edited campaign data
 * before it is accepted, and runs housekeeping for saved records and local data. Login goes in a
 * fixed order: ValidUser fills the request header or the client list, then InitData,
 * InitClientInfoData or InitServiceLoginData records the user, builds the account entry, sets the
 * per-user database paths, loads the account tree and reloads settings. The settings step reads a
 * SQLite table keyed by the current account's cid, so it works only after the account has been set
 * up. The checks for plans, groups, keywords and ideas each gather their messages into a list, and
 * share one length rule and a lazily built set of forbidden characters. The remaining helpers turn
 * an hourly schedule string into a map of days to hours and compare two such maps.
 */
using System;
using System.Collections.Generic;
using NorraTor.Function;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.RENTETIX;
using NorraTor.DataController;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using NorraTor.Entity;
using JalviNor.Entity;
using NorraTor.Common.Config;
using SEAPICommons.API.qihoo;
using NorraTor.Login;

namespace JalviNor.Utils.Commons
{
    /// <summary>
    /// Created only through GetInstance, so every caller shares the same login state, the same
    /// cached forbidden-character sets and the same keep-record period.
    /// </summary>
    public class AG360Utility
    {
        private static AG360Utility unique360Utility;

        /// <summary>
        /// Holds 0, 1 or 2, which deleteRecordsInCustomPeriod turns into one, three or six months.
        /// Any other value makes that method delete nothing.
        /// </summary>
        private int keepRecordPeriod = 0;               //操作记录保存时间

        /// <summary>
        /// Stays null if the constructor could not create it. TransMatchToCHS and TransMatchToENG
        /// then throw a NullReferenceException.
        /// </summary>
        private SEAPICommons.API.qihoo.QihooAPIInfoService infoService = null;

        #region 输入信息的校验
        /// <summary>
        /// These three sets are built on first use by the matching Invalid* method and kept for the
        /// instance's lifetime. Changing a source string takes effect only in a new process.
        /// </summary>
        private Dictionary<char, int> dicKeywordInvalidChars = null;
        private Dictionary<char, int> dicIdeaTitleInvalidChars = null;
        private Dictionary<char, int> dicIdeaDesInvalidChars = null;
        #endregion

        #region 360代理工具登录相关
        /// <summary>
        /// InitAccountData sets only 0, 1 or 3. The value is returned unchanged by InitData and
        /// InitClientInfoData.
        /// </summary>
        private int _initedAccDataType = 0;             //使用非常规账号需要的操作（ 0：不需要操作  1：获取分类 2：选择账号 3：拉取账户树数据 ）
        /// <summary>
        /// Filled through the ref argument of GetClientsByManagerLogin in ValidUser, but only when
        /// IsServiceLogin is true.
        /// </summary>
        private List<SEAPICommons.common.Entity.ClientInfo> clientsInfo = null;

        /// <summary>
        /// Decides which branch ValidUser takes, so it must be set before ValidUser is called.
        /// InitServiceLoginData does nothing unless it is true.
        /// </summary>
        private bool isServiceLogin = false;            //是否为服务商理器登录
        private string managerName = null;              //服务商理器登录名
        private SEAPICommons.common.Entity.ClientInfo clientInfo = null;
        #endregion

        /// <summary>
        /// A failure to create the API service is logged rather than thrown, so GetInstance always
        /// returns an instance.
        /// </summary>
        private AG360Utility()
        {
            try
            {
                infoService = new QihooAPIInfoService();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// The instance is created lazily on the first call and returned on every later call. There
        /// is no lock around the null check.
        /// </summary>
        public static AG360Utility GetInstance()
        {
            if (unique360Utility == null)
            {
                unique360Utility = new AG360Utility();
            }
            return unique360Utility;
        }

        #region 360代理工具登录相关
        public List<SEAPICommons.common.Entity.ClientInfo> ClientsInfo
        {
            get
            {
                return clientsInfo;
            }
        }
        public bool IsServiceLogin
        {
            get
            {
                return isServiceLogin;
            }
            set
            {
                isServiceLogin = value;
            }
        }
        /// <summary>
        /// Set by the login dialog: "1" service provider, "2" mobile, "0" the 360 account itself.
        /// </summary>
        public string LoginType { get; set; }
        public string ManagerName
        {
            get
            {
                return managerName;
            }
            set
            {
                managerName = value;
            }
        }
        public SEAPICommons.common.Entity.ClientInfo ClientInfo
        {
            get
            {
                return clientInfo;
            }
            set
            {
                clientInfo = value;
            }
        }
        #endregion

        /// <summary>
        /// 重新从配置文件读取配置信息
        /// </summary>
        public void ResetSettings()
        {
            // Loads the period saved for the cid of GlobalSetting's QihooAccount. That account is
            // assigned in InitAccountData, which is why the init methods call this last.
            keepRecordPeriod = getSavedKeepRecordPeriod();
        }
        /// <summary>
        /// 保存操作记录的时间（0：一个月 1：三个月 2：六个月）
        /// </summary>
        public int KeepRecordPeriod
        {
            get
            {
                return keepRecordPeriod;
            }
            // The value is stored in memory first and then written to the database. A failed write
            // is only logged, so the in-memory value can differ from the saved one until the next
            // ResetSettings.
            set
            {
                keepRecordPeriod = value;
                setKeepRecordPeriod(value);
            }
        }
        /// <summary>
        /// Upserts one row in the Settings table, keyed by itemType, itemKey and the current
        /// account's cid. It runs a select to see if the row exists, then an update or an insert.
        /// The database is closed in finally even when a statement throws.
        /// </summary>
        private void setKeepRecordPeriod(int period)
        {
            SQLite.SQLite sqlite = null;
            try
            {
                sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
                string sql = string.Format("select 1 from Settings where itemType='360editor' and itemKey='keep_record_period' and cid={0}",
                    GlobalSetting.GetInstance().QihooAccount.Cid);
                DataTable dt = sqlite.GetDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    sqlite.ExecuteNonQuery(string.Format("update Settings set itemValue='{0}' where itemType='360editor' and itemKey='keep_record_period' and cid={1}",
                                                    period, GlobalSetting.GetInstance().QihooAccount.Cid));
                }
                else
                {
                    sqlite.ExecuteNonQuery(string.Format("insert into Settings (id,cid,itemType,itemKey,itemName,itemValue,updateTime) values(null,{0},'{1}','{2}','{3}','{4}',datetime(CURRENT_TIMESTAMP,'localtime'))", 
                                                    GlobalSetting.GetInstance().QihooAccount.Cid, "360editor", "keep_record_period", "保存操作记录时间", period));
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                if (sqlite != null)
                    sqlite.CloseDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
            }
        }
        /// <summary>
        /// Returns 0 when the row is missing, when itemValue is null, when it is not an integer
        /// (TryParse leaves 0), or when the database call throws. So 0, the one-month period, is
        /// the default.
        /// </summary>
        private int getSavedKeepRecordPeriod()
        {
            int period = 0;
            SQLite.SQLite sqlite = null;
            try
            {
                sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
                string sql = string.Format("select * from Settings where itemType='360editor' and itemKey='keep_record_period' and cid={0}",
                    GlobalSetting.GetInstance().QihooAccount.Cid);
                DataTable dt = sqlite.GetDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    if (!dr.IsNull("itemValue")) int.TryParse(dr["itemValue"].ToString(), out period);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                if (sqlite != null)
                    sqlite.CloseDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
            }
            return period;
        }
        public string TransMatchToCHS(string matchType)
        {
            // Passes the match type straight to the API service's Chinese translation.
            return infoService.TransMatchType_CN(matchType);
        }
        public string TransMatchToENG(string matchType)
        {
            // Converts in two steps: first to the service's own match type, then from that to the
            // AG form.
            return infoService.GetAGMatchType(infoService.GetSEMatchType(matchType));
        }
        /// <summary>
        /// 删除记录文件
        /// </summary>
        /// <param name="all">删除所有</param>
        public void DeleteRecordFiles(bool all)
        {
            try
            {
                // With all set, the whole Hist folder under the startup directory is removed,
                // subfolders included. Otherwise only files older than the kept period are
                // deleted.
                string folder = Application.StartupPath + "\\Hist";
                if (all)
                {
                    if (System.IO.Directory.Exists(folder))
                        System.IO.Directory.Delete(folder, true);
                }
                else
                {
                    deleteRecordsInCustomPeriod();
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Takes a cutoff date from keepRecordPeriod, then deletes every file in Hist whose name
        /// carries an older date.
        /// </summary>
        private void deleteRecordsInCustomPeriod()
        {
            try
            {
                // The cutoff is counted from midnight today. With period 1, a file is deleted when
                // its date is earlier than today's date three months back.
                DateTime now = DateTime.Now.Date;
                DateTime dtDelBefore = now;
                if (keepRecordPeriod == 0)
                    dtDelBefore = now.AddMonths(-1);
                else if (keepRecordPeriod == 1)
                    dtDelBefore = now.AddMonths(-3);
                else if (keepRecordPeriod == 2)
                    dtDelBefore = now.AddMonths(-6);
                else
                    return;

                string folder = Application.StartupPath + "\\Hist";
                // If Hist does not exist, GetFiles throws. The outer catch logs the error, and
                // nothing is deleted.
                string[] files = System.IO.Directory.GetFiles(folder);
                if (files != null)
                {
                    int len = files.Length;
                    for (int i = 0; i < len; i++)
                    {
                        string file = files[i];
                        System.IO.FileInfo fInfo = new System.IO.FileInfo(file);
                        // The name is cut up to and including the first dot, then split on '_'.
                        // The third part must begin with eight digits yyyyMMdd. For a name shaped
                        // like a_b_yyyyMMdd.ext that part is yyyyMMdd plus the dot, and only its
                        // first eight characters are read. A name with no dot gives an empty
                        // string and is skipped.
                        string sName = fInfo.Name.Substring(0, fInfo.Name.IndexOf(".") + 1);
                        string[] inames = sName.Split('_');
                        if (inames == null || inames.Length < 3)
                            continue;
                        string date = inames[2];
                        if (date.Length < 8)
                            continue;
                        int y = 0;
                        int.TryParse(date.Substring(0, 4), out y);
                        int m = 0;
                        int.TryParse(date.Substring(4, 2), out m);
                        int d = 0;
                        int.TryParse(date.Substring(6, 2), out d);
                        // If the digits do not form a real date, or did not parse and stayed 0,
                        // this constructor throws. The outer catch then logs it and stops
                        // processing the files that remain.
                        DateTime dt = new DateTime(y, m, d);
                        if (dt.CompareTo(dtDelBefore) < 0)
                        {
                            // A file that cannot be deleted is logged and skipped, and the loop
                            // continues with the next file.
                            try
                            {
                                System.IO.File.Delete(file);
                            }
                            catch (Exception ex)
                            {
                                CLLog.Error(ex.Message, ex);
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
        /// 跳转网页
        /// </summary>
        /// <param name="url"></param>
        public void ForwardToWeb(string url)
        {
            try
            {
                // Always starts iexplore.exe with the URL as its argument, not the system default
                // browser. A start failure is only logged.
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = "iexplore.exe";
                process.StartInfo.Arguments = url;
                process.Start();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        #region 输入信息的前端检验
        /// <summary>
        /// Reads des1, budget, beginTime and endTime from the row and collects one message for each
        /// failed check. The return value is true when at least one check failed, so true means
        /// errors were found. errList is always replaced with a new list.
        /// </summary>
        public bool CheckInputInfo_Plan(DataRow dr, ref List<string> errList)
        {
            string planName = dr["des1"].ToString();
            string planBudget = dr["budget"].ToString();
            errList = new List<string>();
            string errMsg = string.Empty;
            // Each sub-check clears errMsg before it runs, so reusing the same variable across the
            // three calls does not carry an old message forward.
            if (!CheckInputInfo_PlanName(planName, dr.Table, ref errMsg))
            {
                errList.Add(errMsg);
            }
            if (!CheckInputInfo_PlanBudget(planBudget, ref errMsg))
            {
                errList.Add(errMsg);
            }
            if (!CheckInputInfo_PlanTime(dr["beginTime"].ToString(), dr["endTime"].ToString(), ref errMsg))
            {
                errList.Add(errMsg);
            }
            return errList.Count > 0;
        }
        /// <summary>
        /// 计划名称不能为空、不得超过32个字符、不得重复
        /// </summary>
        /// <param name="planName"></param>
        /// <param name="dtPlan"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CheckInputInfo_PlanName(string planName, DataTable dtPlan, ref string errMsg)
        {
            // Length is measured with CheckInputWordlen, where a character above code 255 counts
            // as 2. The 32-unit limit therefore allows 16 Chinese characters or 32 ASCII ones.
            errMsg = string.Empty;
            if (string.IsNullOrEmpty(planName))
            {
                errMsg = "计划名称不能为空";
            }
            else if (!CheckInputWordlen(planName, 32))
            {
                errMsg = "计划名称超过最大字数限制";
            }
            else
            {
                if (dtPlan != null)
                {
                    // Single quotes are doubled so the name can sit inside the quoted literal of
                    // the DataTable.Select filter.
                    planName = planName.Replace("'", "''");
                    DataRow[] drs = dtPlan.Select("des1 = '" + planName + "'");
                    // The table passed in normally holds the row being checked, so one match is
                    // that row itself. A duplicate needs at least two matches.
                    if (drs.Length >= 2)
                    {
                        errMsg = "计划名称已存在";
                    }
                }
            }
            return string.IsNullOrEmpty(errMsg);
        }
        public bool CheckInputInfo_PlanBudget(string budget, ref string errMsg)
        {
            errMsg = string.Empty;
            if (!string.IsNullOrEmpty(budget))
            {
                double price = -1;
                // Non-numeric text is rejected. Accepted values are 0 or 10 through 1000000.
                if (!double.TryParse(budget, out price))
                {
                    errMsg = "每日预算格式不正确";
                }
                else if (price < 0)
                {
                    errMsg = "每日预算不能小于0";
                }
                else if (price > 0 && price < 10)
                {
                    errMsg = "每日预算不能小于10";
                }
                else if (price > 1000000)
                {
                    errMsg = "每日预算不能大于1000000";
                }
            }
            return string.IsNullOrEmpty(errMsg);
        }
        public bool CheckInputInfo_PlanTime(string startTime, string endTime, ref string errMsg)
        {
            errMsg = string.Empty;
            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MinValue;
            // Text that fails to parse leaves DateTime.MinValue. An empty end time means unlimited
            // promotion and passes, an empty start time always passes, and equal dates pass.
            DateTime.TryParse(startTime, out startDate);
            DateTime.TryParse(endTime, out endDate);
            // Example: start yyyy-01-10 and end yyyy-01-05 fails. If the end text is not empty but
            // cannot be parsed, endDate stays MinValue, so any parsed start fails the check.
            if (!string.IsNullOrEmpty(endTime) && startDate > endDate)
            {
                errMsg = "计划结束时间不能小于开始时间";
            }
            return string.IsNullOrEmpty(errMsg);
        }

        /// <summary>
        /// Same pattern as CheckInputInfo_Plan, using des2 as the group name and maxPrice as the
        /// price. It returns true when any check failed.
        /// </summary>
        public bool CheckInputInfo_Group(DataRow dr, ref List<string> errList)
        {
            string planName = dr["des2"].ToString();
            string planBudget = dr["maxPrice"].ToString();
            errList = new List<string>();
            string errMsg = string.Empty;
            if (!CheckInputInfo_GroupName(planName, dr["src1"].ToString(), dr.Table, ref errMsg))
            {
                errList.Add(errMsg);
            }
            if (!CheckInputInfo_GroupMaxPrice(planBudget, ref errMsg))
            {
                errList.Add(errMsg);
            }
            return errList.Count > 0;
        }
        /// <summary>
        /// 推广组名称不能为空、不得超过32个字符、不得重复
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="src1"></param>
        /// <param name="dtGroup"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CheckInputInfo_GroupName(string groupName, string src1, DataTable dtGroup, ref string errMsg)
        {
            errMsg = string.Empty;
            if (string.IsNullOrEmpty(groupName))
            {
                errMsg = "推广组名称不能为空";
            }
            else if (!CheckInputWordlen(groupName, 32))
            {
                errMsg = "推广组名称超过最大字数限制";
            }
            else
            {
                if (dtGroup != null)
                {
                    groupName = groupName.Replace("'", "''");
                    // src1 is placed in the filter without quotes, so it must be text that the
                    // Select expression can compare, such as a number. Only groups under the same
                    // src1 count as duplicates.
                    DataRow[] drs = dtGroup.Select("src1 = " + src1 + " and des2 = '" + groupName + "'");
                    if (drs.Length >= 2)
                    {
                        errMsg = "推广组名称已存在";
                    }
                }
            }
            return string.IsNullOrEmpty(errMsg);
        }
        public bool CheckInputInfo_GroupMaxPrice(string groupMaxPrice, ref string errMsg)
        {
            errMsg = string.Empty;
            if (!string.IsNullOrEmpty(groupMaxPrice))
            {
                double price = -1;
                // If parsing fails, TryParse sets price to 0, so text that is not a number passes
                // as a zero price. Accepted values are 0, or 0.3 through 999.99.
                double.TryParse(groupMaxPrice, out price);
                if (price < 0)
                {
                    errMsg = "推广组价格不能小于0";
                }
                else if (price > 0 && price < 0.3)
                {
                    errMsg = "推广组价格不能小于0.3";
                }
                else if (price > 999.99)
                {
                    errMsg = "推广组价格不能大于999.99";
                }
            }
            return string.IsNullOrEmpty(errMsg);
        }

        /// <summary>
        /// Reads des3, price and url from the row and checks the name, the price and the URL. It
        /// returns true when any check failed.
        /// </summary>
        public bool CheckInputInfo_Keyword(DataRow dr, ref List<string> errList)
        {
            string keyword = dr["des3"].ToString();
            string price = dr["price"].ToString();
            string url = dr["url"].ToString();
            errList = new List<string>();
            string errMsg = string.Empty;
            if (!CheckInputInfo_KeywordName(keyword, dr["src1"].ToString(), dr["src2"].ToString(), dr.Table, ref errMsg))
            {
                errList.Add(errMsg);
            }
            if (!CheckInputInfo_KeywordPrice(price, ref errMsg))
            {
                errList.Add(errMsg);
            }
            if (!CheckInputInfo_KeywordURL(url, ref errMsg))
            {
                errList.Add(errMsg);
            }
            return errList.Count > 0;
        }
        /// <summary>
        /// 关键词名称不能为空、不得超过40个字符、包含不能有非法字符、 不得重复
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <param name="dtKeyword"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CheckInputInfo_KeywordName(string keyword, string src1, string src2, DataTable dtKeyword, ref string errMsg)
        {
            errMsg = string.Empty;
            if (string.IsNullOrEmpty(keyword))
            {
                errMsg = "关键词名称不能为空";
            }
            else if (!CheckInputWordlen(keyword, 40))
            {
                errMsg = "关键词名称超过最大字数限制";
            }
            else if (!InvalidKeyword(keyword))
            {
                errMsg = "关键词名称包含非法字符";
            }
            else
            {
                if (dtKeyword != null)
                {
                    // Makes the duplicate comparison case-sensitive, so "Shoe" and "shoe" are
                    // different keywords. The setting stays on the caller's table after this call.
                    dtKeyword.CaseSensitive = true;
                    keyword = keyword.Replace("'", "''");
                    // Only keywords under the same src1 and src2 count as duplicates. As in the
                    // plan check, two or more matches are needed because the row under check is
                    // one of them.
                    DataRow[] drs = dtKeyword.Select("src1 = " + src1 + " and src2 = " + src2 + " and des3 = '" + keyword + "'");
                    if (drs.Length >= 2)
                    {
                        errMsg = "关键词名称已存在";
                    }
                }
            }
            return string.IsNullOrEmpty(errMsg);
        }
        public bool CheckInputInfo_KeywordPrice(string price, ref string errMsg)
        {
            errMsg = string.Empty;
            if (!string.IsNullOrEmpty(price))
            {
                double keyPrice = -1;
                // Text that is not a number parses as 0 and passes. Accepted values are 0, or 0.3
                // through 999.99, the same as the group price.
                double.TryParse(price, out keyPrice);
                if (keyPrice < 0)
                {
                    errMsg = "关键词价格不能小于0";
                }
                else if (keyPrice > 0 && keyPrice < 0.3)
                {
                    errMsg = "关键词价格不能小于0.3";
                }
                else if (keyPrice > 999.99)
                {
                    errMsg = "关键词价格不能大于999.99";
                }
            }
            return string.IsNullOrEmpty(errMsg);
        }
        /// <summary>
        /// 关键词URL校验（可为空、应以http://或以https://开始、链接总长度不能超过长度限制）
        /// </summary>
        /// <param name="url"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CheckInputInfo_KeywordURL(string url, ref string errMsg)
        {
            errMsg = string.Empty;
            // An empty keyword URL is allowed. Only a non-empty URL goes through CheckURL, whose
            // message gets the keyword prefix.
            if (!string.IsNullOrEmpty(url))
            {
                string tips = null;
                if (!CheckURL(url, ref tips))
                {
                    errMsg = "关键词" + tips;
                }
            }
            return string.IsNullOrEmpty(errMsg);
        }

        /// <summary>
        /// Reads des3 (title), des4 (description), url and displayUrl and runs all four idea
        /// checks. It returns true when any check failed.
        /// </summary>
        public bool CheckInputInfo_Idea(DataRow dr, ref List<string> errList)
        {
            string title = dr["des3"].ToString();
            string des = dr["des4"].ToString();
            string url = dr["url"].ToString();
            string displayURL = dr["displayUrl"].ToString();
            errList = new List<string>();
            string errMsg = string.Empty;
            if (!CheckInputInfo_IdeaTitle(title, ref errMsg))
            {
                errList.Add(errMsg);
            }
            if (!CheckInputInfo_IdeaDes(des, ref errMsg))
            {
                errList.Add(errMsg);
            }
            if (!CheckInputInfo_IdeaURL(url, ref errMsg))
            {
                errList.Add(errMsg);
            }
            if (!CheckInputInfo_IdeaDisplayURL(displayURL, ref errMsg))
            {
                errList.Add(errMsg);
            }
            return errList.Count > 0;
        }
        /// <summary>
        /// 创意标题不能为空、标题长度不能超过25个UTF-8字符（包含双引号、撇号、顿号）、包含不能有非法字符
        /// </summary>
        /// <param name="title"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CheckInputInfo_IdeaTitle(string title, ref string errMsg)
        {
            errMsg = string.Empty;
            if (string.IsNullOrEmpty(title))
            {
                errMsg = "创意标题不能为空";
            }
            else if (!CheckInputIdeaTitleLen(title, 50))
            {
                errMsg = "创意标题超过最大字数限制";
            }
            else if (!InvalidIdeaTitle(title))
            {
                errMsg = "创意标题包含非法字符";
            }
            return string.IsNullOrEmpty(errMsg);
        }
        /// <summary>
        /// 创意描述不能为空、描述长度不能超过80个UTF-8字符，包含不能有非法字符
        /// </summary>
        /// <param name="ideaDes"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CheckInputInfo_IdeaDes(string ideaDes, ref string errMsg)
        {
            errMsg = string.Empty;
            if (string.IsNullOrEmpty(ideaDes))
            {
                errMsg = "创意描述不能为空";
            }
            else if (!CheckIdeaDesBreak(ideaDes))
            {
                errMsg = "创意描述不符合格式规范";
            }
            else if (!CheckInputIdeaDesLen(ideaDes, 80))
            {
                errMsg = "创意描述超过最大字数限制";
            }
            else if (!InvalidIdeaDes(ideaDes))
            {
                errMsg = "创意描述包含非法字符";
            }
            return string.IsNullOrEmpty(errMsg);
        }
        /// <summary>
        /// 创意链接不能为空、应以http://或以https://开始、链接总长度不能超过长度限制
        /// </summary>
        /// <param name="url"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CheckInputInfo_IdeaURL(string url, ref string errMsg)
        {
            errMsg = string.Empty;
            // Unlike the keyword URL, an empty link fails here, because CheckURL rejects empty
            // input.
            if (!CheckURL(url, ref errMsg))
            {
                errMsg = "创意链接" + errMsg;
            }
            return string.IsNullOrEmpty(errMsg);
        }
        /// <summary>
        /// 创意显示链接不能为空、应以http://或以https://开始、链接总长度不能超过长度限制
        /// </summary>
        /// <param name="displayURL"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CheckInputInfo_IdeaDisplayURL(string displayURL, ref string errMsg)
        {
            errMsg = string.Empty;
            if (!CheckURL(displayURL, ref errMsg))
            {
                errMsg = "创意显示" + errMsg;
            }
            return string.IsNullOrEmpty(errMsg);
        }
        /// <summary>
        /// Checks run in order and the first failure sets the message: empty, wrong scheme
        /// (case-insensitive), scheme only, longer than 1017 characters, then the pattern in IsURL.
        /// </summary>
        private bool CheckURL(string url, ref string errMsg)
        {
            errMsg = string.Empty;
            if (string.IsNullOrEmpty(url))
            {
                errMsg = "URL不能为空";
            }
            else if (!url.ToLower().StartsWith("http://") && !url.ToLower().StartsWith("https://"))
            {
                errMsg = "URL应以http://或以https://开始";
            }
            else if (url.ToLower() == "http://" || url.ToLower() == "https://")
            {
                errMsg = "URL不能为空";
            }
            else if (url.Length > 1024 - 7)
            {
                errMsg = "URL过长";
            }
            else if (!IsURL(url))
            {
                errMsg = "URL格式错误";
            }
            return string.IsNullOrEmpty(errMsg);
        }
        /// <summary>
        /// 校验URL格式
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public bool IsURL(string source)
        {
            // The host part needs at least four letters, digits, dots or dashes. After that comes
            // an optional '/' or '?' and any printable ASCII. The pattern has no end anchor, so
            // only the start of the string has to match.
            string rule = @"^(http|https)://[-0-9a-zA-Z.]{4,}(/|\?)?[\x21-\x7e]*";
            return System.Text.RegularExpressions.Regex.IsMatch(source, rule, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// 检查输入字符串是否超过限制长度
        /// </summary>
        /// <param name="word"></param>
        /// <param name="maxLen"></param>
        /// <returns></returns>
        private bool CheckInputWordlen(string word, int maxLen)
        {
            if (string.IsNullOrEmpty(word))
                return true;

            int count = 0;
            int bytes = 0;

            foreach (char c in word)
            {
                if (c > 255)
                {
                    bytes++;
                }
                else
                {
                    count++;
                }
            }

            return count + bytes * 2 <= maxLen;
        }
        /// <summary>
        /// 检查创意标题是否超过限制长度
        /// </summary>
        /// <param name="word"></param>
        /// <param name="maxLen"></param>
        /// <returns></returns>
        private bool CheckInputIdeaTitleLen(string word, int maxLen)
        {
            if (string.IsNullOrEmpty(word))
                return true;

            int count = 0;
            int bytes = 0;

            foreach (char c in word)
            {
                if (c > 255)
                {
                    bytes++;
                }
                else if(c != '{' && c != '}')
                {
                    count++;
                }
            }

            return count + bytes * 2 <= maxLen;
        }
        /// <summary>
        /// Like CheckInputIdeaTitleLen, but '^' is skipped as well. The line-break marker in a
        /// description is therefore free.
        /// </summary>
        private bool CheckInputIdeaDesLen(string word, int maxLen)
        {
            if (string.IsNullOrEmpty(word))
                return true;

            int count = 0;
            int bytes = 0;

            foreach (char c in word)
            {
                if (c > 255)
                {
                    bytes++;
                }
                else if (c != '{' && c != '}' && c != '^')
                {
                    count++;
                }
            }

            return count + bytes * 2 <= maxLen;
        }
        /// <summary>
        /// 验证关键词是否合法
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        private bool InvalidKeyword(string keyword)
        {
            if (dicKeywordInvalidChars == null)
            {
                string strInvalidChars = "、 。 • ˉ ˇ ¨ 〃 々 — ～ ‖ … ‘ ’“ ” 〔 〕 〈 〉 《 》 「 」 『 』 〖 〗 【 】 ± × ÷ ∶ ∧ ∨ ∑ ∏ ∪ ∩ ∈ ∷ √ ⊥ ∥ ∠ ⌒ ⊙ ∫ ∮ ≡ ≌ ≈ ∽ ∝ ≠ ≮ ≯ ≤ ≥ ∞ ∵ ∴ ♂ ♀ ° ′ ″ ℃ ＄ ¤ ￠ ￡ ‰ § № ☆ ★ ○ ● ◎ ◇ ◆ □ ■ △ ▲ ※ → ← ↑ ↓ 〓ⅰ ⅱ ⅲ ⅳ ⅴ ⅵ ⅶ ⅷ ⅸ ⅹ⒈ ⒉ ⒊ ⒋ ⒌ ⒍ ⒎ ⒏ ⒐ ⒑ ⒒ ⒓ ⒔ ⒕ ⒖ ⒗ ⒘ ⒙ ⒚ ⒛ ⑴ ⑵ ⑶ ⑷ ⑸ ⑹ ⑺ ⑻ ⑼ ⑽ ⑾ ⑿ ⒀ ⒁ ⒂ ⒃ ⒄ ⒅ ⒆ ⒇ ① ② ③ ④ ⑤ ⑥ ⑦ ⑧ ⑨ ⑩ ㈠ ㈡ ㈢ ㈣ ㈤ ㈥ ㈦ ㈧ ㈨ ㈩ Ⅰ Ⅱ Ⅲ Ⅳ Ⅴ Ⅵ Ⅶ Ⅷ Ⅸ Ⅹ Ⅺ Ⅻ！ ＂ ￥ ％ ＇ （ ） ＊  ： ； ＜ ＝ ＞ ？＠ ［ ＼ ］ ＾ ＿ ｀  ｛ ｜ ｝ ￣ ! \" $ % () * ： ; < = > ? @ [ \\ ] ^ _ { | } ぁ あ ぃ い ぅ う ぇ え ぉ お か が き ぎ く ぐ け げ こ ご さ ざ し じ す ず せ ぜ そ ぞ た だ ち ぢ っ つ づ て で と ど な に ぬ ね の は ば ぱ ひ び ぴ ふ ぶ ぷ へ べ ぺ ほ ぼ ぽ ま み む め も ゃ や ゅ ゆ ょ よ ら り る れ ろ ゎ わ ゐ ゑ を ん ァ ア ィ イ ゥ ウ ェ エ ォ オ カ ガ キ ギ ク グ ケ ゲ コ ゴ サ ザ シ ジ ス ズ セ ゼ ソ ゾ タ ダ チ ヂ ッ ツ ヅ テ デ ト ド ナ ニ ヌ ネ ノ ハ バ パ ヒ ビ ピ フ ブ プ ヘ ベ ペ ホ ボ ポ マ ミ ム メ モ ャ ヤ ュ ユ ョ ヨ ラ リ ル レ ロ ヮ ワ ヰ ヱ ヲ ン ヴ ヵ ヶΑ Β Γ Δ Ε Ζ Η Θ Ι Κ Λ Μ Ν Ξ Ο Π Ρ Σ Τ Υ Φ Χ Ψ Ω︵ ︶ ︹ ︺ ︿ ﹀ ︽ ︾ ﹁ ﹂ ﹃ ﹄ \uE794 \uE795 ︻ ︼ ︷ ︸ ︱ \uE796 ︳ ︴А Б В Г Д Е Ё Ж З И Й К Л М Н О П Р С Т У Ф Х Ц Ч Ш Щ Ъ Ы Ь Э Ю Яа б в г д е ё ж з и й к л м н о п р с т у ф х ц ч ш щ ъ ы ь э ю я㊣ ℡ ㈱ ﹑ ﹔ ﹕ ﹖ ﹗ ﹙ ﹚ ﹛ ﹜ ﹝ ﹞ ﹡﹤ ﹥ ﹦ ﹨ ﹩ ﹪ ﹫";
                // Spaces are removed before the set is built. They only separate the entries, and
                // a space in the keyword is not forbidden by this check.
                strInvalidChars = strInvalidChars.Replace(" ", string.Empty);
                dicKeywordInvalidChars = TransChars(strInvalidChars);
            }
            if (dicKeywordInvalidChars.Count <= 0)
                return true;

            Dictionary<char, int> dicKeyword = TransChars(keyword);
            // Loops over the forbidden set and looks each one up in the keyword's set of distinct
            // characters. The cost grows with the size of the forbidden list, not the length of
            // the keyword.
            foreach (char c in dicKeywordInvalidChars.Keys)
            {
                if (dicKeyword.ContainsKey(c))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 验证创意标题是否合法
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        private bool InvalidIdeaTitle(string title)
        {
            if (dicIdeaTitleInvalidChars == null)
            {
                string strInvalidChars = "# @ $ * 【】『』○●△▲◎☆★◇◆□■▽▼⊙¤";
                strInvalidChars = strInvalidChars.Replace(" ", string.Empty);
                dicIdeaTitleInvalidChars = TransChars(strInvalidChars);
            }
            if (dicIdeaTitleInvalidChars.Count <= 0)
                return true;

            Dictionary<char, int> dicIdeaTitle = TransChars(title);
            foreach (char c in dicIdeaTitleInvalidChars.Keys)
            {
                if (dicIdeaTitle.ContainsKey(c))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 验证创意描述中是否有非法字符
        /// </summary>
        /// <param name="des"></param>
        /// <returns></returns>
        private bool InvalidIdeaDes(string des)
        {
            if (dicIdeaDesInvalidChars == null)
            {
                string strInvalidChars = "【】『』○●△▲◎☆★◇◆□■▽▼⊙¤";
                strInvalidChars = strInvalidChars.Replace(" ", string.Empty);
                dicIdeaDesInvalidChars = TransChars(strInvalidChars);
            }
            if (dicIdeaDesInvalidChars.Count <= 0)
                return true;

            Dictionary<char, int> dicIdeaDes = TransChars(des);
            foreach (char c in dicIdeaDesInvalidChars.Keys)
            {
                if (dicIdeaDes.ContainsKey(c))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 校验创意描述是否符合格式规范
        /// 规则：1、只允许1个“^”；2、“^”前后内容不能超限（20个汉字，40个英文）
        /// </summary>
        /// <param name="des"></param>
        /// <returns></returns>
        private bool CheckIdeaDesBreak(string des)
        {
            // Callers have already rejected null and empty text, so Contains is safe here.
            if (!des.Contains("^"))
                return true;
            string[] segs = des.Split('^');
            if (segs.Length > 2)//只允许存在1个“^”
                return false;
            // Each side is measured with the title rule at 40 units. For example "abc^中文" gives 3
            // and 4 and passes. A description that is just "^" gives two empty sides, which pass.
            if (!CheckInputIdeaTitleLen(segs[0], 40) || !CheckInputIdeaTitleLen(segs[1], 40))//“^”前后内容不能超限（20个汉字，40个英文）
                return false;
            return true;
        }

        /// <summary>
        /// Builds the set of distinct characters in the string. The value is always 1 and is never
        /// read; only the keys are used. Null or empty input gives an empty dictionary.
        /// </summary>
        private Dictionary<char, int> TransChars(string inputString)
        {
            Dictionary<char, int> dicChars = new Dictionary<char, int>();
            if (!string.IsNullOrEmpty(inputString))
            {
                foreach (char c in inputString)
                {
                    if (!dicChars.ContainsKey(c))
                    {
                        dicChars.Add(c, 1);
                    }
                }
            }
            return dicChars;
        }
        #endregion

        public void DeleteAllLocalData()
        {
            BaseDBCommand dbCmd = new BaseDBCommand();
            GlobalSetting gs = GlobalSetting.GetInstance();
            // Walks every entity type from Campaign to Keyword and every alter type from Online to
            // PreAdd by their integer values. Any enum members between those bounds are included.
            // Data is deleted for the current account name.
            for (int accType = (int)AccountEntityType.Campaign; accType <= (int)AccountEntityType.Keyword; accType++)
            {
                for (int alterType = (int)AlterType.Online; alterType <= (int)AlterType.PreAdd; alterType++)
                {
                    dbCmd.DeleteAllInfo(gs.QihooAccount.Accname, accType, alterType);
                }
            }
            // The lowest-ID counter is reset after the local rows are gone.
            gs.CurLowestID = 0;
        }
        /// <summary>
        /// Fills a 360 auth header and either lists the manager's clients or requests an access
        /// token. On success the header becomes GlobalSetting's Header, which
        /// addAccountToCurUserAccountInfo later reads for the token fields.
        /// </summary>
        public bool ValidUser(string userName, string password, ref string errMsg)
        {
            bool ret = false;
            errMsg = string.Empty;
            SEAPICommons.common.SEAuthHeader header = new SEAPICommons.common.SEAuthHeader();
            header.User = userName;
            header.Password = password;
            header.AgentUserName = "<AGENT_USER_NAME>";
            header.AgentPassword = "<AGENT_PASSWORD>";
            header.Se = (int)SEAPICommons.common.SearchEngine.Qihoo;

            string appName = GlobalSetting.ApplicationName;
            string version = NorraTor.Login.Function.GetVersion(GlobalSetting.CurVersion);
            // The client ID is the application name, ".v" and the formatted current version.
            header.ClientID = appName + ".v" + version;
            SEAPICommons.common.BaseService service = new SEAPICommons.common.BaseService();
            if (isServiceLogin)
            {
                // In the service branch the header is not stored in GlobalSetting. Success needs
                // both an empty error message and a non-null client list.
                errMsg = service.GetClientsByManagerLogin(header, ref clientsInfo);
                if (string.IsNullOrEmpty(errMsg) && clientsInfo != null)
                {
                    ret = true;
                }
            }
            else
            {
                ret = service.GetAccessToken(header);
                if (ret)
                {
                    GlobalSetting.GetInstance().Header = header;
                }
                else
                {
                    errMsg = "登录失败";
                }
            }
            return ret;
        }
        /// <summary>
        /// Order matters. addAccountToCurUserAccountInfo sets UserCID, which createAGDataDB uses in
        /// its file names. InitAccountData then sets QihooAccount, which ResetSettings needs for
        /// its cid.
        /// </summary>
        public int InitData(string userName, string password, bool isSavedPassword)
        {
            UserInfoHelper.GetInstance().Account.AuthHeader = new AGAuthHeader();
            UserInfoHelper.GetInstance().Account.AuthHeader.UserID = userName;
            UserInfoHelper.GetInstance().Account.AuthHeader.PassWord = password;
            UserInfoHelper.GetInstance().Account.AuthHeader.IsSavedPassword = isSavedPassword;
            UserInfoHelper.GetInstance().Account.LoginStatus = new NorraTor.Entity.LoginStatus();
            // A null result is treated as a user name seen for the first time, and a new local
            // user is created for it.
            User user = UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers[userName];
            if (user == null)
            {
                // New IDs are one above the highest ID among all known users. With users 1, 2 and
                // 5 the new user gets 6, and with none it gets 1.
                int userID = GetLatestUserID() + 1;
                UserInfoHelper.GetInstance().Account.LoginStatus.UserId = userID;
                user = new User();
                user.UserID = userID;
                user.UserName = userName;
                user.Password = password;
                user.IsSavedPassword = isSavedPassword;
                UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers.Add(user);
            }
            else
            {
                UserInfoHelper.GetInstance().Account.LoginStatus.UserId = user.UserID;
            }

            //保存用户记住密码信息
            NorraTor.Login.Function.UpdateUserInfo(userName);

            addAccountToCurUserAccountInfo(userName, password);

            createAGDataDB();
            InitAccountData();
            GetInstance().ResetSettings();
            return _initedAccDataType;
        }
        /// <summary>
        /// Used when a client of a service account is opened. No password is kept, and the local
        /// user ID comes from the ManagerLogin store instead of the user config. A null client
        /// returns 0 with nothing changed.
        /// </summary>
        public int InitClientInfoData(SEAPICommons.common.Entity.ClientInfo clientInfo)
        {
            if (clientInfo == null)
                return 0;

            UserInfoHelper.GetInstance().Account.AuthHeader = new AGAuthHeader();
            UserInfoHelper.GetInstance().Account.AuthHeader.UserID = clientInfo.Username;
            UserInfoHelper.GetInstance().Account.AuthHeader.PassWord = null;
            UserInfoHelper.GetInstance().Account.AuthHeader.IsSavedPassword = false;

            JalviNor.Dao.ManagerLogin managerLogin = new JalviNor.Dao.ManagerLogin();
            int userID = managerLogin.GetClientDBID(clientInfo.Username);
            if (userID > 0)
            {
                managerLogin.UpdateClientInfoToDB(clientInfo, userID);
            }
            else
            {
                // A client that is not found gets a new ID. ManagerLogin.GetAllUsers runs first,
                // then GetLatestUserID picks the next number from UserConfig.AllUsers.
                managerLogin.GetAllUsers();
                userID = GetLatestUserID() + 1;
                managerLogin.AddClientInfoToDB(clientInfo, userID);
            }
            // The database is closed before any account setup starts. The steps below then follow
            // the same order as in InitData.
            managerLogin.CloseDataBase();

            UserInfoHelper.GetInstance().Account.LoginStatus = new NorraTor.Entity.LoginStatus();
            UserInfoHelper.GetInstance().Account.LoginStatus.UserId = userID;

            addAccountToCurUserAccountInfo(clientInfo.Username, null);

            createAGDataDB();
            InitAccountData();
            GetInstance().ResetSettings();
            return _initedAccDataType;
        }
        /// <summary>
        /// The mobile login (LoginType "2"): the 360 web login has put the account's access token
        /// into the Header, and the account named by the mobile number is set up as a client's.
        /// </summary>
        public int InitMobileAccountData(SEAPICommons.common.Entity.ClientInfo clientInfo)
        {
            return InitClientInfoData(clientInfo);
        }
        /// <summary>
        /// Stores the manager login and the client account information through ManagerLogin, only
        /// when IsServiceLogin is set. It closes the database afterwards.
        /// </summary>
        public void InitServiceLoginData(string userName, string password, bool isSavedPassword)
        {
            if (IsServiceLogin)
            {
                JalviNor.Dao.ManagerLogin managerLogin = new JalviNor.Dao.ManagerLogin();
                managerLogin.AddManagerInfoToDB(userName, password, isSavedPassword);

                managerLogin.GetClientAccountInfo();
                managerLogin.CloseDataBase();
            }
        }
        /// <summary>
        /// Resets the result to 0, clears the API cache and the account tree, then points both
        /// global holders at the first entry of the current account list. That list holds only the
        /// entry added by addAccountToCurUserAccountInfo.
        /// </summary>
        private void InitAccountData()
        {
            _initedAccDataType = 0;
            AGAPICache.ClearAPIsCache();
            AccTreeData.ResetAccData();
            GlobalSetting.GetInstance().QihooAccount = UserInfoHelper.GetInstance().Account.CurUserAccountInfo[0];
            // The main window (FrmMainManage) works on the current account of BaseGlobalData.
            TeltaLix.BaseGlobalData.GetInstance().CurrentAccountInfo = GlobalSetting.GetInstance().QihooAccount;
            AccTreeData.AccountTreeData = AccTreeData.AccountTreeData;
            // If no tree data is held, the result becomes 1. It moves on to 3 only when the
            // download helper reports that the account needs to be synchronized.
            if (!AccTreeData.IsNotNullValue)
            {
                _initedAccDataType = 1;
            }
            if (_initedAccDataType == 1)
            {
                bool blnSynChronousAccount = JalviNor.Dao.DownLoadAccountDaoUtil.GetInstance().IsNeedSychronousAccount();
                if (blnSynChronousAccount)
                {
                    _initedAccDataType = 3;
                }
            }
        }
        private void createAGDataDB()
        {
            // Each of the four database paths is DataPath\BatchData\{prefix}_{UserCID}.db. For
            // UserCID 7 the first is agdata_7.db, so every local user gets separate files.
            Const.DB_AGDATA = string.Format(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\{0}_{1}.db", "agdata", UserInfoHelper.GetInstance().Account.UserCID);
            Const.DB_AGREPORTDATA = string.Format(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\{0}_{1}.db", "agreportdata", UserInfoHelper.GetInstance().Account.UserCID);
            Const.DB_AGTRACKINGDATA = string.Format(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\{0}_{1}.db", "agtrackingdata", UserInfoHelper.GetInstance().Account.UserCID);
            Const.DB_AGBIDDINGRANKDATA = string.Format(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\{0}_{1}.db", "agbiddingrankdata", UserInfoHelper.GetInstance().Account.UserCID);

            // The database files are created only after the paths above are assigned. The
            // application settings are then saved to XML.
            UserInfoHelper.GetInstance().Custom.DBConfig.CreateAGDataDB();

            NorraTor.Common.Config.AGApplicationConfig agAppConfig = new NorraTor.Common.Config.AGApplicationConfig();
            agAppConfig.SaveAGApplicationInfoToXml();
        }
        private void addAccountToCurUserAccountInfo(string userName,string password)
        {
            // UserCID is copied from LoginStatus.UserId, so LoginStatus must be set before this
            // call. The account list is replaced with one Qihoo entry.
            UserInfoHelper.GetInstance().Account.UserCID = UserInfoHelper.GetInstance().Account.LoginStatus.UserId;
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<ZallaBexInfo>();
            ZallaBexInfo cai = new ZallaBexInfo();
            cai.Cid = UserInfoHelper.GetInstance().Account.UserCID;
            cai.Accid = (int)AccountType.QIHOO;
            cai.Accname = userName;
            cai.Accpass = password;
            GlobalSetting gs = GlobalSetting.GetInstance();
            // The token fields come from GlobalSetting's Header. That header is set by ValidUser
            // in the direct-login branch, or by other login code for the other login types.
            cai.Token = gs.Header.Token;
            cai.DeveloperToken = gs.Header.DeveloperToken;
            cai.MediaId = (int)MediaType.Qihoo;
            cai.ChannelTypeId = 1;
            cai.Status = (int)AccountUsedStatus.ACTIVATE;
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo.Add(cai);
        }
        /// <summary>
        /// Returns the highest UserID in AllUsers, or 0 when the list is empty.
        /// </summary>
        public int GetLatestUserID()
        {
            int nLastUserID = 0;
            foreach (User user in UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers)
            {
                if (user.UserID > nLastUserID)
                {
                    nLastUserID = user.UserID;
                }
            }
            return nLastUserID;
        }
        public double RoundDouble(double d)
        {
            // Math.Round with two decimals uses its default midpoint rule, rounding to even. A
            // normal value such as 1.006 gives 1.01.
            return Math.Round(d, 2);
        }
        /// <summary>
        /// Parses a schedule made of day entries separated by '|'. Each entry is
        /// "day;start-end;start-end…", the first item is the key, and each range adds the hours
        /// from start to end inclusive. For example "周一;0-2;8-9" gives 周一 → 0, 1, 2, 8, 9.
        /// </summary>
        public Dictionary<string, List<int>> ConvertToUnpauseDic(string schedule)
        {
            Dictionary<string, List<int>> dic = new Dictionary<string, List<int>>();
            if (!string.IsNullOrEmpty(schedule))
            {
                string[] dayArr = schedule.Split('|');
                int length = dayArr.Length;
                for (int j = 0; j < length; j++)
                {
                    string temp = dayArr[j];
                    string[] hourArr = temp.Split(';');
                    int count = hourArr.Length;
                    string key = null;
                    for (int i = 0; i < count; i++)
                    {
                        if (i == 0)
                        {
                            key = hourArr[i];
                            // A day that repeats is merged into the existing list, and hours
                            // already listed are not added again.
                            if (!dic.ContainsKey(key))
                                dic.Add(key, new List<int>());
                            continue;
                        }
                        string tempVal = hourArr[i];
                        string[] tempTime = tempVal.Split('-');
                        int start = 0;
                        int end = 0;
                        // A range without '-' throws IndexOutOfRangeException here, because
                        // tempTime has only one element. Parts that are not numbers become 0.
                        int.TryParse(tempTime[0], out start);
                        int.TryParse(tempTime[1], out end);
                        for (int p = start; p <= end; p++)
                        {
                            if (!dic[key].Contains(p))
                                dic[key].Add(p);
                        }
                    }
                }
            }
            else
            {
                // An empty or null schedule means every hour of all seven days. All seven keys
                // share this one list object, so changing it through one day changes every day.
                List<int> hourArr = new List<int>();
                for (int m = 0; m < 24; m++)
                {
                    hourArr.Add(m);
                }
                dic.Add("周一", hourArr);
                dic.Add("周二", hourArr);
                dic.Add("周三", hourArr);
                dic.Add("周四", hourArr);
                dic.Add("周五", hourArr);
                dic.Add("周六", hourArr);
                dic.Add("周日", hourArr);
            }
            return dic;

        }
        /// <summary>
        /// Returns true when the two maps differ. That happens when they have different day counts,
        /// when a day is missing from postDic, when a day's hour counts differ, or when a pre hour
        /// is missing from the post list. For example 周一 {1, 2} against {1, 3} is a difference.
        /// </summary>
        public bool IsTimeSlotDiffed(Dictionary<string, List<int>> preDic, Dictionary<string, List<int>> postDic)
        {
            bool blnResult = false;
            if (preDic.Count == postDic.Count)
            {
                List<int> preList;
                List<int> postList;
                foreach (string key in preDic.Keys)
                {
                    if (postDic.ContainsKey(key))
                    {
                        preList = preDic[key];
                        postList = postDic[key];
                        if (preList.Count == postList.Count)
                        {
                            // When the counts are equal, checking only that every pre hour is in
                            // the post list is enough for lists without repeated hours.
                            // ConvertToUnpauseDic never adds repeats.
                            blnResult = preList.Exists(delegate(int h) { return !postList.Contains(h); });
                            if (blnResult)
                            {
                                break;
                            }
                        }
                        else
                        {
                            blnResult = true;
                            break;
                        }
                    }
                    else
                    {
                        blnResult = true;
                        break;
                    }

                }
            }
            else
            {
                blnResult = true;
            }
            return blnResult;

        }
    }
}
