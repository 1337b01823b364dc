/*
 * Stages advertising account data (plans, units, keywords, creatives, and the sublink, phone and
 * app extensions) as parameterized INSERT statements into a local SQLite database opened once in
 * the constructor. Each public Add method keeps only rows whose account is in the account tree and
 * resolves to an id. It builds one statement and one parameter array per new row and commits the
 * batch with a single sqlite.Transaction call. Four instance dictionaries, used as key sets,
 * remember which account/plan/unit/child combinations this instance has already queued, so later
 * calls skip them. With flag 1, the keyword, creative and extension methods collect missing
 * parents and write them through AddPlanToDB and then AddUnitToDB before committing their own
 * batch, so parent rows are committed first.
 */
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Entity;
using NorraTor.Function;
using SQLite;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
namespace NorraTor.DataController.AccData
{
    class ShenmaDBCommand : AGAccDBCommand
    {
        /// <summary>
        /// Set of "accountId_planId" keys for plans this instance has queued; key and value are the
        /// same string. AddPlanToDB fills it, and the unit and lower-level methods read it to
        /// decide whether a parent plan must be created. Entries are never removed, so they last
        /// for the life of the object.
        /// </summary>
        private Dictionary<string, string> planIDDic = new Dictionary<string, string>();
        /// <summary>
        /// Set of "accountId_planId_unitId" keys, filled only by addUnit. The keyword, creative and
        /// extension methods use it to decide whether a row's unit is already known or must be
        /// created first.
        /// </summary>
        private Dictionary<string, string> unitIDDic = new Dictionary<string, string>();
        /// <summary>
        /// Set of "accountId_planId_unitId_keywordId" keys, filled by addKeyword so this instance
        /// does not queue the same keyword twice.
        /// </summary>
        private Dictionary<string, string> keywordIDDic = new Dictionary<string, string>();
        /// <summary>
        /// Shared by creatives and by the sublink, phone and app extensions. Creative keys carry a
        /// fifth part, the creative's Temp value. The extension keys have four parts, and all three
        /// extension kinds check and add into this one set.
        /// </summary>
        private Dictionary<string, string> creativeIDDic = new Dictionary<string, string>();

        /// <summary>
        /// The one connection used by every Transaction call in this class; it is opened in the
        /// constructor and not closed here.
        /// </summary>
        private SQLite.SQLite sqlite = null;

        /// <summary>
        /// Opens the agent data database when the object is built, so each instance holds its own
        /// open connection before any Add method runs.
        /// </summary>
        public ShenmaDBCommand()
        {
            sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
        }

        #region "Add Plan to DB"

