/*
 * Loads and saves per-user configuration in a local SQLite database. GetUserInfo fills the user
 * collection from the UserInfo table. GetConfig then reads the Settings rows for the logged-in
 * account into that user's SEMSettings, so GetUserInfo has to run first or CurrentUser finds
 * nobody. SaveConfig and updateDomain go the other way: they turn the current user's SEMSettings
 * into one insert, update or delete statement per key and run the batch in one Transaction call.
 * Every public database method opens the shared connection, does its work, logs any exception
 * instead of rethrowing it, and closes the connection in a finally block.
 */
using System;
using System.Collections.Generic;
using NorraTor.Function;
using NorraTor.Entity;
using System.Data.SQLite;
using System.Data;

namespace NorraTor.Common.Config
{
    /// <summary>
    /// 保存配置信息（本地内容均从User的各个属性中获取相关内容）
    /// </summary>
    public class UserConfig
    {
        #region 用户自定义重复通用标记securitycode

        /// <summary>
        /// 用户自定义重复通用标记securitycode
        /// </summary>
        private Dictionary<int, string> generalSignList;

        /// <summary>
        /// 获取用户自定义重复通用标记securitycode
        /// </summary>
        public Dictionary<int, string> GeneralSignList
        {
            // Each read reloads the field from the GeneralSignHelper singleton, so the field only
            // mirrors the helper's Generalstring and never holds a value of its own between reads.
            get
            {
                generalSignList = GeneralSignHelper. GetInstance().Generalstring;
                return generalSignList;
            }
            set
            {
                // The value is written to both the field and the helper, because the getter reads
                // from the helper and would otherwise discard a value set only on the field.
                generalSignList = value;
                GeneralSignHelper.GetInstance().Generalstring = value;
            }
        }
        #endregion

        /// <summary>
        /// 所有用户集合
        /// </summary>
        UserCollection _allUser = new UserCollection();
        /// <summary>
        /// One SQLite wrapper is shared by every method of this instance. Each public method opens
        /// it and closes it again around its own work, so the private helpers assume the database
        /// is already open when they are called.
        /// </summary>
        SQLite.SQLite sqlite = null;
        /// <summary>
        /// Only creates the database wrapper. No data is loaded until GetUserInfo or GetConfig is
        /// called.
        /// </summary>
        public UserConfig()
        {
            this.sqlite = new SQLite.SQLite();
        }

        /// <summary>
        /// 通过GetConfigNoSettings获取用户信息
        /// </summary>
        public void GetUserInfo()
        {
            // Errors are logged and swallowed, so the caller cannot tell a failed load from an
            // empty table. CloseDB still runs in finally even when OpenDB itself threw. Nothing
            // here clears _allUser before rows are added to it.
            try
            {
                //配置不再需要同步服务器
                this.sqlite.OpenDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
                this.selectSQLiteByTableUserInfoNoSettings();
            }
            catch (Exception up)
            {
                CLLog.Error("执行GETConfigNoSettings()时发生错误！", up);
            }
            finally
            {
                this.sqlite.CloseDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
            }
        }