        /// <summary>
        /// Writes plan rows. A plan whose accountId_planId key is already in planIDDic is skipped,
        /// and so is a second copy inside the same list, because the key is added as soon as the
        /// row is queued. All queued rows go in one transaction. Any exception is logged and
        /// swallowed, so callers get no error.
        /// </summary>
        public override void AddPlanToDB(List<OperateInfo> planList)
        {
            // An empty list returns before any table lookup or transaction, and before GC.Collect.
            if (planList.Count <= 0) return;

            // Start values only; each is overwritten for every plan before it is used.
            int account = -1;
            int pause = -1;
            int negativeWordsCount = -1;
            int exactNegativeWordsCount = -1;
            int showProb = 1;
            long src1_planId = -1;
            double planBudget = -1;
            string tableName = null;
            string planDestUrl = null;
            string sql = null;
            string key = null;
            string negativeWords = null;
            string exactNegativeWords = null;
            string regionTarget = null;
            string schedule = null;
            string excludeIp = null;
            string status = string.Empty;
            Dictionary<int, string> dic = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            SQLiteParameter[] par = null;
            try
            {
                // The list is typed as OperateInfo but each element is cast to PlanInfo here; an
                // element of another type throws, and the catch then logs it and the whole batch
                // is lost.
                foreach (PlanInfo plan in planList)
                {
                    // Both the media id and the account name under it must be in the account tree;
                    // otherwise the plan is dropped without logging.
                    if (!AccTreeData.AccNameDic.ContainsKey(plan.MediaID) || !AccTreeData.AccNameDic[plan.MediaID].ContainsKey(plan.AccName))
                    {
                        continue;
                    }

                    // A negative id means the account can't be resolved, and the row is dropped.
                    account = AGAPICache.GetAccID(plan.MediaID, plan.AccName);
                    if (account < 0)
                    {
                        continue;
                    }

                    // dic is new for each call and is handed to getTableName with the account id
                    // and the "AD1" prefix. The returned name is joined into the INSERT text, so
                    // rows for different accounts can go to different tables within one batch.
                    tableName = getTableName(dic, account, "AD1");

                    // A non-numeric plan id is stored as 0 instead of rejecting the row; e.g.
                    // "abc" gives src1 = 0.
                    if (!long.TryParse(plan.ID, out src1_planId))
                    {
                        src1_planId = 0;
                    }
                    // The plan's Name is stored in the des1 column.
                    planDestUrl = plan.Name;
                    // A budget that doesn't parse becomes 0, which the check below turns into
                    // NULL.
                    if (!double.TryParse(plan.Budget, out planBudget))
                    {
                        planBudget = 0;
                    }
                    // The comparison ignores case: "True" or "TRUE" gives 1, and anything else,
                    // including "1" or an empty string, gives 0. A null Pause throws, and the
                    // outer catch then drops the whole batch.
                    pause = ((plan.Pause.ToLower() == "true") ? 1 : 0);
                    negativeWords = plan.NegativeWords;
                    exactNegativeWords = plan.ExactNegativeWords;
                    negativeWordsCount = plan.NegativeWordsCount;
                    exactNegativeWordsCount = plan.ExactNegativeWordsCount;
                    regionTarget = plan.RegionTarget;
                    schedule = plan.Schedule;
                    showProb = plan.ShowProb;
                    excludeIp = plan.ExcludeIp;
                    status = plan.Status;

                    // The key uses the raw plan.ID text, not the parsed number, so "012" and "12"
                    // are different keys even though both store src1 = 12.
                    key = account + "_" + plan.ID;
                    if (!planIDDic.ContainsKey(key))
                    {
                        sql = "INSERT INTO " + tableName + " (cid ,accid ,src1,des1,budget,pause,negativeWords,exactNegativeWords,negativeWordsCount,exactNegativeWordsCount,regionTarget,schedule,showProb,excludeIp,status) VALUES (@cid ,@accid ,@src1,@des1,@budget,@pause,@negativeWords,@exactNegativeWords,@negativeWordsCount,@exactNegativeWordsCount,@regionTarget,@schedule,@showProb,@excludeIp,@status)";
                        sqls.Add(sql);

                        // Fifteen parameters, one per placeholder. sqls and pars must grow
                        // together, because Transaction pairs statement i with parameter array i.
                        par = new SQLiteParameter[15];
                        // cid comes from the account logged in when the row is queued, not from
                        // the plan data.
                        par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
                        par[1] = new SQLiteParameter("accid", account);
                        par[2] = new SQLiteParameter("src1", src1_planId);
                        par[3] = new SQLiteParameter("des1", planDestUrl);
                        // Zero or negative budgets, including unparseable ones, are written as
                        // NULL; e.g. "0" or "-5" give NULL, and "300" gives 300.
                        if (planBudget <= 0)
                        {
                            par[4] = new SQLiteParameter("budget", DBNull.Value);
                        }
                        else
                        {
                            par[4] = new SQLiteParameter("budget", planBudget);
                        }
                        par[5] = new SQLiteParameter("pause", pause);
                        par[6] = new SQLiteParameter("negativeWords", negativeWords);
                        par[7] = new SQLiteParameter("exactNegativeWords", exactNegativeWords);
                        par[8] = new SQLiteParameter("negativeWordsCount", negativeWordsCount);
                        par[9] = new SQLiteParameter("exactNegativeWordsCount", exactNegativeWordsCount);
                        par[10] = new SQLiteParameter("regionTarget", regionTarget);
                        par[11] = new SQLiteParameter("schedule", schedule);
                        par[12] = new SQLiteParameter("showProb", showProb);
                        par[13] = new SQLiteParameter("excludeIp", excludeIp);
                        par[14] = new SQLiteParameter("status", status);
                        pars.Add(par);

                        // The key is recorded as soon as the row is queued, before the transaction
                        // runs, so a later plan with the same key in this list is skipped.
                        planIDDic.Add(key, key);
                    }
                }

                // One transaction for all queued plans. It is called even when every plan was
                // skipped, with empty arrays.
                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (System.Exception ex)
            {
                // Errors from building the batch or from the transaction are only logged; nothing
                // is rethrown.
                CLLog.Error(ex.Message, ex);
            }
            dic = null;
            sqls = null;
            pars = null;
            // Forces a full garbage collection after every non-empty call.
            GC.Collect();
        }

        #endregion

        #region "Add Unit To DB"

        /// <summary>
        /// Writes unit rows. A unit is queued when its plan key is already in planIDDic. When flag
        /// is 1 and the plan is missing, the unit is queued anyway and a default plan is collected,
        /// which AddPlanToDB writes before the unit transaction commits. With any other flag, units
        /// whose plan is unknown are dropped.
        /// </summary>
        public override void AddUnitToDB(List<OperateInfo> unitList, int flag)
        {
            // An empty list returns at once, so no parent plans are created either.
            if (unitList.Count <= 0) return;
            string tableName = string.Empty;
            string creativeStatus = string.Empty;
            Dictionary<int, string> dic = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            // Plans to create for units whose parent plan is not yet known; filled only when flag
            // is 1.
            List<OperateInfo> PlanInfoList = new List<OperateInfo>();
            try
            {
                foreach (UnitInfo unit in unitList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(unit.MediaID) || !AccTreeData.AccNameDic[unit.MediaID].ContainsKey(unit.AccName))
                    {
                        continue;
                    }

                    int account = AGAPICache.GetAccID(unit.MediaID, unit.AccName);
                    if (account < 0)
                    {
                        continue;
                    }

                    // Same table lookup as for plans, with the "AD2" prefix.
                    tableName = getTableName(dic, account, "AD2");

                    // Plan and unit ids that fail to parse are stored as 0.
                    long planId = 0;
                    if (!long.TryParse(unit.PID, out planId))
                    {
                        planId = 0;
                    }
                    long unitId = 0;
                    if (!long.TryParse(unit.ID, out unitId))
                    {
                        unitId = 0;
                    }
                    string unitDestUrl = unit.Name;
                    double unitMaxPrice = 0;
                    // An unparseable max price becomes 0, and addUnit stores 0 or less as NULL.
                    if (!double.TryParse(unit.MaxPrice, out unitMaxPrice))
                    {
                        unitMaxPrice = 0;
                    }
                    int pause;
                    // Same rule as for plans: only a case-insensitive "true" pauses, and a null
                    // Pause throws and loses the batch.
                    if (unit.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }
                    string negativeWords = unit.NegativeWords;
                    string exactNegativeWords = unit.ExactNegativeWords;
                    int negativeWordsCount = unit.NegativeWordsCount;
                    int exactNegativeWordsCount = unit.ExactNegativeWordsCount;
                    creativeStatus = unit.Status;

                    // Keys are built from the raw text ids. The three-part key is what the
                    // keyword, creative and extension code later look up in unitIDDic.
                    string accid_planid = account + "_" + unit.PID;
                    string accid_planid_unitid = account + "_" + unit.PID + "_" + unit.ID;

                    //如果计划相应accid_planid键不存在，则进行新建计划操作
                    if (!planIDDic.ContainsKey(accid_planid) && flag == 1)
                    {
                        // The new plan takes the unit's plan id and plan name.
                        PlanInfo plan = new PlanInfo();
                        plan.AccName = unit.AccName;
                        plan.MediaID = unit.MediaID;
                        plan.ID = unit.PID;
                        plan.Name = unit.PlanName;
                        // The default budget and pause are turned into text because AddPlanToDB
                        // parses them again; a non-positive default budget ends up NULL.
                        plan.Budget = DefaultSettings.GetDefaultPlanBudget(unit.MediaID).ToString();
                        plan.Pause = DefaultSettings.GetDefaultPause(unit.MediaID).ToString();
                        PlanInfoList.Add(plan);
                        addUnit(tableName, sqls, pars, accid_planid_unitid, account, planId, unitId, unitDestUrl, unitMaxPrice, pause, negativeWords, exactNegativeWords, negativeWordsCount, exactNegativeWordsCount, creativeStatus, unit.ADPlatformOS);
                    }

                    //如果计划相应accid_planid键存在，判断是否已加入过添加的列表中且数据库不存在该固有属性
                    if (planIDDic.ContainsKey(accid_planid))
                    {
                        // The two branches can't both run for one unit, because planIDDic doesn't
                        // change until AddPlanToDB runs after the loop.
                        if (!unitIDDic.ContainsKey(accid_planid_unitid))
                        {
                            addUnit(tableName, sqls, pars, accid_planid_unitid, account, planId, unitId, unitDestUrl, unitMaxPrice, pause, negativeWords, exactNegativeWords, negativeWordsCount, exactNegativeWordsCount, creativeStatus, unit.ADPlatformOS);
                        }
                    }
                }
                // Plans are written in their own transaction before the unit transaction below, so
                // unit rows are committed after their parent plans.
                AddPlanToDB(PlanInfoList);

                // Units queued on either path commit together here.
                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (System.Exception ex)
            {
                CLLog.Error("AddUnitToDB()时发生错误！", ex);
            }
            dic = null;
            PlanInfoList = null;
            sqls = null;
            pars = null;
            GC.Collect();
        }

        /// <summary>
        /// Appends one INSERT and its matching 13-element parameter array to the caller's lists,
        /// and records the three-part key in unitIDDic. Nothing touches the database until the
        /// caller runs the transaction. Dictionary.Add throws if the key is already present, and
        /// the callers' catch then logs the error and writes nothing.
        /// </summary>
        private void addUnit(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid, int accid, long src1, long src2, string des2, double maxPrice, int pause, string negativeWords, string exactNegativeWords, int negativeWordsCount, int exactNegativeWordsCount, string status, int adPlatformOS)
        {
            string sql = "INSERT INTO " + tableName + " (cid ,accid ,src1,src2,des2,maxPrice,pause,negativeWords,exactNegativeWords,negativeWordsCount,exactNegativeWordsCount,status,adPlatformOS) VALUES (@cid ,@accid ,@src1,@src2,@des2,@maxPrice,@pause,@negativeWords,@exactNegativeWords,@negativeWordsCount,@exactNegativeWordsCount,@status,@adPlatformOS)";

            sqls.Add(sql);

            SQLiteParameter[] par = new SQLiteParameter[13];
            // cid is read from the current user each time a row is queued.
            par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            par[1] = new SQLiteParameter("accid", accid);
            par[2] = new SQLiteParameter("src1", src1);
            par[3] = new SQLiteParameter("src2", src2);
            par[4] = new SQLiteParameter("des2", des2);
            // A max price of 0 or less is stored as NULL; e.g. 0.5 is stored and 0 becomes NULL.
            if (maxPrice <= 0)
            {
                par[5] = new SQLiteParameter("maxPrice", DBNull.Value);
            }
            else
            {
                par[5] = new SQLiteParameter("maxPrice", maxPrice);
            }
            par[6] = new SQLiteParameter("pause", pause);
            par[7] = new SQLiteParameter("negativeWords", negativeWords);
            par[8] = new SQLiteParameter("exactNegativeWords", exactNegativeWords);
            par[9] = new SQLiteParameter("negativeWordsCount", negativeWordsCount);
            par[10] = new SQLiteParameter("exactNegativeWordsCount", exactNegativeWordsCount);
            par[11] = new SQLiteParameter("status", status);
            par[12] = new SQLiteParameter("adPlatformOS", adPlatformOS);
            pars.Add(par);

            unitIDDic.Add(accid_planid_unitid, accid_planid_unitid);
        }

        #endregion

        #region "Add Keyword To DB"

        /// <summary>
        /// Writes keyword rows. With flag 1, missing plans and units are described from the
        /// keyword's own ids and names, and AddPlanToDB then AddUnitToDB write them before the
        /// keyword transaction. With any other flag, a keyword is kept only if its unit key is
        /// already in unitIDDic.
        /// </summary>
        public override void AddKeywordToDB(List<OperateInfo> keywordList, int flag)
        {
            if (keywordList.Count <= 0) return;

            string tableName;
            Dictionary<int, string> dic = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> planList = new List<OperateInfo>();
            List<OperateInfo> unitList = new List<OperateInfo>();
            try
            {
                foreach (KeyWordInfo key in keywordList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(key.MediaID) || !AccTreeData.AccNameDic[key.MediaID].ContainsKey(key.AccName))
                    {
                        continue;
                    }

                    int account = AGAPICache.GetAccID(key.MediaID, key.AccName);
                    if (account < 0)
                    {
                        continue;
                    }

                    // Keywords go to the table named for the account with the "AD3" prefix.
                    tableName = getTableName(dic, account, "AD3");


                    long planId = 0;
                    if (!long.TryParse(key.PID, out planId))
                    {
                        planId = 0;
                    }
                    long unitId = 0;
                    if (!long.TryParse(key.UID, out unitId))
                    {
                        unitId = 0;
                    }
                    long keywordId = 0;
                    if (!long.TryParse(key.ID, out keywordId))
                    {
                        keywordId = 0;
                    }
                    // The keyword's Name is stored in des3.
                    string destUrl = key.Name;
                    string matchType = key.MatchType;
                    double price = 0;
                    // An unparseable or non-positive price ends up NULL in addKeyword; e.g. "0.8"
                    // is stored and "" becomes NULL.
                    if (!double.TryParse(key.Price, out price))
                    {
                        price = 0;
                    }
                    // mobileUrl holds the destination URL; trackingUrl starts as the keyword's
                    // MobileURL.
                    string mobileUrl = key.MobileDestinationUrl;
                    string trackingUrl = key.MobileURL;
                    // When MobileURL is null or empty, the decoded destination URL is used in its
                    // place, so the mobileURL column is filled whenever a destination exists.
                    if (string.IsNullOrEmpty(trackingUrl))
                    {
                        trackingUrl = NorraTor.Common.Function.DecodeURL(mobileUrl);
                    }
                    int pause;
                    if (key.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }
                    // int.TryParse sets quality to 0 on failure, so the -1 start value is always
                    // replaced; "7" gives 7 and "" gives 0.
                    int quality = -1;
                    int.TryParse(key.Quality, out quality);

                    string status = key.Status;

                    string premium = string.Empty;

                    string accid_planid = account + "_" + key.PID;
                    string accid_planid_unitid = account + "_" + key.PID + "_" + key.UID;
                    // A four-part key built from the raw text ids, used to find duplicate keywords
                    // in keywordIDDic.
                    string accid_planid_unitid_keywordID = account + "_" + key.PID + "_" + key.UID + "_" + key.ID;

                    //如果计划相应accid_planid键不存在，则进行新建计划操作
                    if (!planIDDic.ContainsKey(accid_planid) && flag == 1)
                    {

                        // A missing plan is described from the keyword's plan id and name, with
                        // default budget and pause. The same plan can be collected more than once
                        // in one call, because planIDDic is only updated later; AddPlanToDB keeps
                        // the first copy by key.
                        PlanInfo plan = new PlanInfo();
                        plan.AccName = key.AccName;
                        plan.MediaID = key.MediaID;
                        plan.ID = key.PID;
                        plan.Name = key.PlanName;
                        plan.Budget = DefaultSettings.GetDefaultPlanBudget(key.MediaID).ToString();
                        plan.Pause = DefaultSettings.GetDefaultPause(key.MediaID).ToString();
                        planList.Add(plan);
                    }

                    if (!unitIDDic.ContainsKey(accid_planid_unitid) && flag == 1)
                    {
                        // A missing unit is described from the keyword's ids and names, with
                        // default max price and pause. The keyword is queued in the same step,
                        // because unitIDDic won't contain the unit during this loop.
                        UnitInfo unit = new UnitInfo();
                        unit.AccName = key.AccName;
                        unit.MediaID = key.MediaID;
                        unit.PID = key.PID;
                        unit.PlanName = key.PlanName;
                        unit.ID = key.UID;
                        unit.Name = key.UnitName;
                        unit.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unit.MediaID).ToString();
                        unit.Pause = DefaultSettings.GetDefaultPause(key.MediaID).ToString();
                        unitList.Add(unit);
                        addKeyword(tableName, sqls, pars, accid_planid_unitid_keywordID, account, planId, unitId, keywordId, destUrl, matchType, price, trackingUrl, mobileUrl, pause, quality, status);
                    }

                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        // Reached only for keywords whose unit is already known; it can't overlap
                        // with the branch above, because unitIDDic doesn't change inside the loop.
                        if (!keywordIDDic.ContainsKey(accid_planid_unitid_keywordID))
                        {
                            addKeyword(tableName, sqls, pars, accid_planid_unitid_keywordID, account, planId, unitId, keywordId, destUrl, matchType, price, trackingUrl, mobileUrl, pause, quality, status);
                        }
                    }
                }
                // Parents are written first, plans then units, each in its own transaction.
                // AddPlanToDB must come first so that AddUnitToDB finds the plan keys and queues
                // the units through its known-plan path.
                if (flag == 1)
                {
                    AddPlanToDB(planList);
                    AddUnitToDB(unitList, 1);
                }

                // The keyword batch commits last; if it fails, the plan and unit rows written
                // above stay.
                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (System.Exception ex)
            {
                CLLog.Error("AddKeywordToDB()时发生错误！", ex);
            }
            dic = null;
            planList = null;
            unitList = null;
            sqls = null;
            pars = null;
            GC.Collect();
        }


        /// <summary>
        /// Appends one keyword INSERT with its 13 parameters and records the four-part key. The
        /// caller passes its tracking URL as url, which goes to the mobileURL column, and its
        /// destination URL as trackingUrl, which goes to mobileDestinationUrl.
        /// </summary>
        private void addKeyword(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_keywordID, int accid, long src1, long src2, long src3, string des3, string matchType, double price, string url, string trackingUrl, int pause, int quality, string status)
        {
            // temp is written as the literal 0 in the SQL text for every keyword row, so there are
            // 13 placeholders and not 14.
            string sql = "INSERT INTO " + tableName + " (cid, accid, src1, src2, src3, temp, des3, matchType, price, mobileURL, mobileDestinationUrl,pause, quality,status)  VALUES (@cid, @accid, @src1, @src2, @src3, 0, @des3, @matchType, @price, @mobileURL, @mobileDestinationUrl, @pause, @quality,@status)";
            sqls.Add(sql);

            SQLiteParameter[] par = new SQLiteParameter[13];
            par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            par[1] = new SQLiteParameter("accid", accid);
            par[2] = new SQLiteParameter("src1", src1);
            par[3] = new SQLiteParameter("src2", src2);
            par[4] = new SQLiteParameter("src3", src3);
            par[5] = new SQLiteParameter("des3", des3);
            par[6] = new SQLiteParameter("matchType", matchType);
            // A non-positive price is written as NULL.
            if (price <= 0)
            {
                par[7] = new SQLiteParameter("price", DBNull.Value);
            }
            else
            {
                par[7] = new SQLiteParameter("price", price);
            }
            par[8] = new SQLiteParameter("mobileURL", url);
            par[9] = new SQLiteParameter("mobileDestinationUrl", trackingUrl);
            par[10] = new SQLiteParameter("pause", pause);
            par[11] = new SQLiteParameter("quality", quality);
            par[12] = new SQLiteParameter("status", status);
            pars.Add(par);

            keywordIDDic.Add(accid_planid_unitid_keywordID, accid_planid_unitid_keywordID);
        }
        #endregion