        /// <summary>
        /// Looks the user up in _allUser by the login account's AuthHeader.UserID. Any exception,
        /// such as one from the account chain or from the indexer, is logged and turned into a null
        /// result.
        /// </summary>
        public User CurrentUser
        {
            get
            {
                try
                {
                    if (_allUser != null) 
                    { 
                        return _allUser[Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID]; 
                    }
                }
                catch(Exception ex)
                {
                    CLLog.Error("执行this._allUser[Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID]时发生错误！", ex);  
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the field itself rather than a copy, so changes a caller makes to these users
        /// are what SaveConfig later writes.
        /// </summary>
        public UserCollection AllUsers
        {
            get
            {
                return _allUser;
            }
        }


        /// <summary>
        /// 获得所有用户缓存信息，并分配到字段变量中
        /// </summary>
        public void GetConfig()
        {
            // Reads Settings into CurrentUser. If CurrentUser is null and the Settings table
            // exists, assigning its SEMSettings throws; that exception is caught and logged here,
            // and the database is still closed.
            try
            {
                //配置不再需要同步服务器
                this.sqlite.OpenDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
                this.selectSQLiteByTableUserInfo();
            }
            catch (Exception up)
            {
                CLLog.Error("执行GETConfig()时发生错误！", up);
            }
            finally
            {
                this.sqlite.CloseDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
            }
        }

        /// <summary>
        /// 过期 废弃
        /// </summary>
        public void UpdateUserInfo()
        {
            // updateUserInfo returns null or empty when the UserInfo table is missing, and in that
            // case no statement is executed.
            try
            {
                this.sqlite.OpenDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
                String sqlUpdateUserInfo = this.updateUserInfo();
                if (!String.IsNullOrEmpty(sqlUpdateUserInfo))
                {
                    this.sqlite.ExecuteNonQuery(sqlUpdateUserInfo);
                }
            }
            catch (Exception up)
            {
                CLLog.Error("执行SaveConfig()时发生错误！", up);
            }
            finally
            {
                this.sqlite.CloseDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
            }
        }

        /// <summary>
        /// 保存配置信息
        /// </summary>
        public void SaveConfig()
        {

            // Only the user whose UserName equals the login account's AuthHeader.UserID gets
            // statements, and users with an empty name are skipped. When nothing matches,
            // Transaction is still called, with an empty array.
            try
            {
                List<String> transactionSQLs = new List<string>();
                this.sqlite.OpenDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
                //加上本地化修改配置
                if (_allUser != null) 
                {
                    foreach (User user in _allUser)
                    {
                        if (String.IsNullOrEmpty(user.UserName)) continue;
                        if (user.UserName == Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID)
                        {
                            List<String> updateTableSettings = this.updateTableSettings(user);
                            // updateTableSettings returns null when the Settings table does not
                            // exist, so the null check avoids adding from a missing list.
                            if (updateTableSettings != null && updateTableSettings.Count > 0) transactionSQLs.AddRange(updateTableSettings.ToArray());
                        }
                      
                    }
                }
                this.sqlite.Transaction(transactionSQLs.ToArray(), null);
            }
            catch (Exception up)
            {
                CLLog.Error("执行SaveConfig()时发生错误！", up);
            }
            finally
            {
                this.sqlite.CloseDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
            }
        }

        /// <summary>
        /// 保存域配置信息
        /// </summary>
        public void updateDomain()
        {

            // Does exactly what SaveConfig does. It writes every SEM, GA and Domain key of the
            // current user, not only the domain rows.
            try
            {
                List<String> transactionSQLs = new List<string>();
                this.sqlite.OpenDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
                //加上本地化修改配置
                if (_allUser != null)
                {
                    foreach (User user in _allUser)
                    {
                        if (String.IsNullOrEmpty(user.UserName)) continue;
                        if (user.UserName == Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID)
                        {
                            List<String> updateTableSettings = this.updateTableSettings(user);
                            if (updateTableSettings != null && updateTableSettings.Count > 0) transactionSQLs.AddRange(updateTableSettings.ToArray());
                        }

                    }
                }
                this.sqlite.Transaction(transactionSQLs.ToArray(), null);
            }
            catch (Exception up)
            {
                CLLog.Error("执行SaveConfig()时发生错误！", up);
            }
            finally
            {
                this.sqlite.CloseDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
            }
        }


        /// <summary>
        /// Builds a single statement for the account in LoginStatus.UserId. It inserts a row when
        /// none exists for that userId and updates it otherwise. The update changes loginTime,
        /// savePassword and password but leaves userName as it was first inserted.
        /// </summary>
        private String updateUserInfo()
        {
            if (!this.sqlite.IsTableExisted("UserInfo")) return null;
            int userId = Common.UserInfoHelper.GetInstance().Account.LoginStatus.UserId;
            string userName = Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            string password = Common.UserInfoHelper.GetInstance().Account.AuthHeader.PassWord;
            int isSavedPassword = Common.UserInfoHelper.GetInstance().Account.AuthHeader.IsSavedPassword ? 1 : 0;
            String sql = string.Empty;

               // userId is an int formatted straight into the query, so it needs no quoting.
               DataTable tb= this.sqlite.GetDataTable(String.Format("select * from UserInfo where userId={0}", userId));
               if (tb == null || tb.Rows.Count == 0)
               {
                  
                   userName = NorraTor.Function.CLFunction.GetSQLStringValue(userName);
                   password = NorraTor.Function.CLFunction.GetSQLStringValue(password);
                   // The values are positional: a null first column, then userId, userName,
                   // password, loginTime and savePassword as 1 or 0. loginTime uses the sortable
                   // "s" format, so the text ordering used by the descending loginTime sort when
                   // users are loaded matches chronological order.
                   sql = String.Format("insert into UserInfo VALUES(null,{0},'{1}','{2}','{3}',{4})", userId, userName, password, DateTime.Now.ToString("s"), isSavedPassword);
               
               }
               else
               {
                   password= NorraTor.Function.CLFunction.GetSQLStringValue(password);
                   sql = String.Format("UPDATE UserInfo SET loginTime = '{1}',savePassword = {2},password = '{3}' WHERE userId = {0}", userId, DateTime.Now.ToString("s"), isSavedPassword, password);
               }
            return sql;
        }


        /// <summary>
        /// Returns an insert when no row exists for this cid and itemKey, and an update otherwise.
        /// The check runs when the statement is built, not when the transaction executes, so the
        /// choice reflects the table as it stood before the batch.
        /// </summary>
        private String getUpdateSettingSQL(string itemType, string itemkey, string itemName, string itemValue)
        {
            
            String sql = string.Empty;
            // cid comes from Account.UserCID, which scopes every settings row to the logged-in
            // account.
            int cid = UserInfoHelper.GetInstance().Account.UserCID;
            
            DataTable tb=  this.sqlite.GetDataTable(String.Format("select 1 from Settings where cid={0} and itemKey='{1}'", UserInfoHelper.GetInstance().Account.UserCID, itemkey));
           
            if (tb == null || tb.Rows.Count==0)
            {
                itemValue = NorraTor.Function.CLFunction.GetSQLStringValue(itemValue);
                // Values are positional: null, cid, itemType, itemKey, itemName, itemValue and the
                // time. Only itemValue passes through GetSQLStringValue; itemType, itemKey and
                // itemName are formatted as given.
                sql = String.Format("insert into Settings VALUES(null,{0},'{1}','{2}','{3}','{4}','{5}')", cid, itemType, itemkey, itemName, itemValue, DateTime.Now.ToString("s"));
            }
            else
            {
                itemValue = NorraTor.Function.CLFunction.GetSQLStringValue(itemValue);
                // An update changes only itemValue and updateTime. itemType and itemName keep
                // whatever was stored when the row was first inserted.
                sql = String.Format("UPDATE Settings SET updateTime = '{2}',itemValue = '{3}' WHERE cid = {0} and itemKey = '{1}'", cid, itemkey, DateTime.Now.ToString("s"), itemValue);
            }
            return sql;
        }


        /// <summary>
        /// Deletes one key for the current cid. A key with no row simply matches nothing.
        /// </summary>
        private String getDeleteSettingSQL(string itemkey)
        {
            String sql = String.Format("delete from Settings where cid={0} and itemKey='{1}'", UserInfoHelper.GetInstance().Account.UserCID, itemkey);

            return sql;
        }

        /// <summary>
        /// Collects the statements in a fixed order: SEM keys, the competitor slots, more SEM keys,
        /// GA keys, the numbered domains, then deletes for surplus domains. If any step throws, the
        /// exception is logged and the statements gathered so far are still returned, so the caller
        /// runs that partial batch.
        /// </summary>
        private List<String> updateTableSettings(User user)
        {
            if (!this.sqlite.IsTableExisted("Settings")) return null;
            List<String> transactionSQLs = new List<String>();
            try
            {
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "corpname", "我方名称", user.SEMSettings.CorpName));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "corpsite", "我方网站", user.SEMSettings.CorpSite));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "CheckedSearchEngines", "勾选平台", user.SEMSettings.CheckedSearchEngines));
                // These two flags are stored as "1" or "0", unlike the flags further down, which
                // are stored through bool.ToString.
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "MonitorDesDetailYn", "监测描述详情", user.SEMSettings.MonitorDesDetailYn?"1":"0"));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "MonitorAllDomainsYn", "监测所有结果", user.SEMSettings.MonitorAllDomainsYn ? "1" : "0"));

                //竞争对手
                int competCount = 0;
                if (user.SEMSettings.CompetitorSite != null)
                {
                    // CompetitorSite is one '|'-separated string spread over numbered keys. For
                    // example, "a|b" becomes competitorsite1=a and competitorsite2=b with
                    // competCount 2. An empty string splits into one empty element, so
                    // competitorsite1 is saved with an empty value.
                    string[] comes = user.SEMSettings.CompetitorSite.Split('|');
                    if (comes != null && comes.Length > 0)
                    {
                        competCount = comes.Length;
                        string key;
                        for (int i = 0; i < comes.Length; i++)
                        {
                            // The numbering starts at 1, which matches the sequential counter the
                            // reader uses to rebuild the string.
                            key = "competitorsite" + (i+1).ToString();
                            transactionSQLs.Add(this.getUpdateSettingSQL("SEM", key, "竞争对手网站", comes[i]));
                        }
                    }
                }
                //将其它未添加考核 默认给一个清空 防止数据补删除
                for (int i = competCount; i < 5; i++)
                {
                    // Deletes the slots from competCount+1 up to 5, so sites removed since the
                    // last save do not come back on load. With "a|b", competitorsite3 to
                    // competitorsite5 are deleted; with a null CompetitorSite, all five are
                    // deleted. Slots above 5 are never deleted here.
                    string key = "competitorsite" + (i + 1).ToString();
                    transactionSQLs.Add(this.getDeleteSettingSQL( key));
                }

                // Numbers are stored through ToString and read back with TryParse. Both use the
                // current culture, so a value such as a BidStep with a decimal separator
                // round-trips on the same machine settings.
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "compete", "超过竞争对手", user.SEMSettings.Compete.ToString()));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "bidstep", "调价步长", user.SEMSettings.BidStep.ToString()));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "maxbid", "最高限价", user.SEMSettings.MaxBid.ToString()));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "statustarget", "调整搜索无效目标", user.SEMSettings.StatusTarget.ToString()));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "checkpageno", "排名监测页数", user.SEMSettings.CheckPageNO.ToString()));
                // LeftOnly, IgnoreLeft, IsExistLocal and Rule_forever are bools stored as "True"
                // or "False". The reader accepts them by uppercasing and comparing with "TRUE".
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "leftonly", "只算左侧广告", user.SEMSettings.LeftOnly.ToString()));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "ignoreleft", "不算左侧广告", user.SEMSettings.IgnoreLeft.ToString()));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "isExistLocal", "抓取页面路径", user.SEMSettings.IsExistLocal.ToString()));
                // These rule keys are saved with an empty itemName. Their mixed-case itemKeys,
                // such as Rule_apppage and regionCode, still load because the reader lowercases
                // keys before comparing.
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "ruleno", "", user.SEMSettings.RuleNO.ToString()));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "rule_poslb", "", user.SEMSettings.Rule_poslb.ToString()));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "rule_posub", "", user.SEMSettings.Rule_posub.ToString()));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "rule_seo_p1", "", user.SEMSettings.Rule_seo_p1.ToString()));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "rule_seo_p2", "", user.SEMSettings.Rule_seo_p2.ToString()));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "rule_forever", "", user.SEMSettings.Rule_forever.ToString()));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "Rule_apppage", "", user.SEMSettings.Rule_apppage.ToString()));
                transactionSQLs.Add(this.getUpdateSettingSQL("SEM", "regionCode", "", user.SEMSettings.RegionCode.ToString()));

                // The GA group is stored under itemType "GA". Note that the key "define" holds
                // Define_pc.
                transactionSQLs.Add(this.getUpdateSettingSQL("GA", "source", "广告来源", user.SEMSettings.Source));
                transactionSQLs.Add(this.getUpdateSettingSQL("GA", "medium", "广告媒介", user.SEMSettings.Medium));
                transactionSQLs.Add(this.getUpdateSettingSQL("GA", "term", "广告字词", user.SEMSettings.Term));
                transactionSQLs.Add(this.getUpdateSettingSQL("GA", "content", "广告内容", user.SEMSettings.Content));
                transactionSQLs.Add(this.getUpdateSettingSQL("GA", "campaign", "广告名称", user.SEMSettings.Campaign));
                transactionSQLs.Add(this.getUpdateSettingSQL("GA", "ischecked", "是否选中", user.SEMSettings.IsChecked));
                transactionSQLs.Add(this.getUpdateSettingSQL("GA", "define", "自定义函数", user.SEMSettings.Define_pc));
                transactionSQLs.Add(this.getUpdateSettingSQL("GA", "define_mobile", "自定义函数_移动端", user.SEMSettings.Define_mobile));

                // Domains are numbered from 1 and empty entries are skipped without using a
                // number, so the keys stay contiguous. For example, ["a", "", "b"] gives Domain1=a
                // and Domain2=b and leaves oauthDomainFlag at 3.
                int oauthDomainFlag = 1;
                foreach (string oauthdomain in user.SEMSettings.Domains)
                {
                    if (String.IsNullOrEmpty(oauthdomain)) continue;
                    string tempDomainName = "Domain" + oauthDomainFlag.ToString();
                    transactionSQLs.Add(this.getUpdateSettingSQL("Domain", tempDomainName, "", oauthdomain));
                    oauthDomainFlag++;
                }
                //删除多余的域配置
                DataTable domainTb = this.sqlite.GetDataTable("select cid, itemKey from Settings where itemType='Domain'");
                if (domainTb != null)
                {
                    foreach (DataRow domainRow in domainTb.Rows)
                    {
                        int domainNo;
                        string domainKey = domainRow["itemKey"].ToString();
                        // A row is deleted only when its cid matches, its lowercased key starts
                        // with "domain", and the text after those six characters parses as a
                        // number at or above oauthDomainFlag. For example, stored Domain1 to
                        // Domain4 with two current domains gives a flag of 3, so Domain3 and
                        // Domain4 are deleted. A bare "Domain" key leaves an empty suffix and is
                        // kept.
                        if (domainRow["cid"].ToString() == UserInfoHelper.GetInstance().Account.UserCID.ToString() && domainKey.ToLower().StartsWith("domain") && int.TryParse(domainKey.Substring(6), out domainNo) && domainNo >= oauthDomainFlag)
                        {
                            transactionSQLs.Add(this.getDeleteSettingSQL(domainKey));
                        }
                    }
                }
            }
            catch (Exception up)
            {
                CLLog.Error("执行insertIntoSQLiteByTableSettings()时发生错误！", up);
            }
            return transactionSQLs;
        }

        /// <summary>
        /// Reads only the Settings table, into CurrentUser, and relies on GetUserInfo having
        /// already filled _allUser.
        /// </summary>
        private void selectSQLiteByTableUserInfo()
        {
            this.selectSQLiteByTableSettings(this.CurrentUser);
        }

        /// <summary>
        /// Adds one User per UserInfo row, newest login first. savePassword is true only for the
        /// text "1". When userId does not parse, TryParse sets userCid to 0, so the user gets
        /// UserID 0 rather than the previous row's id.
        /// </summary>
        private void selectSQLiteByTableUserInfoNoSettings()
        {
            if (!this.sqlite.IsTableExisted("UserInfo")) return;
            int userCid = 0;
            DataTable tb = this.sqlite.GetDataTable("select * from UserInfo order by loginTime desc");
            if (tb != null && tb.Rows.Count > 0)
            {
                foreach (DataRow row in tb.Rows)
                {
                    User user = new User();
                    user.UserName = row["userName"].ToString().Trim();
                    user.Password = row["password"].ToString().Trim();
                    user.IsSavedPassword = row["savePassword"].ToString().Trim() == "1" ? true : false;
                    int.TryParse(row["userId"].ToString().Trim(), out userCid);
                    user.UserID = userCid;
                   
                    this._allUser.Add(user);
                }
            }
        }
        /// <summary>
        /// Builds a fresh SEMSettings, so any key with no row keeps whatever a new SEMSettings
        /// holds, and earlier in-memory settings are discarded. Keys are trimmed and lowercased
        /// before matching.
        /// </summary>
        private void selectSQLiteByTableSettings(User user)
        {
            if (!this.sqlite.IsTableExisted("Settings")) return;

            DataTable tb = this.sqlite.GetDataTable(String.Format("select * from Settings where cid={0} and (itemType = 'SEM' or itemType = 'Domain' or itemType = 'GA')",Common.UserInfoHelper.GetInstance().Account.UserCID));
     
            user.SEMSettings = new SEMSettings();
            //用于拼接竞争对手网站的变量
            string competitorsiterep = string.Empty;
            //计数器
            int competitorsiteflag = 1;
            int oauthDomainFlag = 1;
            // Competitor and domain rows match only the next expected number, so the chain depends
            // on row order and stops at the first gap. For example, rows competitorsite1=a and
            // competitorsite2=b build "a|b|"; a competitorsite2 row seen before competitorsite1
            // would be ignored.
            string key = "competitorsite" + competitorsiteflag.ToString();
            string domainflag = "domain" + oauthDomainFlag.ToString();
            string pKey = String.Empty;
            if (tb != null && tb.Rows.Count > 0)
            {
                foreach (DataRow row in tb.Rows)
                {
                    //取小写key
                    pKey = row["itemKey"].ToString().Trim().ToLower();
                    if (pKey == "corpname")
                    {
                        user.SEMSettings.CorpName = row["itemValue"].ToString();
                    }
                    else if (pKey == "corpsite")
                    {
                        user.SEMSettings.CorpSite = row["itemValue"].ToString();
                    }
                    else if (pKey == key)
                    {
                        competitorsiterep += row["itemValue"].ToString() + "|";
                        competitorsiteflag++;
                        key = "competitorsite" + competitorsiteflag.ToString();
                    }
                    else if (pKey == "bidstep")
                    {
                        // TryParse overwrites the initial value, so -1 never reaches the settings.
                        // On a parse failure the property keeps its new-SEMSettings value; the
                        // same holds for the other TryParse branches below.
                        double oBidStep = -1;
                        if (double.TryParse(row["itemValue"].ToString(), out oBidStep))
                        {
                            user.SEMSettings.BidStep = oBidStep;
                        }
                    }
                    else if (pKey == "maxbid")
                    {
                        double oMaxBid = -1;
                        if (double.TryParse(row["itemValue"].ToString(), out oMaxBid))
                        {
                            user.SEMSettings.MaxBid = oMaxBid;
                        }
                    }
                    else if (pKey == "statustarget")
                    {

                        int oStatusTarget = 2;
                        if (int.TryParse(row["itemValue"].ToString(), out oStatusTarget))
                        {
                            user.SEMSettings.StatusTarget = oStatusTarget;
                        }
                    }
                    else if (pKey == "checkpageno")
                    {

                        int oCheckPageNO = 1;
                        if (int.TryParse(row["itemValue"].ToString(), out oCheckPageNO))
                        {
                            user.SEMSettings.CheckPageNO = oCheckPageNO;
                        }
                    }
                    else if (pKey == "leftonly")
                    {
                        // Any text other than "true" in any case, including an empty value,
                        // becomes false.
                        user.SEMSettings.LeftOnly = row["itemValue"].ToString().ToUpper().Trim() == "TRUE" ? true : false;
                    }
                    else if (pKey == "ignoreleft")
                    {
                        user.SEMSettings.IgnoreLeft = row["itemValue"].ToString().ToUpper().Trim() == "TRUE" ? true : false;
                    }
                    else if (pKey == "ruleno")
                    {
                        int ruleNo = 1;
                        if (int.TryParse(row["itemValue"].ToString(), out ruleNo))
                        {
                            user.SEMSettings.RuleNO = ruleNo;
                        }
                    }
                    else if (pKey == "rule_poslb")
                    {
                        int rule_poslb = 1;
                        if (int.TryParse(row["itemValue"].ToString(), out rule_poslb))
                        {
                            user.SEMSettings.Rule_poslb = rule_poslb;
                        }
                    }
                    else if (pKey == "rule_posub")
                    {
                        int rule_posub = 1;
                        if (int.TryParse(row["itemValue"].ToString(), out rule_posub))
                        {
                            user.SEMSettings.Rule_posub = rule_posub;
                        }
                    }
                    else if (pKey == "rule_seo_p1")
                    {
                        int rule_seo_p1 = 1;
                        if (int.TryParse(row["itemValue"].ToString(), out rule_seo_p1))
                        {
                            user.SEMSettings.Rule_seo_p1 = rule_seo_p1;
                        }
                    }
                    else if (pKey == "rule_seo_p2")
                    {
                        int rule_seo_p2 = 1;
                        if (int.TryParse(row["itemValue"].ToString(), out rule_seo_p2))
                        {
                            user.SEMSettings.Rule_seo_p2 = rule_seo_p2;
                        }
                    }
                    else if (pKey == "rule_forever")
                    {
                        user.SEMSettings.Rule_forever = row["itemValue"].ToString().ToUpper().Trim() == "TRUE" ? true : false;
                    }
                    else if (pKey == "rule_apppage")
                    {
                        int rule_apppage = 1;
                        if (int.TryParse(row["itemValue"].ToString(), out rule_apppage))
                        {
                            user.SEMSettings.Rule_apppage = rule_apppage;
                        }
                    }
                    else if (pKey == "regioncode")
                    {
                        // Unlike the branches above, the result is assigned even when parsing
                        // fails, so unreadable text sets RegionCode to 0.
                        int regioncode = 0;
                        int.TryParse(row["itemValue"].ToString(), out regioncode);
                        user.SEMSettings.RegionCode = regioncode;
                    }
                    else if (pKey == "compete")
                    {

                        int oCompete = 1;
                        if (int.TryParse(row["itemValue"].ToString(), out oCompete))
                        {
                            user.SEMSettings.Compete = oCompete;
                        }
                    }
                    else if (pKey == "source")
                    {
                        user.SEMSettings.Source = row["itemValue"].ToString();
                    }
                    else if (pKey == "medium")
                    {
                        user.SEMSettings.Medium = row["itemValue"].ToString();
                    }
                    else if (pKey == "term")
                    {
                        user.SEMSettings.Term = row["itemValue"].ToString();
                    }
                    else if (pKey == "content")
                    {
                        user.SEMSettings.Content = row["itemValue"].ToString();
                    }
                    else if (pKey == "campaign")
                    {
                        user.SEMSettings.Campaign = row["itemValue"].ToString();
                    }
                    else if (pKey == "ischecked")
                    {
                        user.SEMSettings.IsChecked = row["itemValue"].ToString();
                    }
                    else if (pKey == "define")
                    {
                        user.SEMSettings.Define_pc = row["itemValue"].ToString();
                    }
                    else if (pKey == "define_mobile")
                    {
                        user.SEMSettings.Define_mobile = row["itemValue"].ToString();
                    }
                    else if (pKey == "isexistlocal")
                    {
                        user.SEMSettings.IsExistLocal = row["itemValue"].ToString().ToUpper().Trim() == "TRUE" ? true : false;
                    }
                    else if (pKey == domainflag)
                    {
                        // Appends in the order the rows are matched, then advances the expected
                        // key to the next number.
                        user.SEMSettings.Domains.Add(row["itemValue"].ToString());
                        oauthDomainFlag++;
                        domainflag = "domain" + oauthDomainFlag.ToString();
                    }
                    else if (pKey == "checkedsearchengines")
                    {
                        user.SEMSettings.CheckedSearchEngines =  row["itemValue"].ToString();
                    }
                    else if (pKey == "monitordesdetailyn")
                    {
                        // Only the exact text "1" gives true; anything else, including "True",
                        // gives false.
                        user.SEMSettings.MonitorDesDetailYn = (row["itemValue"].ToString() == "1" ? 1 : 0) == 1;
                    }
                    else if (pKey == "monitoralldomainsyn")
                    {
                        user.SEMSettings.MonitorAllDomainsYn = (row["itemValue"].ToString() == "1" ? 1 : 0) == 1;
                    }
                }
                // Removes the trailing separator left by the concatenation, so "a|b|" becomes
                // "a|b". This runs only when rows were found; otherwise CompetitorSite keeps its
                // new-SEMSettings value.
                user.SEMSettings.CompetitorSite = competitorsiterep.TrimEnd('|');
            }
        }
    }

    /// <summary>
    /// Holds static fields shared across the whole process and readable or writable from any code.
    /// The empty constructor means instances carry no state of their own.
    /// </summary>
    public class  globalvar
    {
        public globalvar()
        {
        }
        public static int interval = 15000;
        /// <summary>
        /// 有效期
        /// </summary>
        public static int evalday = 31;
        public static int evalmonth = 12;
        /// <summary>
        /// 有效期
        /// </summary>
        public static int evalyear = 2011;
    }
}