        #region "add Creative to db"
        /// <summary>
        /// Writes creative rows in the same pattern as keywords: default parents are created when
        /// flag is 1, the "Idea" table prefix is used, and creativeIDDic checks for duplicates.
        /// </summary>
        public override void AddCreativeToDB(List<OperateInfo> creativeList, int flag)
        {
            if (creativeList.Count <= 0)
                return;

            string tableName;
            Dictionary<int, string> dic = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> planList = new List<OperateInfo>();
            List<OperateInfo> unitList = new List<OperateInfo>();
            try
            {
                foreach (CreativeInfo creative in creativeList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(creative.MediaID) || !AccTreeData.AccNameDic[creative.MediaID].ContainsKey(creative.AccName))
                    {
                        continue;
                    }

                    int account = AGAPICache.GetAccID(creative.MediaID, creative.AccName);
                    if (account < 0)
                    {
                        continue;
                    }

                    tableName = getTableName(dic, account, "Idea");

                    long planId = 0;
                    if (!long.TryParse(creative.PID, out planId))
                    {
                        planId = 0;
                    }
                    long unitId = 0;
                    if (!long.TryParse(creative.UID, out unitId))
                    {
                        unitId = 0;
                    }
                    long creativeId = 0;
                    if (!long.TryParse(creative.ID, out creativeId))
                    {
                        creativeId = 0;
                    }

                    // The creative's Name becomes des3 and Description1 becomes des4.
                    string creativeTitle = creative.Name;
                    string creativeContent = creative.Description1;
                    string mobileDestinationUrl = creative.MobileDestinationUrl;
                    string mobileDisplayUrl = creative.MobileDisplayUrl;

                    int pause;
                    if (creative.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }
                    string creativeStatus = creative.Status;
                    string creativeTemp = string.Empty;

                    string accid_planid = account + "_" + creative.PID;
                    string accid_planid_unitid = account + "_" + creative.PID + "_" + creative.UID;
                    // Unlike the other child keys, this one adds a fifth part, creative.Temp. Two
                    // creatives with the same ids but different Temp values are both queued, while
                    // the row itself still stores temp as 0.
                    string accid_planid_unitid_creativeID = account + "_" + creative.PID + "_" + creative.UID + "_" + creative.ID + "_" + creative.Temp;

                    //如果相应accid_planid计划键不存在，则进行新建计划操作
                    if (!planIDDic.ContainsKey(accid_planid) && flag == 1)
                    {
                        PlanInfo plan = new PlanInfo();
                        plan.AccName = creative.AccName;
                        plan.MediaID = creative.MediaID;
                        plan.ID = creative.PID;
                        plan.Name = creative.PlanName;
                        plan.Budget = DefaultSettings.GetDefaultPlanBudget(plan.MediaID).ToString();
                        plan.Pause = DefaultSettings.GetDefaultPause(plan.MediaID).ToString();
                        planList.Add(plan);
                    }

                    // As with keywords, the unit is collected and the creative queued at once,
                    // because unitIDDic won't change until AddUnitToDB runs after the loop.
                    if (!unitIDDic.ContainsKey(accid_planid_unitid) && flag == 1)
                    {
                        /*----------------固有属性--unit----------------*/
                        UnitInfo unit = new UnitInfo();
                        unit.AccName = creative.AccName;
                        unit.MediaID = creative.MediaID;
                        unit.PID = creative.PID;
                        unit.PlanName = creative.PlanName;
                        unit.ID = creative.UID;
                        unit.Name = creative.UnitName;
                        unit.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unit.MediaID).ToString();
                        unit.Pause = DefaultSettings.GetDefaultPause(unit.MediaID).ToString();
                        unitList.Add(unit);
                        addCreative(tableName, sqls, pars, accid_planid_unitid_creativeID, account, planId, unitId, creativeId, creativeTitle, creativeContent, pause, creativeStatus, mobileDestinationUrl, mobileDisplayUrl);
                    }

                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_creativeID))
                        {
                            addCreative(tableName, sqls, pars, accid_planid_unitid_creativeID, account, planId, unitId, creativeId, creativeTitle, creativeContent, pause, creativeStatus, mobileDestinationUrl, mobileDisplayUrl);
                        }
                    }
                }

                // Plans before units, and both before the creative transaction, for the same
                // reason as in AddKeywordToDB.
                if (flag == 1)
                {
                    AddPlanToDB(planList);
                    AddUnitToDB(unitList, 1);
                }

                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (System.Exception ex)
            {
                CLLog.Error("AddCreativeToDB()时发生错误！", ex);
            }
            dic = null;
            planList = null;
            unitList = null;
            sqls = null;
            pars = null;
            GC.Collect();
        }

        /// <summary>
        /// Appends one creative INSERT with 11 parameters; temp is the literal 0 in the SQL text.
        /// </summary>
        private void addCreative(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_creativeID, int accid, long src1, long src2, long src3, string des3, string des4, int pause, string status, string mobileDestinationUrl, string mobileDisplayUrl)
        {
            string sql = "INSERT INTO " + tableName + " (cid, accid,src1,src2,src3,temp,des3,des4,mobileDestinationUrl,mobileDisplayUrl,pause,status) VALUES (@cid, @accid,@src1,@src2,@src3,0,@des3,@des4,@mobileDestinationUrl,@mobileDisplayUrl,@pause,@status)";
            sqls.Add(sql);

            SQLiteParameter[] par = new SQLiteParameter[11];
            par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            par[1] = new SQLiteParameter("accid", accid);
            par[2] = new SQLiteParameter("src1", src1);
            par[3] = new SQLiteParameter("src2", src2);
            par[4] = new SQLiteParameter("src3", src3);
            par[5] = new SQLiteParameter("des3", des3);
            par[6] = new SQLiteParameter("des4", des4);
            par[7] = new SQLiteParameter("mobileDestinationUrl", mobileDestinationUrl);
            par[8] = new SQLiteParameter("mobileDisplayUrl", mobileDisplayUrl);
            par[9] = new SQLiteParameter("pause", pause);
            par[10] = new SQLiteParameter("status", status);
            pars.Add(par);

            creativeIDDic.Add(accid_planid_unitid_creativeID, accid_planid_unitid_creativeID);
        }
        #endregion

        #region "Add IdeaPlatform To Db"
        #region "Add Sublink To DB"

        /// <summary>
        /// Writes sublink extension rows to the "ADSUBLINK" table. It creates missing plans and
        /// units when flag is 1 and checks duplicates against creativeIDDic, the set shared with
        /// creatives, phones and apps. This method and the phone and app ones are public methods of
        /// this class, not overrides.
        /// </summary>
        public void AddSublinkInfoToDB(List<OperateInfo> sublinkInfoList, int flag)
        {
            if (sublinkInfoList.Count <= 0) return;

            string tableName;
            Dictionary<int, string> dic = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> planList = new List<OperateInfo>();
            List<OperateInfo> unitList = new List<OperateInfo>();
            try
            {
                foreach (IdeaSubLinkInfo sublinkinfo in sublinkInfoList)
                {
                    // Extension items use the MediaId, PlanID and UnitID properties, but the
                    // filtering and account lookup work as for the other kinds.
                    if (!AccTreeData.AccNameDic.ContainsKey(sublinkinfo.MediaId) || !AccTreeData.AccNameDic[sublinkinfo.MediaId].ContainsKey(sublinkinfo.AccName))
                    {
                        continue;
                    }

                    int account = AGAPICache.GetAccID(sublinkinfo.MediaId, sublinkinfo.AccName);
                    if (account < 0)
                    {
                        continue;
                    }

                    tableName = getTableName(dic, account, "ADSUBLINK");

                    long planId = 0;
                    if (!long.TryParse(sublinkinfo.PlanID, out planId))
                    {
                        planId = 0;
                    }
                    long unitId = 0;
                    if (!long.TryParse(sublinkinfo.UnitID, out unitId))
                    {
                        unitId = 0;
                    }
                    long sublinkId = 0;
                    if (!long.TryParse(sublinkinfo.SublinkId, out sublinkId))
                    {
                        sublinkId = 0;
                    }


                    int pause;
                    if (sublinkinfo.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }
                    string creativeStatus = sublinkinfo.Status;
                    string creativeTemp = string.Empty;

                    string accid_planid = account + "_" + sublinkinfo.PlanID;
                    string accid_planid_unitid = account + "_" + sublinkinfo.PlanID + "_" + sublinkinfo.UnitID;
                    // A four-part key; the phone and app keys have the same shape and go into the
                    // same set.
                    string accid_planid_unitid_sublinkID = account + "_" + sublinkinfo.PlanID + "_" + sublinkinfo.UnitID + "_" + sublinkinfo.SublinkId;

                    //如果相应accid_planid计划键不存在，则进行新建计划操作
                    if (!planIDDic.ContainsKey(accid_planid) && flag == 1)
                    {
                        PlanInfo plan = new PlanInfo();
                        plan.AccName = sublinkinfo.AccName;
                        plan.MediaID = sublinkinfo.MediaId;
                        plan.ID = sublinkinfo.PlanID;
                        plan.Name = sublinkinfo.PlanName;
                        plan.Budget = DefaultSettings.GetDefaultPlanBudget(plan.MediaID).ToString();
                        plan.Pause = DefaultSettings.GetDefaultPause(plan.MediaID).ToString();
                        planList.Add(plan);
                    }

                    if (!unitIDDic.ContainsKey(accid_planid_unitid) && flag == 1)
                    {
                        /*----------------固有属性--unit----------------*/
                        UnitInfo unit = new UnitInfo();
                        unit.AccName = sublinkinfo.AccName;
                        unit.MediaID = sublinkinfo.MediaId;
                        unit.PID = sublinkinfo.PlanID;
                        unit.PlanName = sublinkinfo.PlanName;
                        unit.ID = sublinkinfo.UnitID;
                        unit.Name = sublinkinfo.UnitName;
                        unit.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unit.MediaID).ToString();
                        unit.Pause = DefaultSettings.GetDefaultPause(unit.MediaID).ToString();
                        unitList.Add(unit);
                        // The whole Sublinks array is passed on; addSublinkInfo spreads up to five
                        // entries across fixed columns.
                        addSublinkInfo(tableName, sqls, pars, accid_planid_unitid_sublinkID, account, planId, unitId, sublinkId, sublinkinfo.Sublinks, pause, creativeStatus);
                    }

                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        // The duplicate check uses creativeIDDic, not a set kept only for
                        // sublinks.
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_sublinkID))
                        {
                            addSublinkInfo(tableName, sqls, pars, accid_planid_unitid_sublinkID, account, planId, unitId, sublinkId, sublinkinfo.Sublinks, pause, creativeStatus);
                        }
                    }
                }

                if (flag == 1)
                {
                    AddPlanToDB(planList);
                    AddUnitToDB(unitList, 1);
                }

                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (System.Exception ex)
            {
                CLLog.Error("AddSublinkInfoToDB()时发生错误！", ex);
            }
            dic = null;
            planList = null;
            unitList = null;
            sqls = null;
            pars = null;
            GC.Collect();
        }

        /// <summary>
        /// Appends one INSERT with 17 parameters: cid, the account id and three numeric ids, five
        /// description/URL pairs, then pause and status.
        /// </summary>
        private void addSublinkInfo(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_sublinkID, int accid, long src1, long src2, long sublinkid, SubLink[] sublinks, int pause, string status)
        {
            string sql = "INSERT INTO " + tableName + " (cid, accid,src1,src2,sublinkid,subdes1,sublink1,subdes2,sublink2,subdes3,sublink3,subdes4,sublink4,subdes5,sublink5,pause,status) VALUES (@cid, @accid,@src1,@src2,@sublinkid,@subdes1,@sublink1,@subdes2,@sublink2,@subdes3,@sublink3,@subdes4,@sublink4,@subdes5,@sublink5,@pause,@status)";
            sqls.Add(sql);

            SQLiteParameter[] par = new SQLiteParameter[17];
            par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            par[1] = new SQLiteParameter("accid", accid);
            par[2] = new SQLiteParameter("src1", src1);
            par[3] = new SQLiteParameter("src2", src2);
            par[4] = new SQLiteParameter("sublinkid", sublinkid);
            // For i from 1 to 5, the pair goes to indices 3+2i and 4+2i: i = 1 fills 5 and 6, and
            // i = 5 fills 13 and 14, leaving 15 and 16 for pause and status. A null array, a
            // shorter array or a null entry gives NULL for that pair; e.g. with two sublinks,
            // pairs 3 to 5 are NULL. Entries past the fifth are not written.
            for (int i = 1; i < 6; i++)
            {
                if (sublinks != null && sublinks.Length >= i && sublinks[i - 1] != null)
                {
                    par[3 + 2 * i] = new SQLiteParameter("subdes" + i, sublinks[i - 1].Description);
                    par[4 + 2 * i] = new SQLiteParameter("sublink" + i, sublinks[i - 1].DestinationUrl);
                }
                else
                {
                    par[3 + 2 * i] = new SQLiteParameter("subdes" + i, DBNull.Value);
                    par[4 + 2 * i] = new SQLiteParameter("sublink" + i, DBNull.Value);
                }
            }
            par[15] = new SQLiteParameter("pause", pause);
            par[16] = new SQLiteParameter("status", status);
            pars.Add(par);

            creativeIDDic.Add(accid_planid_unitid_sublinkID, accid_planid_unitid_sublinkID);
        }
        #endregion
        #region "Add Phone To DB"

        /// <summary>
        /// Writes phone extension rows to the "ADPHONE" table, with the same parent creation and
        /// shared creativeIDDic duplicate check as sublinks.
        /// </summary>
        public void AddPhoneInfoToDB(List<OperateInfo> phoneInfoList, int flag)
        {
            if (phoneInfoList.Count <= 0) return;

            string tableName;
            Dictionary<int, string> dic = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> planList = new List<OperateInfo>();
            List<OperateInfo> unitList = new List<OperateInfo>();
            try
            {
                foreach (IdeaPhoneInfo phoneInfo in phoneInfoList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(phoneInfo.MediaId) || !AccTreeData.AccNameDic[phoneInfo.MediaId].ContainsKey(phoneInfo.AccName))
                    {
                        continue;
                    }

                    int account = AGAPICache.GetAccID(phoneInfo.MediaId, phoneInfo.AccName);
                    if (account < 0)
                    {
                        continue;
                    }

                    tableName = getTableName(dic, account, "ADPHONE");

                    long planId = 0;
                    if (!long.TryParse(phoneInfo.PlanID, out planId))
                    {
                        planId = 0;
                    }
                    long unitId = 0;
                    if (!long.TryParse(phoneInfo.UnitID, out unitId))
                    {
                        unitId = 0;
                    }
                    long phoneId = 0;
                    if (!long.TryParse(phoneInfo.PhoneId, out phoneId))
                    {
                        phoneId = 0;
                    }


                    int pause;
                    if (phoneInfo.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }
                    string creativeStatus = phoneInfo.Status;
                    string creativeTemp = string.Empty;

                    string accid_planid = account + "_" + phoneInfo.PlanID;
                    string accid_planid_unitid = account + "_" + phoneInfo.PlanID + "_" + phoneInfo.UnitID;
                    // The same four-part shape as the sublink and app keys in the shared set.
                    string accid_planid_unitid_phoneID = account + "_" + phoneInfo.PlanID + "_" + phoneInfo.UnitID + "_" + phoneInfo.PhoneId;

                    //如果相应accid_planid计划键不存在，则进行新建计划操作
                    if (!planIDDic.ContainsKey(accid_planid) && flag == 1)
                    {
                        PlanInfo plan = new PlanInfo();
                        plan.AccName = phoneInfo.AccName;
                        plan.MediaID = phoneInfo.MediaId;
                        plan.ID = phoneInfo.PlanID;
                        plan.Name = phoneInfo.PlanName;
                        plan.Budget = DefaultSettings.GetDefaultPlanBudget(plan.MediaID).ToString();
                        plan.Pause = DefaultSettings.GetDefaultPause(plan.MediaID).ToString();
                        planList.Add(plan);
                    }

                    if (!unitIDDic.ContainsKey(accid_planid_unitid) && flag == 1)
                    {
                        /*----------------固有属性--unit----------------*/
                        UnitInfo unit = new UnitInfo();
                        unit.AccName = phoneInfo.AccName;
                        unit.MediaID = phoneInfo.MediaId;
                        unit.PID = phoneInfo.PlanID;
                        unit.PlanName = phoneInfo.PlanName;
                        unit.ID = phoneInfo.UnitID;
                        unit.Name = phoneInfo.UnitName;
                        unit.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unit.MediaID).ToString();
                        unit.Pause = DefaultSettings.GetDefaultPause(unit.MediaID).ToString();
                        unitList.Add(unit);
                        addPhoneInfo(tableName, sqls, pars, accid_planid_unitid_phoneID, account, planId, unitId, phoneId, phoneInfo.PhoneNum, pause, creativeStatus);
                    }

                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_phoneID))
                        {
                            addPhoneInfo(tableName, sqls, pars, accid_planid_unitid_phoneID, account, planId, unitId, phoneId, phoneInfo.PhoneNum, pause, creativeStatus);
                        }
                    }
                }
                // Parents first, plans then units, then the phone batch.
                if (flag == 1)
                {
                    AddPlanToDB(planList);
                    AddUnitToDB(unitList, 1);
                }

                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (System.Exception ex)
            {
                CLLog.Error("AddPhoneInfoToDB()时发生错误！", ex);
            }
            dic = null;
            planList = null;
            unitList = null;
            sqls = null;
            pars = null;
            GC.Collect();
        }

        /// <summary>
        /// Appends one eight-parameter INSERT; phonenum is written as the given text, with no
        /// parsing.
        /// </summary>
        private void addPhoneInfo(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_phoneID, int accid, long src1, long src2, long phoneid, string phonenum, int pause, string status)
        {
            string sql = "INSERT INTO " + tableName + " (cid, accid,src1,src2,phoneid,phonenum,pause,status) VALUES (@cid, @accid,@src1,@src2,@phoneid,@phonenum,@pause,@status)";
            sqls.Add(sql);

            SQLiteParameter[] par = new SQLiteParameter[8];
            par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            par[1] = new SQLiteParameter("accid", accid);
            par[2] = new SQLiteParameter("src1", src1);
            par[3] = new SQLiteParameter("src2", src2);
            par[4] = new SQLiteParameter("phoneid", phoneid);
            par[5] = new SQLiteParameter("phonenum", phonenum);
            par[6] = new SQLiteParameter("pause", pause);
            par[7] = new SQLiteParameter("status", status);
            pars.Add(par);

            creativeIDDic.Add(accid_planid_unitid_phoneID, accid_planid_unitid_phoneID);
        }
        #endregion
        #region "Add App To DB"
        /// <summary>
        /// Writes app extension rows to the "ADAPP" table, carrying the Android app and channel
        /// names through unchanged.
        /// </summary>
        public void AddAppInfoToDB(List<OperateInfo> appInfoList, int flag)
        {
            if (appInfoList.Count <= 0) return;

            string tableName;
            Dictionary<int, string> dic = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> planList = new List<OperateInfo>();
            List<OperateInfo> unitList = new List<OperateInfo>();
            try
            {
                foreach (IdeaAPPInfo appinfo in appInfoList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(appinfo.MediaId) || !AccTreeData.AccNameDic[appinfo.MediaId].ContainsKey(appinfo.AccName))
                    {
                        continue;
                    }

                    int account = AGAPICache.GetAccID(appinfo.MediaId, appinfo.AccName);
                    if (account < 0)
                    {
                        continue;
                    }

                    tableName = getTableName(dic, account, "ADAPP");

                    long planId = 0;
                    if (!long.TryParse(appinfo.PlanID, out planId))
                    {
                        planId = 0;
                    }
                    long unitId = 0;
                    if (!long.TryParse(appinfo.UnitID, out unitId))
                    {
                        unitId = 0;
                    }
                    long appId = 0;
                    if (!long.TryParse(appinfo.AppId, out appId))
                    {
                        appId = 0;
                    }


                    int pause;
                    if (appinfo.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }
                    string creativeStatus = appinfo.Status;
                    string creativeTemp = string.Empty;

                    string accid_planid = account + "_" + appinfo.PlanID;
                    string accid_planid_unitid = account + "_" + appinfo.PlanID + "_" + appinfo.UnitID;
                    // App keys also go into creativeIDDic, next to creative, sublink and phone
                    // keys.
                    string accid_planid_unitid_appID = account + "_" + appinfo.PlanID + "_" + appinfo.UnitID + "_" + appinfo.AppId;

                    //如果相应accid_planid计划键不存在，则进行新建计划操作
                    if (!planIDDic.ContainsKey(accid_planid) && flag == 1)
                    {
                        PlanInfo plan = new PlanInfo();
                        plan.AccName = appinfo.AccName;
                        plan.MediaID = appinfo.MediaId;
                        plan.ID = appinfo.PlanID;
                        plan.Name = appinfo.PlanName;
                        plan.Budget = DefaultSettings.GetDefaultPlanBudget(plan.MediaID).ToString();
                        plan.Pause = DefaultSettings.GetDefaultPause(plan.MediaID).ToString();
                        planList.Add(plan);
                    }

                    if (!unitIDDic.ContainsKey(accid_planid_unitid) && flag == 1)
                    {
                        /*----------------固有属性--unit----------------*/
                        UnitInfo unit = new UnitInfo();
                        unit.AccName = appinfo.AccName;
                        unit.MediaID = appinfo.MediaId;
                        unit.PID = appinfo.PlanID;
                        unit.PlanName = appinfo.PlanName;
                        unit.ID = appinfo.UnitID;
                        unit.Name = appinfo.UnitName;
                        unit.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unit.MediaID).ToString();
                        unit.Pause = DefaultSettings.GetDefaultPause(unit.MediaID).ToString();
                        unitList.Add(unit);
                        addAppInfo(tableName, sqls, pars, accid_planid_unitid_appID, account, planId, unitId, appId, pause, creativeStatus, appinfo.AndroidAppName, appinfo.AndroidChannelName);
                    }

                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_appID))
                        {
                            addAppInfo(tableName, sqls, pars, accid_planid_unitid_appID, account, planId, unitId, appId, pause, creativeStatus, appinfo.AndroidAppName, appinfo.AndroidChannelName);
                        }
                    }
                }
                // Parents first, plans then units, then the app batch.
                if (flag == 1)
                {
                    AddPlanToDB(planList);
                    AddUnitToDB(unitList, 1);
                }

                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (System.Exception ex)
            {
                CLLog.Error("AddAppInfoToDB()时发生错误！", ex);
            }
            dic = null;
            planList = null;
            unitList = null;
            sqls = null;
            pars = null;
            GC.Collect();
        }

        /// <summary>
        /// Appends one nine-parameter INSERT and records the key; androiAppName feeds the
        /// androidappname column.
        /// </summary>
        private void addAppInfo(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_appID,
            int accid, long src1, long src2, long appid, int pause, string status, string androiAppName, string androidChannelName)
        {
            string sql = "INSERT INTO " + tableName + " (cid, accid,src1,src2,appid,androidappname,androidchannelname,pause,status) VALUES (@cid, @accid,@src1,@src2,@appid,@androidappname,@androidchannelname,@pause,@status)";
            sqls.Add(sql);

            SQLiteParameter[] par = new SQLiteParameter[9];
            par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            par[1] = new SQLiteParameter("accid", accid);
            par[2] = new SQLiteParameter("src1", src1);
            par[3] = new SQLiteParameter("src2", src2);
            par[4] = new SQLiteParameter("appid", appid);
            par[5] = new SQLiteParameter("androidappname", androiAppName);
            par[6] = new SQLiteParameter("androidchannelname", androidChannelName);
            par[7] = new SQLiteParameter("pause", pause);
            par[8] = new SQLiteParameter("status", status);
            pars.Add(par);

            // Recorded at queue time, so later app rows with this key are skipped by this
            // instance.
            creativeIDDic.Add(accid_planid_unitid_appID, accid_planid_unitid_appID);
        }
        #endregion
        #endregion
    }
}
