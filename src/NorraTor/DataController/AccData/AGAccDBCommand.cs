/*
 * Mirrors one user's plans, units, keywords and creatives in per-account SQLite tables and answers
 * lookups over them. InitDataFromDB should run before the add and update methods, because those
 * methods choose between insert and skip, or between update and add, by testing the key sets it
 * loads. Each add call gathers parameterized INSERTs in two parallel lists and then hands them to
 * one transaction. Keyword and creative adds with flag 1 first call AddPlanToDB and AddUnitToDB,
 * so default parents get written before the children. Read methods turn media id and account name
 * into an account id through AGAPICache, then resolve the table name through getDataTableName. On
 * failure they log the error and return null or 0. CloseDB ends the connection after the last
 * call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;

using NorraTor.Function;
using NorraTor.Common;
using NorraTor.Common.Config;
using System.Diagnostics;
using NorraTor.RENTETIX;
using NorraTor.Entity;

namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// Reads and writes one user's local copy of plan (AD1), unit (AD2), keyword (AD3) and creative
    /// (Idea) rows. These live in an embedded SQLite database opened with a password. For each
    /// account the four tables are named with the account id as a suffix, as in "AD1_12". Four
    /// in-memory key sets mirror which rows are already stored. Add methods consult them to skip
    /// rows that already exist, and update methods consult them to pick rows to change. They are
    /// loaded by InitDataFromDB and kept up to date only by the add helpers in this class.
    /// </summary>
    public class AGAccDBCommand
    {
        #region
        /// <summary>
        /// 推广计划ID集合
        /// </summary>
        private Dictionary<string, string> planIDDic = new Dictionary<string, string>();  // [accid + planid]
        /// <summary>
        /// 推广组ID集合
        /// </summary>
        private Dictionary<string, string> unitIDDic = new Dictionary<string, string>();  // [accid + planid + unitid]

        /// <summary>
        /// 关键词ID集合
        /// </summary>
        private Dictionary<string, string> keywordIDDic = new Dictionary<string, string>();  // [accid + planid + unitid + keywordID]

        /// <summary>
        /// 创意ID集合
        /// </summary>
        private Dictionary<string, string> creativeIDDic = new Dictionary<string, string>();  // [accid + planid + unitid + ideaID]
        #endregion

        /// <summary>
        /// Every read, write and delete below goes through this one object. CloseDB closes it, and
        /// nothing in this class opens it again.
        /// </summary>
        SQLite.SQLite sqlite = null;
        /// <summary>
        /// Opens the shared AG data database for this instance. Every method below uses this one
        /// connection, so CloseDB should only be called after the last of them.
        /// </summary>
        public AGAccDBCommand()
        {
            sqlite = new SQLite.SQLite();
            // Opens the database with the same name and password constants that CloseDB passes
            // later, so both calls refer to the same database.
            sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD); //打开数据库
            // RECORDCEIL keeps its field default of 10000 unless the resource holds a whole
            // number. If TryParse fails, the out argument sets it to 0.
            int.TryParse(Properties.Resources.ResourceManager.GetString("RECORDCEIL"), out RECORDCEIL);
        }



        /// <summary>
        /// 从数据库中得到创建计划的ID(以便给计划初始化ID集)
        /// </summary>
        public void InitDataFromDB(int mediaId, string curAccname, int level)
        {
            // The id returned here is used twice: as the suffix of every table read below, and as
            // the first part of every key loaded into the sets.
            int accid = AGAPICache.GetAccID(mediaId, curAccname);
            // A negative id means the account is not known to the cache, and no table exists to
            // read from.
            if (accid < 0) return;
            // Each level loads the key sets its depth needs. Level 1 loads plans only. Level 2
            // adds units. Level 3 adds keywords. Level 4 adds creatives in place of keywords. Any
            // other level loads nothing. Levels 2 to 4 always load plans and units as well, so the
            // add methods can find parent rows when they decide whether to queue default parents.
            switch (level)
            {
                case 1:
                    initPlanIDData(accid);
                    break;
                case 2:
                    initPlanIDData(accid);
                    initUnitIDData(accid);
                    break;
                // Level 3 does not load creativeIDDic, and level 4 does not load keywordIDDic.
                // After such a call, the set that was not loaded holds only keys from an earlier
                // load or from earlier adds.
                case 3:
                    initPlanIDData(accid);
                    initUnitIDData(accid);
                    initKWIDData(accid);
                    break;
                case 4:
                    initPlanIDData(accid);
                    initUnitIDData(accid);
                    initCreativeIDData(accid);
                    break;
            }
        }

        /// <summary>
        /// 从数据库中读取计划ID到集合中
        /// </summary>
        private void initPlanIDData(int accid)
        {
            // Guards again, so a direct call with a negative id reads nothing.
            if (accid < 0) return;
            string baseTableName = "AD1";  // planTable
            // For a table that is branched by account, getDataTableName calls CreateAGTable before
            // returning the name. The SELECT that follows therefore names a table that has already
            // gone through that step.
            string tableName = getDataTableName(accid, baseTableName);

            // Only the id column is read, which keeps the load light when an account has many
            // rows.
            string planIduSqlStr = string.Format("SELECT src1 FROM {0}", tableName);

            // A null table or an empty one leaves planIDDic exactly as it was before the call.
            DataTable planTable = sqlite.GetDataTable(planIduSqlStr);
            string keyStr = string.Empty;
            if (planTable != null && planTable.Rows.Count > 0)
            {
                foreach (DataRow row in planTable.Rows)
                {
                    // src1 is read back as text. Keys built here must match the ones the add
                    // methods build from the entity ids, which are also strings.
                    keyStr = accid + "_" + row["src1"].ToString();
                    // Because of this check, loading twice, or loading after the add helpers have
                    // already put keys in, never calls Add with a duplicate key. Dictionary.Add
                    // would throw ArgumentException on a duplicate.
                    if (!planIDDic.ContainsKey(keyStr))
                    {
                        // Key and value are the same string, so the dictionary works purely as a
                        // set.
                        planIDDic.Add(keyStr, keyStr);
                    }
                }
            }
        }

        /// <summary>
        /// 从数据库中读取投放推广组ID到集合中
        /// </summary>
        private void initUnitIDData(int accid)
        {
            if (accid < 0) return;
            string baseTableName = "AD2"; // unitTable
            string tableName = getDataTableName(accid, baseTableName);

            // src1 is the parent plan id and src2 is the unit id. They are read in the same order
            // in which AddUnitToDB and addUnit build their keys.
            string unitIDSqlStr = string.Format("SELECT src1,src2 FROM {0}", tableName);

            DataTable unitTable = sqlite.GetDataTable(unitIDSqlStr);
            string keyStr = string.Empty;
            if (unitTable != null && unitTable.Rows.Count > 0)
            {
                foreach (DataRow row in unitTable.Rows)
                {
                    // Example: account 12 with a row where src1 is 3 and src2 is 7 gives "12_3_7".
                    // AddUnitToDB builds the same text for PID "3" and ID "7".
                    keyStr = accid + "_" + row["src1"].ToString() + "_" + row["src2"].ToString();
                    if (!unitIDDic.ContainsKey(keyStr))
                    {
                        unitIDDic.Add(keyStr, keyStr);
                    }
                }
            }
        }

        /// <summary>
        /// 从数据库中读取投放关键字ID到集合中
        /// </summary>
        private void initKWIDData(int accid)
        {
            if (accid < 0) return;
            string baseTableName = "AD3"; // keywordTable
            string tableName = getDataTableName(accid, baseTableName);

            // Keyword keys have five parts: account, plan, unit, keyword id and temp. Example:
            // account 12, plan 3, unit 7, keyword 9 and temp 0 give "12_3_7_9_0". This matches the
            // keywordKey that AddKeywordToDB builds when its Temp text reads "0".
            string keywordIDSqlStr = string.Format("SELECT src1,src2,src3,temp FROM {0}", tableName);

            DataTable keywordTable = sqlite.GetDataTable(keywordIDSqlStr);
            string keyStr = string.Empty;
            // This method, unlike the other three, reads Rows without first checking the table for
            // null.
            if (keywordTable.Rows.Count > 0)
            {
                foreach (DataRow row in keywordTable.Rows)
                {
                    // Each part is the text form of the stored column. The key set can therefore
                    // hold several rows that share plan, unit and keyword id but differ in temp.
                    keyStr = accid + "_" + row["src1"].ToString() + "_" + row["src2"].ToString() + "_" + row["src3"].ToString() + "_" + row["temp"].ToString();
                    if (!keywordIDDic.ContainsKey(keyStr))
                    {
                        keywordIDDic.Add(keyStr, keyStr);
                    }
                }
            }
        }

        /// <summary>
        /// 从数据库中读取投放创意ID到集合中
        /// </summary>
        private void initCreativeIDData(int accid)
        {
            if (accid < 0) return;
            string baseTableName = "Idea"; // creativeTable
            string tableName = getDataTableName(accid, baseTableName);

            // Creatives use the same five-part key shape as keywords, read from the Idea table.
            string creativeIDSqlStr = string.Format("SELECT src1,src2,src3,temp FROM {0}", tableName);

            DataTable creativeTable = sqlite.GetDataTable(creativeIDSqlStr);
            string keyStr = string.Empty;
            if (creativeTable != null && creativeTable.Rows.Count > 0)
            {
                foreach (DataRow row in creativeTable.Rows)
                {
                    // Example: account 12, plan 3, unit 7, creative 20 and temp 1 give
                    // "12_3_7_20_1". This matches creativeKey in AddCreativeToDB when its Temp
                    // text is "1".
                    keyStr = accid + "_" + row["src1"].ToString() + "_" + row["src2"].ToString() + "_" + row["src3"].ToString() + "_" + row["temp"].ToString();
                    if (!creativeIDDic.ContainsKey(keyStr))
                    {
                        creativeIDDic.Add(keyStr, keyStr);
                    }
                }
            }
        }

        /// <summary>
        /// 清空内存中初始化的表
        /// </summary>
        public void delDataToDic()
        {
            // Empties all four sets and then swaps in new dictionaries. Until InitDataFromDB runs
            // again, the add methods treat every row as new, and the update methods find nothing
            // to update.
            planIDDic.Clear();
            unitIDDic.Clear();
            keywordIDDic.Clear();
            creativeIDDic.Clear();
            planIDDic = null;
            unitIDDic = null;
            keywordIDDic = null;
            creativeIDDic = null;
            // Forces a collection right after the old dictionaries lose their last references
            // here, so their memory is reclaimed now rather than at a time the runtime picks.
            GC.Collect();

            planIDDic = new Dictionary<string, string>();
            unitIDDic = new Dictionary<string, string>();
            keywordIDDic = new Dictionary<string, string>();
            creativeIDDic = new Dictionary<string, string>();
            GC.Collect();
        }




        #region 拿查询时返回的新建数据

        /// <summary>
        /// 获得表名
        /// </summary>
        /// <param name="dicTableNames"></param>
        /// <param name="accid"></param>
        /// <param name="baseTableName"></param>
        /// <returns></returns>
        protected string getTableName(Dictionary<int, string> dicTableNames, int accid, string baseTableName)
        {
            string tableName;
            // The cache lives only for one batch, because each caller creates a new dictionary per
            // call. Within the batch, getDataTableName, and with it CreateAGTable, runs once per
            // account instead of once per row. Example: 500 plans of account 12 resolve "AD1_12"
            // once and read the other 499 names from the dictionary.
            if (!dicTableNames.ContainsKey(accid))
            {
                tableName = getDataTableName(accid, baseTableName);
                dicTableNames.Add(accid, tableName);
            }
            else
            {
                tableName = dicTableNames[accid];
            }
            return tableName;
        }

        /// <summary>
        /// 根据账户获取分账户的表名
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        protected string getDataTableName(int accid, string baseName)
        {
            // baseName must be a name the AG table configuration knows, because BranchedByAccid is
            // read from the result straight away.
            AGDataTable tditem = UserInfoHelper.GetInstance().Custom.DBConfig.GetAGTableConfig(Const.DB_AGDATA, baseName);
            if (tditem.BranchedByAccid)
            {
                // Example: base "AD3" for account 12 gives "AD3_12". CreateAGTable is called with
                // that name on every call, before the name is returned.
                string tableName = baseName + "_" + accid.ToString();
                UserInfoHelper.GetInstance().Custom.DBConfig.CreateAGTable(Const.DB_AGDATA, tableName, sqlite, tditem);
                return tableName;
            }
            else
                return baseName;
        }

        #endregion
        #region 新插入数据库数据(使用SQLLite)

        /// <summary>
        /// 把新建的计划添加到数据库
        /// </summary>
        /// <param name="planList">计划列表</param>
        public virtual void AddPlanToDB(List<OperateInfo> planList)
        {
            // This runs before the try, so a null list throws NullReferenceException to the
            // caller. An empty list returns before any table name is resolved or any transaction
            // starts.
            if (planList.Count <= 0) return;
            int accId = -1;
            int pause = -1;
            int negativeWordsCount = -1;
            int exactNegativeWordsCount = -1;
            int device = -1;
            int showProb = 1;
            int bidPrefer = 0;
            long planid = -1;
            double budget = -1;
            double priceRatio = -1;
            double pcPriceRatio = -1;
            string planName = null;
            string negativeWords = null;
            string exactNegativeWords = null;
            string keyStr = null;
            string regionTarget = null;
            string schedule = null;
            string excludeIp = null;
            string sql = null;
            string status = string.Empty;
            DateTime beginTime = DateTime.MinValue, endTime = DateTime.MinValue;


            // Created once per call and passed to getTableName, so each account's table name is
            // resolved once per batch.
            Dictionary<int, string> tableNamesDic = new Dictionary<int, string>();

            // Statements are only queued during the loop. Nothing is written until the single
            // transaction after it. A plan that is skipped adds nothing to either list.
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();  // [SQLiteParameter, SQLiteParameter, ..]

            SQLiteParameter[] colPars = null;
            try
            {
                // foreach casts every item to PlanInfo. Any other OperateInfo subtype throws
                // InvalidCastException, which the catch below logs. The transaction is then never
                // reached, so nothing from this call is written.
                foreach (PlanInfo planInfo_ in planList)
                {
                    // Both the media id and the account name must be in the account tree before
                    // the account id is even looked up.
                    if (!AccTreeData.AccNameDic.ContainsKey(planInfo_.MediaID) || !AccTreeData.AccNameDic[planInfo_.MediaID].ContainsKey(planInfo_.AccName)) continue;

                    // Looked up only after both tree checks pass. The id supplies the table
                    // suffix, the accid column and the key prefix.
                    accId = AGAPICache.GetAccID(planInfo_.MediaID, planInfo_.AccName);
                    if (accId < 0)
                    {
                        continue;
                    }
                    //表名
                    var tableName = getTableName(tableNamesDic, accId, "AD1");

                    // A plan id that is not a number is stored as 0.
                    if (!long.TryParse(planInfo_.ID, out planid))
                    {
                        // Example: an ID of "abc" stores src1 as 0, while keyStr below still holds
                        // "abc". The key set and the stored column then disagree for that plan.
                        planid = 0;
                    }

                    planName = planInfo_.Name;

                    // A budget that is not a number becomes 0, and 0 is later stored as NULL.
                    if (!double.TryParse(planInfo_.Budget, out budget))
                    {
                        budget = 0.0;
                    }

                    // Pause text counts as paused when it reads "true" in any letter case or the
                    // Chinese word for paused. Any other value, including empty text, stores 0.
                    // The comparison calls ToLower, so Pause must not be null.
                    if (planInfo_.Pause.ToLower() == "true" || planInfo_.Pause.ToLower() == "暂停")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }

                    negativeWords = planInfo_.NegativeWords;
                    exactNegativeWords = planInfo_.ExactNegativeWords;
                    negativeWordsCount = planInfo_.NegativeWordsCount;
                    exactNegativeWordsCount = planInfo_.ExactNegativeWordsCount;
                    regionTarget = planInfo_.RegionTarget;
                    schedule = planInfo_.Schedule;
                    beginTime = planInfo_.BeginTime;
                    endTime = planInfo_.EndTime;
                    device = planInfo_.Device;
                    priceRatio = planInfo_.PriceRatio;
                    showProb = planInfo_.ShowProb;
                    excludeIp = planInfo_.ExcludeIp;
                    // Status is written as given. A null status goes into the parameter as null.
                    status = planInfo_.Status;
                    // The key uses the raw ID text rather than the parsed number, so "007" and "7"
                    // produce different keys.
                    keyStr = accId + "_" + planInfo_.ID;

                    // When bidPrefer or pcPriceRatio text does not parse, TryParse sets them to 0.
                    int.TryParse(planInfo_.BidPreferStr, out bidPrefer);
                    double.TryParse(planInfo_.PcPriceRatioStr, out pcPriceRatio);

                    #region [add] Data
                    // Only plans missing from the key set are inserted. A plan that is already
                    // stored is left unchanged and is not updated here.
                    if (!planIDDic.ContainsKey(keyStr))// 判断主键是否存在	
                    //现在只要不存在，就插入(外部调用不会重复插入，所以实际上是更新)
                    {
                        // Column names and placeholders appear in the same order as colPars below,
                        // 21 of each. A new column needs a matching entry in both strings and in
                        // the array.
                        sql = "INSERT INTO " + tableName + " (cid ,accid ,src1,des1,budget,pause,"
                            +"negativeWords,exactNegativeWords,negativeWordsCount,exactNegativeWordsCount,regionTarget,schedule,"
                            +"beginTime,endTime,device,priceRatio,showProb,excludeIp,status,bidPrefer,pcPriceRatio) VALUES (@cid ,@accid ,@src1,@des1,@budget,@pause,@negativeWords,@exactNegativeWords,"
                            +"@negativeWordsCount,@exactNegativeWordsCount,@regionTarget,@schedule,@beginTime,@endTime,@device,@priceRatio,@showProb,@excludeIp,@status,@bidPrefer,@pcPriceRatio)";
                        sqlList.Add(sql);
                        // The size must cover the highest index used, which is 20. A slot never
                        // assigned would stay null in the array handed to the transaction.
                        colPars = new SQLiteParameter[21];
                        // cid is read from the logged-in account when the row is queued, so every
                        // row carries the current user's id.
                        colPars[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
                        colPars[1] = new SQLiteParameter("accid", accId);
                        colPars[2] = new SQLiteParameter("src1", planid);
                        colPars[3] = new SQLiteParameter("des1", planName);
                        // A budget of zero or less is stored as NULL rather than as a number.
                        if (budget <= 0)
                        {
                            colPars[4] = new SQLiteParameter("budget", null);
                        }
                        else
                        {
                            colPars[4] = new SQLiteParameter("budget", budget);
                        }
                        colPars[5] = new SQLiteParameter("pause", pause);
                        colPars[6] = new SQLiteParameter("negativeWords", negativeWords);
                        colPars[7] = new SQLiteParameter("exactNegativeWords", exactNegativeWords);
                        colPars[8] = new SQLiteParameter("negativeWordsCount", negativeWordsCount);
                        colPars[9] = new SQLiteParameter("exactNegativeWordsCount", exactNegativeWordsCount);
                        colPars[10] = new SQLiteParameter("regionTarget", regionTarget);
                        colPars[11] = new SQLiteParameter("schedule", schedule);

                        // Start and end times are written in the sortable ISO form. For example,
                        // 2020-01-02 03:04:05 becomes "2020-01-02T03:04:05".
                        colPars[12] = new SQLiteParameter("beginTime", beginTime.ToString("s"));
                        // DateTime.MinValue, when it reaches here, is written as
                        // "0001-01-01T00:00:00".
                        colPars[13] = new SQLiteParameter("endTime", endTime.ToString("s"));
                        colPars[14] = new SQLiteParameter("device", device);
                        // 报表调价设置为空或负数时保存空值
                        if (priceRatio <= 0)
                            colPars[15] = new SQLiteParameter("priceRatio", null);
                        else
                            colPars[15] = new SQLiteParameter("priceRatio", priceRatio);
                        colPars[16] = new SQLiteParameter("showProb", showProb);
                        colPars[17] = new SQLiteParameter("excludeIp", excludeIp);
                        colPars[18] = new SQLiteParameter("status", status);


                        // bidPrefer and pcPriceRatio are stored as parsed. Text that fails to
                        // parse becomes 0, not NULL, unlike budget and priceRatio above.
                        colPars[19] = new SQLiteParameter("bidPrefer", bidPrefer);

                        colPars[20] = new SQLiteParameter("pcPriceRatio", pcPriceRatio);

                        parList.Add(colPars);

                        // The key is added before the transaction runs, so a later duplicate in
                        // the same list is skipped as already stored.
                        planIDDic.Add(keyStr, keyStr);
                    }
                    #endregion 新插入数据库数据(使用SQLLite) - [add] Data
                }
                // sqlList and parList stay index-aligned. Each statement is run with the parameter
                // array at the same position.
                sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the caller gets no sign of failure.
                // Keys added to planIDDic during the loop stay in the set.
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                // Setting the locals and the parameter to null drops only this method's
                // references. The caller's list object is unchanged. GC.Collect then forces a
                // collection after every batch.
                tableNamesDic = null;
                planList = null;
                sqlList = null;
                parList = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// 把新建的推广组添加到数据库
        /// </summary>
        /// <param name="unitList">推广组列表</param>
        public virtual void AddUnitToDB(List<OperateInfo> unitList, int flag)
        {
            // flag=0 创建计划,关键词时生成的推广组   1:单独创建的推广组
            if (unitList.Count <= 0) return;

            // Holds the unit's Status text, which addUnit writes to the status column.
            string cate = string.Empty;
            Dictionary<int, string> tableNamesDic = new Dictionary<int, string>();
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();  // [SQLiteParameter, SQLiteParameter, ..]
            // Collects default plans for parents that planIDDic does not know. It is only filled,
            // and only written, when flag is 1.
            List<OperateInfo> newPlanList = new List<OperateInfo>();

            try
            {
                // Every item is cast to UnitInfo. Any other subtype throws inside the try, and the
                // whole batch is then logged and dropped.
                foreach (UnitInfo unitInfo in unitList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(unitInfo.MediaID) || !AccTreeData.AccNameDic[unitInfo.MediaID].ContainsKey(unitInfo.AccName)) continue;
                    int accId = AGAPICache.GetAccID(unitInfo.MediaID, unitInfo.AccName);
                    if (accId < 0)
                    {
                        continue;
                    }
                    //表名
                    string tableName = getTableName(tableNamesDic, accId, "AD2");
                    long planid;
                    if (!long.TryParse(unitInfo.PID, out planid))
                    {
                        planid = 0;
                    }
                    long unitid;
                    if (!long.TryParse(unitInfo.ID, out unitid))
                    {
                        unitid = 0;
                    }

                    string unitname = unitInfo.Name;
                    double maxprice;
                    // Text that does not parse gives 0, and addUnit stores 0 or less as NULL.
                    // Example: a MaxPrice of "" writes NULL.
                    if (!double.TryParse(unitInfo.MaxPrice, out maxprice))
                    {
                        maxprice = 0;
                    }
                    int pause;
                    // A null Pause throws NullReferenceException inside the try. The catch logs
                    // it, and no unit from this call is written.
                    if (unitInfo.Pause.ToLower() == "true" || unitInfo.Pause.ToLower() == "暂停")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }

                    string negativeWords = unitInfo.NegativeWords;
                    string exactNegativeWords = unitInfo.ExactNegativeWords;
                    int negativeWordsCount = unitInfo.NegativeWordsCount;
                    int exactNegativeWordsCount = unitInfo.ExactNegativeWordsCount;
                    cate = unitInfo.Status;
                    // keyStr is the key of the parent plan, and unitKey is the key of the unit
                    // itself.
                    string keyStr = accId + "_" + unitInfo.PID;

                    string unitKey = accId + "_" + unitInfo.PID + "_" + unitInfo.ID;
                    string accuPriceFactor = unitInfo.AccuPriceFactor;
                    string wordPriceFactor = unitInfo.WordPriceFactor;
                    string widePriceFactor = unitInfo.WidePriceFactor;
                    string matchPriceStatus = unitInfo.MatchPriceStatus;
                    string priceRatio = unitInfo.PriceRatio;
                    string pcPriceRatio = unitInfo.PcPriceRatioStr;

                    #region [add] PlanData + Data
                    //判断主键是否存在
                    if (!planIDDic.ContainsKey(keyStr) && flag == 1)
                    {
                        // Flag 1 with an unknown plan queues a default parent and inserts the unit
                        // in the same pass. With flag 0, a unit whose plan is not in planIDDic
                        // passes neither check and is dropped, leaving no row.
                        PlanInfo planInfo = new PlanInfo();
                        planInfo.AccName = unitInfo.AccName;
                        planInfo.MediaID = unitInfo.MediaID;
                        planInfo.ID = unitInfo.PID;
                        planInfo.Name = unitInfo.PlanName;
                        // The default budget and pause are turned into text here and parsed back
                        // by AddPlanToDB. A bool pause default prints "True", and after ToLower
                        // that counts as paused.
                        planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(unitInfo.MediaID).ToString();
                        planInfo.Pause = DefaultSettings.GetDefaultPause(unitInfo.MediaID).ToString();
                        // Example: two units in the list share plan 3, which is not known yet. Two
                        // default PlanInfo entries are queued. AddPlanToDB inserts the first and
                        // adds its key, so the second is skipped.
                        newPlanList.Add(planInfo);
                        // addUnit puts unitKey into unitIDDic at once, so the known-plan branch
                        // below cannot queue the same unit again.
                        addUnit(tableName, sqlList, parList, unitKey, accId, planid, unitid, unitname
                            , maxprice, pause, negativeWords, exactNegativeWords, negativeWordsCount, exactNegativeWordsCount, cate, accuPriceFactor, wordPriceFactor
                            , widePriceFactor, matchPriceStatus, priceRatio, pcPriceRatio);
                    }
                    // The second check sees the plan set as it was before AddPlanToDB runs. Plans
                    // queued above are therefore not in it yet.
                    if (planIDDic.ContainsKey(keyStr))
                    {
                        //判断主键是否存在
                        if (!unitIDDic.ContainsKey(unitKey))
                        {
                            // A unit whose key is already stored is left as it is. This method
                            // inserts units but never updates them.
                            addUnit(tableName, sqlList, parList, unitKey, accId, planid, unitid, unitname
                                , maxprice, pause, negativeWords, exactNegativeWords, negativeWordsCount, exactNegativeWordsCount, cate, accuPriceFactor, wordPriceFactor
                                , widePriceFactor, matchPriceStatus, priceRatio, pcPriceRatio);
                        }
                    }
                    #endregion
                }
                //判断时有计划添加
                if (flag == 1)
                {
                    // Plans are written in their own transaction before the unit INSERTs run, so
                    // parent rows exist first.
                    AddPlanToDB(newPlanList);
                }

                // The unit INSERTs are run here, after the plan transaction.
                sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
            }
            catch (Exception ex)
            {
                // The nested AddPlanToDB catches its own errors. An exception that reaches this
                // point came from this method's own loop, its casts or its transaction.
                CLLog.Error("AddUnitToDB()时发生错误！", ex);
            }
            finally
            {
                tableNamesDic = null;
                newPlanList = null;
                unitList = null;
                sqlList = null;
                parList = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// 从数据库中插入 推广组 
        /// </summary>
        private void addUnit(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid, int accid, long src1, long src2, string des2, double maxPrice, int pause, string negativeWords,
            string exactNegativeWords, int negativeWordsCount, int exactNegativeWordsCount, string status, string accuPriceFactor, string wordPriceFactor, string widePriceFactor,
            string matchPriceStatus, string priceRatio, string pcPriceRatio)
        {
            //计划名称唯一，新增计划不需要判断名称是否唯一
            // 附加sql语句
            string sql = "INSERT INTO " + tableName + " (cid ,accid ,src1,src2,des2,maxPrice,pause,negativeWords,exactNegativeWords,negativeWordsCount,"
                +"exactNegativeWordsCount,status,accuPriceFactor,wordPriceFactor,widePriceFactor,matchPriceStatus,priceRatio,pcPriceRatio) VALUES (@cid ,@accid ,@src1,@src2,@des2,@maxPrice,@pause,"
                + "@negativeWords,@exactNegativeWords,@negativeWordsCount,@exactNegativeWordsCount,@status,@accuPriceFactor,@wordPriceFactor,@widePriceFactor,@matchPriceStatus,@priceRatio,@pcPriceRatio)";
            // The statement is added first and its parameter array at the end. The caller's sqls
            // and pars grow together, so entry i in each stays paired.
            sqls.Add(sql);
            // 18 parameters for the 18 columns and placeholders above. Index order follows the
            // column list.
            SQLiteParameter[] colPars = new SQLiteParameter[18];
            colPars[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            colPars[1] = new SQLiteParameter("accid", accid);
            colPars[2] = new SQLiteParameter("src1", src1);
            colPars[3] = new SQLiteParameter("src2", src2);
            colPars[4] = new SQLiteParameter("des2", des2);
            // Example: a maxPrice of 0, which is also what text that failed to parse becomes,
            // writes NULL, and 2.5 writes 2.5.
            if (maxPrice <= 0)
            {
                colPars[5] = new SQLiteParameter("maxPrice", null);
            }
            else
            {
                colPars[5] = new SQLiteParameter("maxPrice", maxPrice);
            }
            colPars[6] = new SQLiteParameter("pause", pause);
            colPars[7] = new SQLiteParameter("negativeWords", negativeWords);
            colPars[8] = new SQLiteParameter("exactNegativeWords", exactNegativeWords);
            colPars[9] = new SQLiteParameter("negativeWordsCount", negativeWordsCount);
            colPars[10] = new SQLiteParameter("exactNegativeWordsCount", exactNegativeWordsCount);
            colPars[11] = new SQLiteParameter("status", status);
            // Empty or null text stores NULL. Any other text goes through double.Parse, which
            // throws FormatException on text such as "1.2x". That exception reaches the caller's
            // catch, and the caller's batch is then not written.
            if (string.IsNullOrEmpty(accuPriceFactor))
            {
                colPars[12] = new SQLiteParameter("accuPriceFactor", null);
            }
            else
            {
                colPars[12] = new SQLiteParameter("accuPriceFactor", double.Parse(accuPriceFactor));
            }
            if (string.IsNullOrEmpty(wordPriceFactor))
            {
                colPars[13] = new SQLiteParameter("wordPriceFactor", null);
            }
            else
            {
                colPars[13] = new SQLiteParameter("wordPriceFactor", double.Parse(wordPriceFactor));
            }
            if (string.IsNullOrEmpty(widePriceFactor))
            {
                colPars[14] = new SQLiteParameter("widePriceFactor", null);
            }
            else
            {
                colPars[14] = new SQLiteParameter("widePriceFactor", double.Parse(widePriceFactor));
            }
            if (string.IsNullOrEmpty(matchPriceStatus))
            {
                colPars[15] = new SQLiteParameter("matchPriceStatus", null);
            }
            else
            {
                // This factor is parsed as an int, so text such as "1.0" throws FormatException
                // here even though the double factors above would accept it.
                colPars[15] = new SQLiteParameter("matchPriceStatus", int.Parse(matchPriceStatus));
            }
            if (string.IsNullOrEmpty(priceRatio))
            {
                colPars[16] = new SQLiteParameter("priceRatio", null);
            }
            else
            {
                // priceRatio and pcPriceRatio arrive as text. Here they are parsed into numbers,
                // or turned into NULL when empty.
                colPars[16] = new SQLiteParameter("priceRatio", double.Parse(priceRatio));
            }
            if (string.IsNullOrEmpty(pcPriceRatio))
            {
                colPars[17] = new SQLiteParameter("pcPriceRatio", null);
            }
            else
            {
                colPars[17] = new SQLiteParameter("pcPriceRatio", double.Parse(pcPriceRatio));
            }
            pars.Add(colPars);

            // The key is added as soon as the statement is queued, before anything is written.
            // Dictionary.Add throws ArgumentException on a duplicate, so every caller checks
            // unitIDDic before calling.
            unitIDDic.Add(accid_planid_unitid, accid_planid_unitid);
        }


        /// <summary>
        /// 把新建的关键字添加到数据库
        /// </summary>
        /// <param name="keywordList">关键字列表</param>
        /// <param name="flag">0:新建或保存计划时   1:新建推广组时   2:推荐推广组时  3:询盘时</param>
        public virtual void AddKeywordToDB(List<OperateInfo> keywordList, int flag)
        {
            // Like the other add methods, this check runs outside the try, so a null list throws
            // to the caller.
            if (keywordList.Count <= 0) return;
            string cate = string.Empty;
            string unitStatus = string.Empty;
            Dictionary<int, string> tableNamesDic = new Dictionary<int, string>();
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();  // [SQLiteParameter, SQLiteParameter, ..]
            List<OperateInfo> newPlanList = new List<OperateInfo>();
            // Default units for parents that unitIDDic does not know. They are filled and written
            // only with flag 1.
            List<OperateInfo> newUnitList = new List<OperateInfo>();

            try
            {
                // Every item is cast to KeyWordInfo. A list that holds another subtype fails
                // inside the try, and no keyword from this call is written.
                foreach (KeyWordInfo keyWordInfo in keywordList)
                {

                    if (!AccTreeData.AccNameDic.ContainsKey(keyWordInfo.MediaID) || !AccTreeData.AccNameDic[keyWordInfo.MediaID].ContainsKey(keyWordInfo.AccName)) continue;
                    int accId = AGAPICache.GetAccID(keyWordInfo.MediaID, keyWordInfo.AccName);
                    if (accId < 0)
                    {
                        continue;
                    }

                    //表名
                    string tableName = getTableName(tableNamesDic, accId, "AD3");
                    // The key includes Temp, so the same keyword id can be stored once for each
                    // temp value.
                    string keywordKey = accId + "_" + keyWordInfo.PID + "_" + keyWordInfo.UID + "_" + keyWordInfo.ID + "_" + keyWordInfo.Temp;

                    #region
                    long planid;
                    if (!long.TryParse(keyWordInfo.PID, out planid))
                    {
                        planid = 0;
                    }
                    long unitid;
                    if (!long.TryParse(keyWordInfo.UID, out unitid))
                    {
                        unitid = 0;
                    }
                    long keywordid;
                    if (!long.TryParse(keyWordInfo.ID, out keywordid))
                    {
                        keywordid = 0;
                    }
                    string keywordStr = keyWordInfo.Name;

                    cate = keyWordInfo.MatchType;

                    double maxprice;
                    // Text that does not parse gives 0, and addKeyword stores a price of 0 or less
                    // as NULL.
                    if (!double.TryParse(keyWordInfo.Price, out maxprice))
                    {
                        maxprice = 0;
                    }
                    string URL = keyWordInfo.URL;
                    string realURL = keyWordInfo.RealURL;
                    // When no real URL is given, it is derived by decoding the tracking URL. The
                    // same is done for the mobile URL below.
                    if (string.IsNullOrEmpty(realURL))
                    {
                        realURL = NorraTor.Common.Function.DecodeURL(URL);
                    }
                    string MobileDestinationUrl = keyWordInfo.MobileDestinationUrl;
                    string MobileURL = keyWordInfo.MobileURL;
                    if (string.IsNullOrEmpty(MobileURL))
                    {
                        MobileURL = NorraTor.Common.Function.DecodeURL(MobileDestinationUrl);//from des2,MobileDestinationUrl
                    }
                    int pause;
                    if (keyWordInfo.Pause.ToLower() == "true" || keyWordInfo.Pause.ToLower() == "暂停")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }
                    int temp = 0;
                    // Example: a Temp of "1" stores temp 1. The five-part key above keeps the Temp
                    // text exactly as given.
                    if (!int.TryParse(keyWordInfo.Temp, out temp))
                    {
                        temp = 0;
                    }
                    int pcreliable = 0;
                    // Reliable flags that do not parse become 0. The reason texts beside them are
                    // stored unchanged.
                    if (!int.TryParse(keyWordInfo.PcReliable, out pcreliable))
                    {
                        pcreliable = 0;
                    }
                    int mobilereliable = 0;
                    if (!int.TryParse(keyWordInfo.MobileReliable, out mobilereliable))
                    {
                        mobilereliable = 0;
                    }
                    string pcreason = keyWordInfo.PcReason;
                    string mobilereason = keyWordInfo.MobileReason;
                    int quality = -1;
                    // A quality value that does not parse is stored as 0.
                    int.TryParse(keyWordInfo.Quality, out quality);
                    // The single Quality text fills the quality column. The mobile quality value
                    // arrives as an int and needs no parsing.
                    int pcQuality = quality;
                    int mobileQuality = keyWordInfo.Mobilequality;
                    // Despite its name, this holds the keyword's own Status, and addKeyword writes
                    // it to the status column.
                    unitStatus = keyWordInfo.Status;
                    string offlineReason = string.Empty;
                    //判断主键是否存在
                    string keyStr = accId + "_" + keyWordInfo.PID;
                    string unitKey = accId + "_" + keyWordInfo.PID + "_" + keyWordInfo.UID;
                    #endregion

                    #region [add] PlanData + Data
                    //判断主键是否存在
                    if (!planIDDic.ContainsKey(keyStr) && flag == 1)
                    {
                        // Only the default plan is queued here. The keyword is inserted by one of
                        // the branches below, depending on whether its unit is known.
                        PlanInfo planInfo = new PlanInfo();
                        planInfo.AccName = keyWordInfo.AccName;
                        planInfo.MediaID = keyWordInfo.MediaID;
                        planInfo.ID = keyWordInfo.PID;
                        planInfo.Name = keyWordInfo.PlanName;
                        planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(keyWordInfo.MediaID).ToString();
                        planInfo.Pause = DefaultSettings.GetDefaultPause(keyWordInfo.MediaID).ToString();
                        newPlanList.Add(planInfo);
                    }
                    // With flag 1, a keyword whose unit is unknown is inserted right away, and its
                    // key then blocks the second insert below.
                    if (!unitIDDic.ContainsKey(unitKey) && flag == 1)
                    {
                        //判断主键是否存在
                        UnitInfo unitInfo = new UnitInfo();
                        unitInfo.AccName = keyWordInfo.AccName;
                        unitInfo.MediaID = keyWordInfo.MediaID;
                        unitInfo.PID = keyWordInfo.PID;
                        unitInfo.PlanName = keyWordInfo.PlanName;
                        unitInfo.ID = keyWordInfo.UID;
                        unitInfo.Name = keyWordInfo.UnitName;
                        // Like the plan defaults, these are text that AddUnitToDB parses back. The
                        // unit takes its name from the keyword's UnitName and its plan name from
                        // the keyword's PlanName.
                        unitInfo.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unitInfo.MediaID).ToString();
                        unitInfo.Pause = DefaultSettings.GetDefaultPause(unitInfo.MediaID).ToString();
                        newUnitList.Add(unitInfo);
                        addKeyword(tableName, sqlList, parList, keywordKey, accId, planid, unitid, keywordid,
                                keywordStr, cate, maxprice, realURL, URL, pause, pcQuality, unitStatus,
                            MobileDestinationUrl, mobileQuality, MobileURL, temp, pcreliable, pcreason, mobilereliable, mobilereason);

                    }
                    //已存在只添加投放关键字
                    if (unitIDDic.ContainsKey(unitKey))
                    {
                        //判断主键是否存在
                        if (!keywordIDDic.ContainsKey(keywordKey))
                        {
                            // A keyword whose five-part key is already stored is left unchanged.
                            // UpdateKeywordToDB is the method that changes existing keyword rows.
                            addKeyword(tableName, sqlList, parList, keywordKey, accId, planid, unitid, keywordid,
                                keywordStr, cate, maxprice, realURL, URL, pause, pcQuality, unitStatus,
                                 MobileDestinationUrl, mobileQuality, MobileURL, temp, pcreliable, pcreason, mobilereliable, mobilereason);
                        }
                    }
                    #endregion
                }
                //判断时有计划添加
                if (flag == 1)
                {
                    // newPlanList is empty when no plan was missing. AddPlanToDB then returns at
                    // once without a transaction.
                    AddPlanToDB(newPlanList);
                    // Plans are written before units, and units before the keyword INSERTs run.
                    // AddUnitToDB with flag 1 can add default plans of its own when the plans are
                    // still missing.
                    AddUnitToDB(newUnitList, 1);
                }
                // The keyword INSERTs are run here, after the plan and unit transactions.
                sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
            }
            catch (Exception ex)
            {
                // The nested plan and unit adds catch their own exceptions, so a failure there is
                // logged inside them and this method still runs its keyword transaction.
                CLLog.Error("AddKeywordToDB()时发生错误！", ex);
            }
            finally
            {
                tableNamesDic = null;
                newPlanList = null;
                newUnitList = null;
                keywordList = null;
                sqlList = null;
                parList = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// 从数据库中插入 关键字
        /// </summary>
        private void addKeyword(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_keywordID, int accid, long src1, long src2, long src3, string des3, string matchType,
            double price, string url, string trackingUrl, int pause, int quality, string status, string mobileDestinationUrl, int mobilequality, string mobileURL, int temp,
            int pcreliable, string pcreason, int mobilereliable, string mobilereason)
        {
            // 21 columns, in the same order as the 21 parameters below. From the call sites, url
            // receives the real or decoded URL and trackingUrl receives the URL as given.
            string sql = "INSERT INTO " + tableName + " (cid, accid, src1, src2, src3, temp, des3, matchType, price, url, trackingUrl,mobileDestinationUrl,mobileURL,"
                +" pause, quality,mobilequality ,pcreliable, pcreason, mobilereliable, mobilereason, status) "
                +" VALUES (@cid, @accid, @src1, @src2, @src3, @temp,@des3, @matchType, @price, @url, @trackingUrl,@mobileDestinationUrl,@mobileURL, @pause, @quality,@mobilequality ,@pcreliable, @pcreason, @mobilereliable, @mobilereason, @status)";
            sqls.Add(sql);
            SQLiteParameter[] colPars = new SQLiteParameter[21];
            colPars[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            colPars[1] = new SQLiteParameter("accid", accid);
            colPars[2] = new SQLiteParameter("src1", src1);
            colPars[3] = new SQLiteParameter("src2", src2);
            colPars[4] = new SQLiteParameter("src3", src3);
            colPars[5] = new SQLiteParameter("temp", temp);
            colPars[6] = new SQLiteParameter("des3", des3);
            colPars[7] = new SQLiteParameter("matchType", matchType);
            // Example: a price of 0, including text that did not parse, writes NULL, and 0.8
            // writes 0.8.
            if (price <= 0)
            {
                colPars[8] = new SQLiteParameter("price", null);
            }
            else
            {
                colPars[8] = new SQLiteParameter("price", price);
            }
            colPars[9] = new SQLiteParameter("url", url);
            colPars[10] = new SQLiteParameter("trackingUrl", trackingUrl);
            colPars[11] = new SQLiteParameter("mobileDestinationUrl", mobileDestinationUrl);
            colPars[12] = new SQLiteParameter("mobileURL", mobileURL);
            colPars[13] = new SQLiteParameter("pause", pause);
            // The quality column receives pcQuality, which the caller parsed from the Quality
            // text.
            colPars[14] = new SQLiteParameter("quality", quality);
            colPars[15] = new SQLiteParameter("mobilequality", mobilequality);
            colPars[16] = new SQLiteParameter("pcreliable", pcreliable);
            colPars[17] = new SQLiteParameter("pcreason", pcreason);
            colPars[18] = new SQLiteParameter("mobilereliable", mobilereliable);
            colPars[19] = new SQLiteParameter("mobilereason", mobilereason);
            colPars[20] = new SQLiteParameter("status", status);
            pars.Add(colPars);

            // The five-part key goes in as soon as the statement is queued. A second keyword with
            // the same key in one batch must be caught by the caller's keywordIDDic check before
            // this Add.
            keywordIDDic.Add(accid_planid_unitid_keywordID, accid_planid_unitid_keywordID);
        }

        /// <summary>
        /// 把新建的创意添加到数据库
        /// </summary>
        /// <param name="creativeList"></param>
        public virtual void AddCreativeToDB(List<OperateInfo> creativeList, int flag)
        {
            // A null list throws here, before the try. An empty list returns without any work.
            if (creativeList.Count <= 0) return;

            string cate = string.Empty;
            string unitStatus = string.Empty;
            Dictionary<int, string> tableNamesDic = new Dictionary<int, string>();
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();  // [SQLiteParameter, SQLiteParameter, ..]
            List<OperateInfo> newPlanList = new List<OperateInfo>();
            List<OperateInfo> newUnitList = new List<OperateInfo>();

            try
            {
                // Every item is cast to CreativeInfo. A wrong subtype throws inside the try, and
                // nothing from this call is written.
                foreach (CreativeInfo creativeInfo in creativeList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(creativeInfo.MediaID) || !AccTreeData.AccNameDic[creativeInfo.MediaID].ContainsKey(creativeInfo.AccName)) continue;
                    int accId = AGAPICache.GetAccID(creativeInfo.MediaID, creativeInfo.AccName);
                    if (accId < 0)
                    {
                        continue;
                    }

                    //表名
                    string tableName = getTableName(tableNamesDic, accId, "Idea");
                    // The same five-part form as initCreativeIDData builds. The Temp text must
                    // read like the stored number for the keys to match.
                    string creativeKey = accId + "_" + creativeInfo.PID + "_" + creativeInfo.UID + "_" + creativeInfo.ID + "_" + creativeInfo.Temp;
                    #region
                    long planid;
                    if (!long.TryParse(creativeInfo.PID, out planid))
                    {
                        planid = 0;
                    }
                    long unitid;
                    if (!long.TryParse(creativeInfo.UID, out unitid))
                    {
                        unitid = 0;
                    }
                    long creativeid;
                    if (!long.TryParse(creativeInfo.ID, out creativeid))
                    {
                        creativeid = 0;
                    }
                    string creativeName = creativeInfo.Name;

                    // The name goes to des3, Description1 to des4 and Description2 to des5,
                    // following addCreative's parameter order.
                    string Description1 = creativeInfo.Description1;

                    string Description2 = creativeInfo.Description2;

                    string DestinationUrl = creativeInfo.DestinationUrl;

                    string DisplayUrl = creativeInfo.DisplayUrl;

                    string MobileDestinationUrl = creativeInfo.MobileDestinationUrl;

                    string MobileDisplayUrl = creativeInfo.MobileDisplayUrl;

                    int pause;

                    if (creativeInfo.Pause.ToLower() == "true" || creativeInfo.Pause.ToLower() == "暂停")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }

                    int temp = 0;
                    if (!int.TryParse(creativeInfo.Temp, out temp))
                    {
                        temp = 0;
                    }

                    cate = creativeInfo.Status;
                    // Creatives keep their own status in cate. unitStatus is reset on each pass
                    // and is not stored.
                    unitStatus = string.Empty;

                    //判断主键是否存在
                    string keyStr = accId + "_" + creativeInfo.PID;
                    string unitKey = accId + "_" + creativeInfo.PID + "_" + creativeInfo.UID;
                    #endregion

                    #region [add] PlanData + Data
                    //判断主键是否存在
                    if (!planIDDic.ContainsKey(keyStr) && flag == 1)
                    {
                        // Only the default plan is queued here. It is written by AddPlanToDB after
                        // the loop, before the creative transaction.
                        PlanInfo planInfo = new PlanInfo();
                        planInfo.AccName = creativeInfo.AccName;
                        planInfo.MediaID = creativeInfo.MediaID;
                        planInfo.ID = creativeInfo.PID;
                        planInfo.Name = creativeInfo.PlanName;
                        planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(planInfo.MediaID).ToString();
                        planInfo.Pause = DefaultSettings.GetDefaultPause(planInfo.MediaID).ToString();
                        newPlanList.Add(planInfo);
                    }
                    if (!unitIDDic.ContainsKey(unitKey) && flag == 1)
                    {
                        //判断主键是否存在
                        UnitInfo unitInfo = new UnitInfo();
                        unitInfo.AccName = creativeInfo.AccName;
                        unitInfo.MediaID = creativeInfo.MediaID;
                        unitInfo.PID = creativeInfo.PID;
                        unitInfo.PlanName = creativeInfo.PlanName;
                        unitInfo.ID = creativeInfo.UID;
                        unitInfo.Name = creativeInfo.UnitName;
                        unitInfo.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unitInfo.MediaID).ToString();
                        unitInfo.Pause = DefaultSettings.GetDefaultPause(unitInfo.MediaID).ToString();
                        newUnitList.Add(unitInfo);
                        // With flag 1, a creative under an unknown unit is inserted at once and
                        // its key added. The known-unit branch below therefore does not see it as
                        // new.
                        addCreative(tableName, sqlList, parList, creativeKey,
                            accId, planid, unitid, creativeid, creativeName, Description1, Description2, DestinationUrl,
                            DisplayUrl, pause, cate, MobileDestinationUrl, MobileDisplayUrl, temp);

                    }
                    //已存在只添加创意
                    if (unitIDDic.ContainsKey(unitKey))
                    {
                        //判断主键是否存在
                        if (!creativeIDDic.ContainsKey(creativeKey))
                        {
                            // An existing creative key is left as it is. UpdateCreativeToDB
                            // changes rows that are already stored.
                            addCreative(tableName, sqlList, parList, creativeKey,
                                accId, planid, unitid, creativeid, creativeName, Description1, Description2, DestinationUrl,
                                DisplayUrl, pause, cate, MobileDestinationUrl, MobileDisplayUrl, temp);
                        }
                    }
                    #endregion
                }
                //判断时有计划添加
                if (flag == 1)
                {
                    // Plans are written first, then units. AddUnitToDB with flag 1 finds the
                    // just-added plan keys and takes its known-plan path for them.
                    AddPlanToDB(newPlanList);
                    AddUnitToDB(newUnitList, 1);
                }
                sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
            }
            catch (Exception ex)
            {
                CLLog.Error("AddCreativeToDB()时发生错误！", ex);
            }
            finally
            {
                tableNamesDic = null;
                newPlanList = null;
                newUnitList = null;
                creativeList = null;
                sqlList = null;
                parList = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// 从数据库中插入 创意
        /// </summary>
        private void addCreative(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_creativeID, int accid, long src1, long src2, long src3, string des3, string des4,
         string des5, string url, string displayUrl, int pause, string status, string mobileDestinationUrl, string mobileDisplayUrl, int temp)
        {
            // 15 columns, matched one to one with the 15 parameters below.
            string sql = "INSERT INTO "
                + tableName
                + " (cid, accid,src1,src2,src3,temp,des3,des4,des5,url,displayUrl,mobileDestinationUrl,mobileDisplayUrl,pause,status)"
                + " VALUES (@cid, @accid,@src1,@src2,@src3,@temp,@des3,@des4,@des5,@url,@displayUrl,@mobileDestinationUrl,@mobileDisplayUrl,@pause,@status)";
            sqls.Add(sql);
            SQLiteParameter[] colPars = new SQLiteParameter[15];
            colPars[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            colPars[1] = new SQLiteParameter("accid", accid);
            colPars[2] = new SQLiteParameter("src1", src1);
            colPars[3] = new SQLiteParameter("src2", src2);
            colPars[4] = new SQLiteParameter("src3", src3);
            colPars[5] = new SQLiteParameter("temp", temp);
            colPars[6] = new SQLiteParameter("des3", des3);
            colPars[7] = new SQLiteParameter("des4", des4);
            colPars[8] = new SQLiteParameter("des5", des5);
            colPars[9] = new SQLiteParameter("url", url);
            colPars[10] = new SQLiteParameter("displayUrl", displayUrl);
            colPars[11] = new SQLiteParameter("mobileDestinationUrl", mobileDestinationUrl);
            colPars[12] = new SQLiteParameter("mobileDisplayUrl", mobileDisplayUrl);
            colPars[13] = new SQLiteParameter("pause", pause);
            colPars[14] = new SQLiteParameter("status", status);
            pars.Add(colPars);

            // Added when the statement is queued, as with units and keywords. Callers check
            // creativeIDDic before calling.
            creativeIDDic.Add(accid_planid_unitid_creativeID, accid_planid_unitid_creativeID);
        }
        #endregion


        #region 修改数据库数据

        /// <summary>
        /// 更新推广组否定词
        /// </summary>
        public void UpdateUnitNWToDB(List<OperateInfo> unitList)
        {
            // Unlike the add methods, this method has no try, so any exception in the loop or the
            // transaction goes to the caller.
            if (unitList.Count <= 0) return;

            Dictionary<int, string> tableNamesDic = new Dictionary<int, string>();
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();  // [SQLiteParameter, SQLiteParameter, ..]
            // Every item is cast to UnitInfo. A wrong subtype throws to the caller, because there
            // is no catch here.
            foreach (UnitInfo unitInfo in unitList)
            {
                if (!AccTreeData.AccNameDic.ContainsKey(unitInfo.MediaID) || !AccTreeData.AccNameDic[unitInfo.MediaID].ContainsKey(unitInfo.AccName)) continue;
                int accId = AGAPICache.GetAccID(unitInfo.MediaID, unitInfo.AccName);
                if (accId < 0)
                {
                    continue;
                }
                //表名
                string tableName = getTableName(tableNamesDic, accId, "AD2");
                long planId;     //计划Id不允许修改
                long unitId;     //推广组id也不允许修改，否则无法定位到要修改哪条记录
                if (!long.TryParse(unitInfo.PID, out planId))
                {
                    planId = 0;
                }
                if (!long.TryParse(unitInfo.ID, out unitId))
                {
                    unitId = 0;
                }
                string unitSql = string.Empty;
                string keyStr = string.Empty;
                //判断主键是否存在
                keyStr = accId + "_" + unitInfo.PID + "_" + unitInfo.ID;

                // Only units already in unitIDDic are updated. Unknown units are skipped and are
                // not added.
                if (unitIDDic.ContainsKey(keyStr))
                {
                    // The WHERE clause matches plan and unit id only. Any row whose src1 and src2
                    // match gets the new word lists.
                    unitSql = "UPDATE " + tableName
                        + " SET negativeWords = @negativeWords,exactNegativeWords = @exactNegativeWords,negativeWordsCount = @negativeWordsCount,exactNegativeWordsCount = @exactNegativeWordsCount"
                        + " WHERE src1= @src1 AND src2= @src2";
                    sqlList.Add(unitSql);
                    // The array also carries cid and accid, although the statement uses only src1,
                    // src2 and the four word columns.
                    SQLiteParameter[] colPars = new SQLiteParameter[8];
                    colPars[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
                    colPars[1] = new SQLiteParameter("accid", accId);
                    colPars[2] = new SQLiteParameter("src1", planId);
                    colPars[3] = new SQLiteParameter("src2", unitId);
                    // Word text is stored only when its count is positive. Example: a count of 0
                    // with the text "a,b" writes NULL for the words and 0 for the count.
                    colPars[4] = new SQLiteParameter("negativeWords", unitInfo.NegativeWordsCount > 0 ? unitInfo.NegativeWords : null);
                    colPars[5] = new SQLiteParameter("exactNegativeWords", unitInfo.ExactNegativeWordsCount > 0 ? unitInfo.ExactNegativeWords : null);
                    colPars[6] = new SQLiteParameter("negativeWordsCount", unitInfo.NegativeWordsCount);
                    colPars[7] = new SQLiteParameter("exactNegativeWordsCount", unitInfo.ExactNegativeWordsCount);
                    parList.Add(colPars);
                }
            }
            int rows = sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
            sqlList = null;
            parList = null;
            tableNamesDic = null;
        }

        /// <summary>
        /// 更新计划否定词
        /// </summary>
        public void UpdatePlanNWToDB(List<OperateInfo> planList)
        {
            // No try here either. A null entry in the list or a failing transaction throws to the
            // caller.
            if (planList.Count <= 0) return;

            Dictionary<int, string> tableNamesDic = new Dictionary<int, string>();
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();  // [SQLiteParameter, SQLiteParameter, ..]
            foreach (PlanInfo planInfo in planList)
            {
                if (!AccTreeData.AccNameDic.ContainsKey(planInfo.MediaID) || !AccTreeData.AccNameDic[planInfo.MediaID].ContainsKey(planInfo.AccName)) continue;
                int accId = AGAPICache.GetAccID(planInfo.MediaID, planInfo.AccName);
                if (accId < 0)
                {
                    continue;
                }
                //表名
                string tableName = getTableName(tableNamesDic, accId, "AD1");
                long planId;     //计划Id不允许修改，否则无法定位到要修改哪条记录
                if (!long.TryParse(planInfo.ID, out planId))
                {
                    planId = 0;
                }
                string planSql = string.Empty;
                string keyStr = string.Empty;
                //判断主键是否存在
                keyStr = accId + "_" + planInfo.ID;
                // Only plans whose key is in planIDDic are updated. An unknown plan is skipped and
                // is not inserted.
                if (planIDDic.ContainsKey(keyStr))
                {
                    // The WHERE clause uses src1 alone. In a table branched by account, the plan
                    // id picks that account's row.
                    planSql = "UPDATE " + tableName
                        + " SET negativeWords = @negativeWords,exactNegativeWords = @exactNegativeWords,negativeWordsCount = @negativeWordsCount,exactNegativeWordsCount = @exactNegativeWordsCount"
                        + " WHERE src1= @src1";
                    sqlList.Add(planSql);
                    SQLiteParameter[] colPars = new SQLiteParameter[7];
                    colPars[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
                    colPars[1] = new SQLiteParameter("accid", accId);
                    colPars[2] = new SQLiteParameter("src1", planId);
                    // As with units, word text is kept only when its count is positive. Otherwise
                    // the column is cleared to NULL.
                    colPars[3] = new SQLiteParameter("negativeWords", planInfo.NegativeWordsCount > 0 ? planInfo.NegativeWords : null);
                    colPars[4] = new SQLiteParameter("exactNegativeWords", planInfo.ExactNegativeWordsCount > 0 ? planInfo.ExactNegativeWords : null);
                    colPars[5] = new SQLiteParameter("negativeWordsCount", planInfo.NegativeWordsCount);
                    colPars[6] = new SQLiteParameter("exactNegativeWordsCount", planInfo.ExactNegativeWordsCount);
                    parList.Add(colPars);
                }
            }
            int rows = sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
            sqlList = null;
            parList = null;
            tableNamesDic = null;
        }

        /// <summary>
        /// 更新计划
        /// </summary>
        public void UpdatePlanToDB(List<OperateInfo> planList)
        {
            // No try in this method. Exceptions from parsing Pause, from the casts or from the
            // transaction reach the caller.
            if (planList.Count <= 0) return;

            Dictionary<int, string> tableNamesDic = new Dictionary<int, string>();
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();  // [SQLiteParameter, SQLiteParameter, ..]
            foreach (PlanInfo planInfo in planList)
            {
                if (!AccTreeData.AccNameDic.ContainsKey(planInfo.MediaID) || !AccTreeData.AccNameDic[planInfo.MediaID].ContainsKey(planInfo.AccName)) continue;
                int accId = AGAPICache.GetAccID(planInfo.MediaID, planInfo.AccName);
                if (accId < 0)
                {
                    continue;
                }
                //表名
                string tableName = getTableName(tableNamesDic, accId, "AD1");
                long planId;
                if (!long.TryParse(planInfo.ID, out planId))
                {
                    planId = 0;//计划Id不允许修改，否则无法定位到要修改哪条记录
                }
                double budget;
                if (!double.TryParse(planInfo.Budget, out budget))
                {
                    budget = 0;
                }
                int pause;
                if (planInfo.Pause.ToLower() == "true" || planInfo.Pause.ToLower() == "暂停")
                {
                    pause = 1;
                }
                else
                {
                    pause = 0;
                }
                double priceRatio = planInfo.PriceRatio;
                int showProb = planInfo.ShowProb;

                string planSql = string.Empty;
                string keyStr = string.Empty;
                string setString = string.Empty;
                //判断主键是否存在
                keyStr = accId + "_" + planInfo.ID;
                // Plans not in planIDDic are skipped without any insert. Use AddPlanToDB for new
                // plans.
                if (planIDDic.ContainsKey(keyStr))
                {
                    if (double.TryParse(planInfo.Budget, out budget) || budget > 0)
                        setString = "budget = @budget,";
                    if (!string.IsNullOrEmpty(pause.ToString()))
                        setString += "pause = @pause,";
                    // priceRatio and showProb are written only when positive. A value of 0 leaves
                    // the stored column as it was.
                    if (priceRatio > 0)
                        setString += "priceRatio = @priceRatio,";
                    if (showProb > 0)
                        setString += "showProb = @showProb";

                    // The trailing comma is trimmed, because the last field that was added may end
                    // with one.
                    planSql = "UPDATE " + tableName + " SET " + setString.TrimEnd(',') + " WHERE src1= @src1";
                    sqlList.Add(planSql);
                    // All seven parameters are passed even when the SET list leaves some of them
                    // out. The WHERE clause uses only src1.
                    SQLiteParameter[] colPars = new SQLiteParameter[7];
                    colPars[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
                    colPars[1] = new SQLiteParameter("accid", accId);
                    colPars[2] = new SQLiteParameter("src1", planId);
                    colPars[3] = new SQLiteParameter("budget", budget);
                    colPars[4] = new SQLiteParameter("pause", pause);
                    colPars[5] = new SQLiteParameter("priceRatio", priceRatio);
                    colPars[6] = new SQLiteParameter("showProb", showProb);
                    parList.Add(colPars);
                }
            }
            int rows = sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
            sqlList = null;
            parList = null;
            tableNamesDic = null;
        }

        /// <summary>
        /// 更新推广组
        /// </summary>
        public void UpdateUnitToDB(List<OperateInfo> unitList)
        {
            // No try in this method. A failing item or transaction throws to the caller.
            if (unitList.Count <= 0) return;

            Dictionary<int, string> tableNamesDic = new Dictionary<int, string>();
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();  // [SQLiteParameter, SQLiteParameter, ..]
            foreach (UnitInfo unitInfo in unitList)
            {
                if (!AccTreeData.AccNameDic.ContainsKey(unitInfo.MediaID) || !AccTreeData.AccNameDic[unitInfo.MediaID].ContainsKey(unitInfo.AccName)) continue;
                int accId = AGAPICache.GetAccID(unitInfo.MediaID, unitInfo.AccName);
                if (accId < 0)
                {
                    continue;
                }
                //表名
                string tableName = getTableName(tableNamesDic, accId, "AD2");

                long planId;     //计划Id不允许修改
                long unitId;     //推广组id也不允许修改，否则无法定位到要修改哪条记录
                if (!long.TryParse(unitInfo.PID, out planId))
                {
                    planId = 0;
                }
                if (!long.TryParse(unitInfo.ID, out unitId))
                {
                    unitId = 0;
                }
                int pause;
                if (unitInfo.Pause.ToLower() == "true" || unitInfo.Pause.ToLower() == "暂停")//需要选择相关的平台(
                {
                    pause = 1;
                }
                else
                {
                    pause = 0;
                }
                double priceRatio = 0;
                if (!double.TryParse(unitInfo.PriceRatio, out priceRatio))
                {
                    priceRatio = 0;
                }

                string unitSql = string.Empty;
                string keyStr = string.Empty;
                //判断主键是否存在
                keyStr = accId + "_" + unitInfo.PID;
                string unitKey = accId + "_" + unitInfo.PID + "_" + unitInfo.ID;

                // Both the parent plan key and the unit key must be known. Otherwise the unit is
                // skipped without an insert.
                if (planIDDic.ContainsKey(keyStr))
                {
                    if (unitIDDic.ContainsKey(unitKey))
                    {
                        string setString = string.Empty;
                        if (double.TryParse(unitInfo.PriceRatio, out priceRatio) || priceRatio > 0)
                        {
                            setString = ",priceRatio = @priceRatio ";
                            // The ratio is rounded to two decimals. For example, 1.236 is stored
                            // as 1.24.
                            priceRatio = Math.Round(priceRatio, 2);
                        }//limt to siggle number
                        // pause is always set. priceRatio is added after it with a leading comma,
                        // so this SET list never needs trimming.
                        unitSql = "UPDATE " + tableName + " SET pause = @pause" + setString + " WHERE src1=@src1 AND src2 = @src2";

                        sqlList.Add(unitSql);
                        SQLiteParameter[] colPars = new SQLiteParameter[6];
                        colPars[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
                        colPars[1] = new SQLiteParameter("accid", accId);
                        colPars[2] = new SQLiteParameter("src1", planId);
                        colPars[3] = new SQLiteParameter("src2", unitId);
                        colPars[4] = new SQLiteParameter("pause", pause);
                        colPars[5] = new SQLiteParameter("priceRatio", priceRatio);
                        parList.Add(colPars);
                    }
                }
            }
            int rows = sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
            sqlList = null;
            parList = null;
            tableNamesDic = null;
        }

        /// <summary>
        /// 更新关键字，关键字不存在时执行添加
        /// </summary>
        public void UpdateKeywordToDB(List<OperateInfo> keywordList)
        {
            // No try in this method. Exceptions from the loop or the transaction reach the caller.
            if (keywordList.Count <= 0) return;

            Dictionary<int, string> tableNamesDic = new Dictionary<int, string>();
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();  // [SQLiteParameter, SQLiteParameter, ..]
            List<OperateInfo> newPlanList = new List<OperateInfo>();
            List<OperateInfo> newUnitList = new List<OperateInfo>();
            // Keywords that take the add path instead of being updated. They are written by
            // AddKeywordToDB with flag 1 at the end.
            List<OperateInfo> newKeywordList = new List<OperateInfo>();
            foreach (KeyWordInfo keywordInfo in keywordList)
            {
                if (!AccTreeData.AccNameDic.ContainsKey(keywordInfo.MediaID) || !AccTreeData.AccNameDic[keywordInfo.MediaID].ContainsKey(keywordInfo.AccName)) continue;
                int accId = AGAPICache.GetAccID(keywordInfo.MediaID, keywordInfo.AccName);
                if (accId < 0)
                {
                    continue;
                }
                //表名
                string tableName = getTableName(tableNamesDic, accId, "AD3");
                long planId;//计划Id不允许修改，否则无法定位到要修改哪条记录
                long unitId;//推广组
                long keywordId;
                if (!long.TryParse(keywordInfo.PID, out planId))
                {
                    planId = 0;
                }
                if (!long.TryParse(keywordInfo.UID, out unitId))
                {
                    unitId = 0;
                }
                if (!long.TryParse(keywordInfo.ID, out keywordId))
                {
                    keywordId = 0;
                }
                string matchType = keywordInfo.MatchType;
                double maxPrice;
                if (!double.TryParse(keywordInfo.Price, out maxPrice))
                {
                    maxPrice = 0;
                }
                string URL = keywordInfo.URL;
                string MobileDestinationUrl = keywordInfo.MobileDestinationUrl;
                int pause;
                if (keywordInfo.Pause.ToLower() == "true" || keywordInfo.Pause.ToLower() == "暂停")
                {
                    pause = 1;
                }
                else
                {
                    pause = 0;
                }
                string keywordSql = string.Empty;
                string keyStr = string.Empty;

                #region 判断主键是否存在
                keyStr = accId + "_" + keywordInfo.PID;

                string unitKey = accId + "_" + keywordInfo.PID + "_" + keywordInfo.UID;
                string keywordKey = accId + "_" + keywordInfo.PID + "_" + keywordInfo.UID + "_" + keywordInfo.ID + "_" + keywordInfo.Temp;
                // A missing plan is queued with default budget and pause. The unit and keyword
                // checks below still run for the same item.
                if (!planIDDic.ContainsKey(keyStr))//计划不存在则添加
                {
                    PlanInfo planInfo = new PlanInfo();
                    planInfo.AccName = keywordInfo.AccName;
                    planInfo.MediaID = keywordInfo.MediaID;
                    planInfo.ID = keywordInfo.PID;
                    planInfo.Name = keywordInfo.PlanName;
                    planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(keywordInfo.MediaID).ToString();
                    planInfo.Pause = DefaultSettings.GetDefaultPause(keywordInfo.MediaID).ToString();
                    newPlanList.Add(planInfo);
                }
                // When the unit is known but the keyword is not, the keyword is routed through
                // AddKeywordToDB. Flag 1 there re-checks its parents.
                if (unitIDDic.ContainsKey(unitKey))//推广组存在
                {
                    if (keywordIDDic.ContainsKey(keywordKey))//关键字存在则更新
                    {
                        string setString = string.Empty;
                        // An empty matchType leaves the column as stored. Only the fields that are
                        // present are written.
                        if (!string.IsNullOrEmpty(matchType))
                            setString = "matchType = @matchType,";
                        if (double.TryParse(keywordInfo.Price, out maxPrice) || maxPrice > 0)
                            setString += "price = @price,";
                        // Setting the tracking URL also overwrites url with its decoded form, so
                        // the two columns stay consistent.
                        if (!string.IsNullOrEmpty(URL))
                        {
                            setString += "trackingUrl = @trackingUrl,";
                            setString += "url = @url,";
                        }
                        if (!string.IsNullOrEmpty(MobileDestinationUrl))
                        {
                            setString += "mobileDestinationUrl = @mobileDestinationUrl,";
                            setString += "mobileURL = @mobileURL,";
                        }
                        if (!string.IsNullOrEmpty(pause.ToString()))
                            setString += "pause =@pause";
                        // Rows are matched by plan, unit and keyword id only, so every temp copy
                        // of the keyword is updated.
                        keywordSql = "UPDATE " + tableName + " SET " + setString.TrimEnd(',') + " WHERE src1=@src1 AND src2 =@src2 AND src3 = @src3";
                        sqlList.Add(keywordSql);
                        // Parameters are added under the same conditions that built the SET list,
                        // so each named placeholder has a value.
                        List<SQLiteParameter> colPars = new List<SQLiteParameter>();
                        SQLiteParameter cid = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
                        colPars.Add(cid);
                        SQLiteParameter accid_ = new SQLiteParameter("accid", accId);
                        colPars.Add(accid_);
                        SQLiteParameter src1 = new SQLiteParameter("src1", planId);
                        colPars.Add(src1);
                        SQLiteParameter src2 = new SQLiteParameter("src2", unitId);
                        colPars.Add(src2);
                        SQLiteParameter src3 = new SQLiteParameter("src3", keywordId);
                        colPars.Add(src3);

                        if (!string.IsNullOrEmpty(matchType))
                        {
                            SQLiteParameter matchType_ = new SQLiteParameter("matchType", matchType);
                            colPars.Add(matchType_);
                        }
                        if (double.TryParse(keywordInfo.Price, out maxPrice) || maxPrice > 0)
                        {
                            SQLiteParameter price = new SQLiteParameter("price", maxPrice);
                            colPars.Add(price);
                        }
                        if (!string.IsNullOrEmpty(URL))
                        {
                            SQLiteParameter trackingUrl = new SQLiteParameter("trackingUrl", URL);
                            colPars.Add(trackingUrl);
                            // url receives the decoded form of the tracking URL, matching what
                            // AddKeywordToDB writes when no real URL is given.
                            SQLiteParameter url = new SQLiteParameter("url", NorraTor.Common.Function.DecodeURL(URL));
                            colPars.Add(url);
                        }
                        if (!string.IsNullOrEmpty(MobileDestinationUrl))
                        {
                            SQLiteParameter mobileDestinationUrl = new SQLiteParameter("mobileDestinationUrl", MobileDestinationUrl);
                            colPars.Add(mobileDestinationUrl);
                            SQLiteParameter mobileURL = new SQLiteParameter("mobileURL", NorraTor.Common.Function.DecodeURL(MobileDestinationUrl));
                            colPars.Add(mobileURL);
                        }
                        if (!string.IsNullOrEmpty(pause.ToString()))
                        {
                            SQLiteParameter pause_ = new SQLiteParameter("pause", pause);
                            colPars.Add(pause_);
                        }
                        parList.Add(colPars.ToArray());
                    }
                    //不存在则表作增加关键字的操作
                    else
                    {
                        newKeywordList.Add(keywordInfo);
                    }
                }
                //不存在则同时创建推广组及关键字(创建推广组-创建关键字一起就好了)
                else
                {
                    // An unknown unit is queued with default max price and pause, and its keyword
                    // joins the add list when its key is new.
                    UnitInfo unitInfo = new UnitInfo();
                    unitInfo.AccName = keywordInfo.AccName;
                    unitInfo.MediaID = keywordInfo.MediaID;
                    unitInfo.PID = keywordInfo.PID;
                    unitInfo.PlanName = keywordInfo.PlanName;
                    unitInfo.ID = keywordInfo.UID;
                    unitInfo.Name = keywordInfo.UnitName;
                    unitInfo.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unitInfo.MediaID).ToString();
                    unitInfo.Pause = DefaultSettings.GetDefaultPause(unitInfo.MediaID).ToString();
                    newUnitList.Add(unitInfo);
                    if (!keywordIDDic.ContainsKey(keywordKey))
                    {
                        newKeywordList.Add(keywordInfo);
                    }
                }
                #endregion 判断主键是否存在
            }
            // Plans, units and keywords are added before the updates are run.
            AddPlanToDB(newPlanList);
            // The plans written by the call above are in planIDDic now, so these units take the
            // known-plan path and queue no extra plans for them.
            AddUnitToDB(newUnitList, 1);
            // The units are known by now, so each queued keyword is inserted through the
            // known-unit branch when its key is still new.
            AddKeywordToDB(newKeywordList, 1);
            // The updates run last, in their own transaction, after every insert above.
            int rows = sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
            sqlList = null;
            parList = null;
            newPlanList = null;
            newUnitList = null;
            newKeywordList = null;
            tableNamesDic = null;
        }

        /// <summary>
        /// 根据SRC2 SRC3更改关键字的价格和状态[用于更新关键字出价情况]
        /// </summary>
        public void UpdateKeywordPriceStatusToDB(int mediaId, string accname, long src2, long src3, double price, string status)
        {
            // There is no account-tree check here, only the cache lookup. An unknown account
            // returns at once.
            int accId = AGAPICache.GetAccID(mediaId, accname);
            if (accId < 0) return;
            // The name is built directly rather than through getDataTableName. A missing table
            // makes the method return on the next line, and no table is created.
            string tableName = "AD3_" + accId;
            if (!sqlite.IsTableExisted(tableName)) return;

            // Rows are matched by unit and keyword id without the plan id. Every temp copy of that
            // keyword in the unit is updated.
            string keywordSql = "UPDATE " + tableName + " SET price = @price,status=@status WHERE src2 =@src2 AND src3 = @src3";
            SQLiteParameter[] colPars = new SQLiteParameter[4];
            SQLiteParameter src2_ = new SQLiteParameter("src2", src2);
            colPars[0] = src2_;
            SQLiteParameter src3_ = new SQLiteParameter("src3", src3);
            colPars[1] = src3_;
            // The price is rounded to two decimals before it is stored.
            SQLiteParameter price_ = new SQLiteParameter("price", Math.Round(price, 2));
            colPars[2] = price_;

            SQLiteParameter status_ = new SQLiteParameter("status", status);
            colPars[3] = status_;

            // A single statement is sent through the same transaction call that the batch methods
            // use.
            sqlite.Transaction(new string[] { keywordSql }, new SQLiteParameter[][] { colPars });
        }

        /// <summary>
        /// 更新创意
        /// </summary>
        public void UpdateCreativeToDB(List<OperateInfo> creativeList)
        {
            // No try in this method. Exceptions go to the caller.
            if (creativeList.Count <= 0) return;

            Dictionary<int, string> tableNamesDic = new Dictionary<int, string>();
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();  // [SQLiteParameter, SQLiteParameter, ..]

            foreach (CreativeInfo creativeInfo in creativeList)
            {
                if (!AccTreeData.AccNameDic.ContainsKey(creativeInfo.MediaID) || !AccTreeData.AccNameDic[creativeInfo.MediaID].ContainsKey(creativeInfo.AccName)) continue;
                int accId = AGAPICache.GetAccID(creativeInfo.MediaID, creativeInfo.AccName);
                if (accId < 0)
                {
                    continue;
                }
                //表名
                string tableName = getTableName(tableNamesDic, accId, "Idea");
                long planId;//计划Id不允许修改，否则无法定位到要修改哪条记录
                long unitId;//推广组
                long creativeId;
                if (!long.TryParse(creativeInfo.PID, out planId))
                {
                    planId = 0;
                }
                if (!long.TryParse(creativeInfo.UID, out unitId))
                {
                    unitId = 0;
                }
                if (!long.TryParse(creativeInfo.ID, out creativeId))
                {
                    creativeId = 0;
                }
                string creativeName = creativeInfo.Name;//des3

                string Description1 = creativeInfo.Description1;
                string Description2 = creativeInfo.Description2;
                string DestinationUrl = creativeInfo.DestinationUrl;
                string DisplayUrl = creativeInfo.DisplayUrl;
                string MobileDestinationUrl = creativeInfo.MobileDestinationUrl;
                string MobileDisplayUrl = creativeInfo.MobileDisplayUrl;
                int pause;

                if (creativeInfo.Pause.ToLower() == "true" || creativeInfo.Pause.ToLower() == "暂停")
                {
                    pause = 1;
                }
                else
                {
                    pause = 0;
                }
                string creativeSql = string.Empty;
                string keyStr = string.Empty;
                #region 判断主键是否存在
                // Here keyStr is the three-part unit key, not the plan key used in the other
                // update methods.
                keyStr = accId + "_" + creativeInfo.PID + "_" + creativeInfo.UID;
                //判断主键是否存在
                string creativeKey = accId + "_" + creativeInfo.PID + "_" + creativeInfo.UID + "_" + creativeInfo.ID + "_" + creativeInfo.Temp;
                // Only creatives that are already stored under a known unit are updated. Nothing
                // is added for unknown units or creatives.
                if (unitIDDic.ContainsKey(keyStr))//推广组存在
                {
                    if (creativeIDDic.ContainsKey(creativeKey))//创意存在则更新
                    {
                        string setString = string.Empty;
                        // Each empty text field leaves its column unchanged. Example: an empty
                        // Description2 keeps the stored des5.
                        if (!string.IsNullOrEmpty(creativeName))
                            setString = "des3 = @des3,";
                        if (!string.IsNullOrEmpty(Description1))
                            setString += "des4 = @des4,";
                        if (!string.IsNullOrEmpty(Description2))
                            setString += "des5 = @des5,";
                        if (!string.IsNullOrEmpty(DestinationUrl))
                            setString += "url = @url,";
                        if (!string.IsNullOrEmpty(DisplayUrl))
                            setString += "displayUrl = @displayUrl,";
                        if (!string.IsNullOrEmpty(MobileDestinationUrl))
                            setString += "mobileDestinationUrl = @mobileDestinationUrl,";
                        if (!string.IsNullOrEmpty(MobileDisplayUrl))
                            setString += "mobileDisplayUrl = @mobileDisplayUrl,";
                        if (!string.IsNullOrEmpty(pause.ToString()))
                            setString += "pause = @pause";
                        // Matching on plan, unit and creative id updates every temp copy of the
                        // creative.
                        creativeSql = "UPDATE " + tableName + " SET " + setString.TrimEnd(',') + " WHERE src1= @src1 AND src2 = @src2 AND src3 = @src3";
                        sqlList.Add(creativeSql);
                        List<SQLiteParameter> colPars = new List<SQLiteParameter>();
                        var cid = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
                        colPars.Add(cid);
                        var accid_ = new SQLiteParameter("accid", accId);
                        colPars.Add(accid_);
                        var src1 = new SQLiteParameter("src1", planId);
                        colPars.Add(src1);
                        var src2 = new SQLiteParameter("src2", unitId);
                        colPars.Add(src2);
                        var src3 = new SQLiteParameter("src3", creativeId);
                        colPars.Add(src3);
                        if (!string.IsNullOrEmpty(creativeName))
                        {
                            var des3 = new SQLiteParameter("des3", creativeName);
                            colPars.Add(des3);
                        }
                        if (!string.IsNullOrEmpty(Description1))
                        {
                            var des4 = new SQLiteParameter("des4", Description1);
                            colPars.Add(des4);
                        }
                        if (!string.IsNullOrEmpty(Description2))
                        {
                            var des5 = new SQLiteParameter("des5", Description2);
                            colPars.Add(des5);
                        }
                        if (!string.IsNullOrEmpty(DestinationUrl))
                        {
                            var url = new SQLiteParameter("url", DestinationUrl);
                            colPars.Add(url);
                        }
                        if (!string.IsNullOrEmpty(DisplayUrl))
                        {
                            var displayUrl = new SQLiteParameter("displayUrl", DisplayUrl);
                            colPars.Add(displayUrl);
                        }
                        if (!string.IsNullOrEmpty(MobileDestinationUrl))
                        {
                            var mobileDestinationUrl = new SQLiteParameter("mobileDestinationUrl", MobileDestinationUrl);
                            colPars.Add(mobileDestinationUrl);
                        }
                        if (!string.IsNullOrEmpty(MobileDisplayUrl))
                        {
                            var mobileDisplayUrl = new SQLiteParameter("mobileDisplayUrl", MobileDisplayUrl);
                            colPars.Add(mobileDisplayUrl);
                        }
                        if (!string.IsNullOrEmpty(pause.ToString()))
                        {
                            var pause_ = new SQLiteParameter("pause", pause);
                            colPars.Add(pause_);
                        }
                        parList.Add(colPars.ToArray());
                    }
                }
                #endregion
            }
            int rows = sqlite.Transaction(sqlList.ToArray(), parList.ToArray());
            sqlList = null;
            parList = null;
            tableNamesDic = null;
        }
        #endregion

        #region 删除数据库数据

        /// <summary>
        /// 删除计划
        /// </summary>
        /// <param name="planID">计划唯一标识</param>
        public void DeletePlanToDB(int mediaId, string curAccname, string planID)
        {
            try
            {
                // The table names below are built directly as prefix plus id, not through
                // getDataTableName, so these deletes create no tables.
                int accId = AGAPICache.GetAccID(mediaId,curAccname);

                long pID = 0;
                // Text that does not parse becomes 0, so the statements below then match rows
                // whose src1 is 0.
                if (!long.TryParse(planID, out pID))
                {
                    pID = 0;
                }
                //删除计划的语句
                string delSqlStr = string.Format(
                    "DELETE FROM AD1_{0}"
                    + " WHERE src1 = {1}"
                    , accId, pID);
                // Plans and their children are removed by hand: plan rows, then units, keywords
                // and creatives, each matched on src1. These are four separate statements, not one
                // transaction, so an exception stops the ones after it. None of them changes the
                // in-memory key sets.
                sqlite.ExecuteNonQuery(delSqlStr);

                delSqlStr = string.Format(
                    "DELETE FROM AD2_{0}"
                    + " WHERE src1 = {1}"
                    , accId, pID);
                sqlite.ExecuteNonQuery(delSqlStr);


                delSqlStr = string.Format(
                    "DELETE FROM AD3_{0}"
                    + " WHERE src1 = {1}"
                    , accId, pID);
                sqlite.ExecuteNonQuery(delSqlStr);

                delSqlStr = string.Format(
                    "DELETE FROM Idea_{0}"
                    + " WHERE src1 = {1}"
                    , accId, pID);
                sqlite.ExecuteNonQuery(delSqlStr);
            }
            catch (Exception ex)
            {
                CLLog.Error("DeletePlanToDB()", ex);
            }
        }

        /// <summary>
        /// 删除推广组
        /// </summary>
        /// <param name="unitID">推广组唯一标识</param>
        /// <param name="planID">计划唯一标识</param>
        public void DeleteUnitToDB(int mediaId, string curAccname, string planID, string unitID)
        {
            try
            {
                //删除计划下的推广组
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                long pid = 0;
                if (!long.TryParse(planID, out pid))
                {
                    pid = 0;
                }
                long uid = 0;
                if (!long.TryParse(unitID, out uid))
                {
                    uid = 0;
                }
                //删除推广组的语句
                string delSqlStr = string.Format(
                    "DELETE FROM AD2_{0}"
                    + " WHERE src1 = {1} AND src2 = {2}"
                    , accId, pid, uid);
                // The unit row goes first, then its keywords and creatives. All three statements
                // match on plan and unit id.
                sqlite.ExecuteNonQuery(delSqlStr);


                //删除计划下关键字
                delSqlStr = string.Format(
                    "DELETE FROM AD3_{0}"
                    + " WHERE src1 = {1} AND src2 = {2}"
                    , accId, pid, uid);
                sqlite.ExecuteNonQuery(delSqlStr);

                //删除计划下的推广组创意
                delSqlStr = string.Format(
                    "DELETE FROM Idea_{0}"
                    + " WHERE src1 = {1} AND src2 = {2}"
                    , accId, pid, uid);
                sqlite.ExecuteNonQuery(delSqlStr);
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteUnitToDB()", ex);
            }
        }

        /// <summary>
        /// 删除关键字
        /// </summary>
        /// <param name="planID">计划唯一标识</param>
        /// <param name="unitID">推广组唯一标识</param>
        /// <param name="keyWordID">关键字唯一标识</param>
        public void DeleteKeywordToDB(int mediaId, string curAccname, string planID, string unitID, string keyWordID)
        {
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                long pid = 0;
                if (!long.TryParse(planID, out pid))
                {
                    pid = 0;
                }
                long uid = 0;
                if (!long.TryParse(unitID, out uid))
                {
                    uid = 0;
                }
                long kid = 0;
                if (!long.TryParse(keyWordID, out kid))
                {
                    kid = 0;
                }
                //删除计划下关键字
                string delSqlStr = 
                    string.Format("DELETE FROM AD3_{0}"
                    + " WHERE src1 = {1} AND src2 = {2} AND src3 = {3}"
                    , accId, pid, uid, kid);
                // Matching on plan, unit and keyword id removes every temp copy of the keyword.
                // keywordIDDic keeps its keys.
                sqlite.ExecuteNonQuery(delSqlStr);
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteKeywordToDB()", ex);
            }
        }


        /// <summary>
        /// 删除创意
        /// </summary>
        /// <param name="planID">计划唯一标识</param>
        /// <param name="unitID">推广组唯一标识</param>
        /// <param name="creativeID">创意唯一标识</param>
        public void DeleteCreativeToDB(int mediaId, string curAccname, string planID, string unitID, string creativeID)
        {
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                long pid = 0;
                if (!long.TryParse(planID, out pid))
                {
                    pid = 0;
                }
                long uid = 0;
                if (!long.TryParse(unitID, out uid))
                {
                    uid = 0;
                }
                long kid = 0;
                if (!long.TryParse(creativeID, out kid))
                {
                    kid = 0;
                }
                //删除创意
                string delSqlStr =
                    string.Format("DELETE FROM Idea_{0}"
                    + " WHERE src1 = {1} AND src2 = {2} AND src3 = {3}"
                    , accId, pid, uid, kid);
                // Every temp copy with this plan, unit and creative id is removed. creativeIDDic
                // is not changed.
                sqlite.ExecuteNonQuery(delSqlStr);
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteCreativeToDB()", ex);
            }
        }

        #endregion

        #region 同步插入方法(查询)

        #region 计划:计划插入 - DataTable表
        /// <summary>
        /// 查询account 以后,拿到数据表 - 拿到该账户的全部计划数据
        /// </summary>
        public DataTable DBToPlanDataByAccount(int mediaId, string curAccname)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                // A negative id returns null without running a query, the same result as a failed
                // query.
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD1");
                    string planSqlByAccount = string.Format("SELECT * FROM {0}", TableName1);
                    result = sqlite.GetDataTable(planSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByAccount()", ex);
            }

            return result;
        }

        /// <summary>
        /// Returns the stored pause value of one plan as text. Returns null when the plan is
        /// missing or its id is not a number, since the exception is logged and swallowed.
        /// </summary>
        public string GetPlanPause(int mediaId, string curAccname, string pID)
        {
            string result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD1");
                    // long.Parse accepts only numeric ids, and only the parsed number is placed in
                    // the SQL text.
                    string planSqlByAccount = string.Format("SELECT pause FROM {0} WHERE src1 = {1}", TableName1, long.Parse(pID));
                    DataTable dt = sqlite.GetDataTable(planSqlByAccount);
                    // Only the first row is read. The value comes back as text, for example "1"
                    // for a plan that AddPlanToDB stored as paused.
                    result = dt.Rows[0]["pause"].ToString();
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByAccount()", ex);
            }
            return result;
        }

        /// <summary>
        /// Returns the stored pause value of one unit. Returns null on a missing row or an id that
        /// is not a number.
        /// </summary>
        public string GetUnitPause(int mediaId, string curAccname, string pID, string uID)
        {
            string result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD2");
                    string planSqlByAccount = string.Format("SELECT pause FROM {0} WHERE src1 = {1} AND src2 = {2}", TableName1, long.Parse(pID), long.Parse(uID));
                    DataTable dt = sqlite.GetDataTable(planSqlByAccount);
                    // Same pattern as GetPlanPause, matched on both plan and unit id.
                    result = dt.Rows[0]["pause"].ToString();
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByAccount()", ex);
            }
            return result;
        }
        #endregion
        #region 推广组:推广组插入 - DataTable表

        // 拿到该账户下的全部计划的全部筛选的推广组
        /// <summary>
        /// 查询account 以后,拿到数据表 - 拿到该账户的全部推广组数据
        /// </summary>
        public DataTable DBToUnitDataByAccount(int mediaId, string curAccname)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD2");
                    // Every column of every unit row in the account table.
                    string unitSqlByAccount = string.Format("SELECT * FROM {0}", TableName1);
                    result = sqlite.GetDataTable(unitSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToUnitDataByAccount()", ex);
            }

            return result;
        }

        /// <summary>
        /// 查询account 以后的planID,拿到数据表 - 拿到该计划下的全部推广组数据
        /// </summary>
        public DataTable DBToUnitByPlan(int mediaId, string curAccname, string planID)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD2");
                    // A planID that does not parse throws inside the try and ends in null.
                    string planSqlByAccount = string.Format("SELECT * FROM {0} WHERE src1 ={1}", TableName1, long.Parse(planID));
                    result = sqlite.GetDataTable(planSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToUnitDataByAccount()", ex);
            }

            return result;
        }

        /// <summary>
        /// Returns only the unit id, name, max price and pause for every unit of the account.
        /// Returns null when the account id is unknown or the query throws.
        /// </summary>
        public DataTable DBToUnitIDAndNameByAccount(int mediaId, string curAccname)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD2");
                    string planSqlByAccount = string.Format("SELECT src2,des2,maxPrice,pause FROM {0}", TableName1);
                    result = sqlite.GetDataTable(planSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByAccount()", ex);
            }

            return result;
        }
        /// <summary>
        /// The same four columns, limited to units of one plan. planID must parse as a long, or the
        /// method returns null.
        /// </summary>
        public DataTable DBToUnitIDAndNameByPlan(int mediaId, string curAccname, string planID)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD2");
                    string planSqlByAccount = string.Format("SELECT src2,des2,maxPrice,pause FROM {0} WHERE src1 ={1}", TableName1, long.Parse(planID));
                    result = sqlite.GetDataTable(planSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByAccount()", ex);
            }

            return result;
        }
        #endregion
        #region 关键字:关键字插入 - DataTable表
        // 拿到该账户下的全部计划的全部推广组全部筛选的关键字
        /// <summary>
        /// 查询account 以后,拿到数据表 - 拿到该账户的全部关键字数据
        /// </summary>
        public DataTable DBToKeywordDataByAccount(int mediaId, string curAccname)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD3");
                    //添加按计划表插入查询
                    string keywordSqlByAccount = string.Format("SELECT * FROM {0}", TableName1);
                    result = sqlite.GetDataTable(keywordSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToKeywordDataByAccount()", ex);
            }

            return result;
        }
        /// <summary>
        /// Returns one row per keyword with a constant accid column, plus plan id, unit id and
        /// keyword text. Example: account 12 gives accid 12 on every row.
        /// </summary>
        public DataTable DBToKeywordNameByAccount(int mediaId, string curAccname)
        {
            DataTable result = null;
            try
            {


                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD3");
                    //添加按计划表插入查询
                    string keywordSqlByAccount = string.Format("SELECT {0} as accid,src1,src2,des3 FROM {1}", accId,TableName1);
                    result = sqlite.GetDataTable(keywordSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToKeywordNameByAccount()", ex);
            }

            return result;
        }
        // 拿到该账户下的并且在该计划下全部推广组全部筛选的关键字
        /// <summary>
        /// 查询account 以后,拿到数据表 - 拿到该账户的并且在该推广组下的全部筛选的关键字数据
        /// </summary>
        public DataTable DBToKeywordByUnit(int mediaId, string curAccname, string planID, string unitID, bool isChecked)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD3");
                    //添加关键字一定范围内显示
                    string countStr = string.Format("SELECT count(src1) FROM {0}", TableName1);
                    if (!isChecked)
                    {
                        // When isChecked is false, only rows with temp 0 count toward the ceiling
                        // test.
                        countStr += " WHERE temp=0 ";
                    }
                    // The count uses the same temp filter as the final query, so both look at the
                    // same set of rows.
                    int keywordSqlByAccountCount = sqlite.ExecuteScalar(countStr);
                    // The count covers the whole account table, not just this unit. Example: with
                    // a ceiling of 10000 and 12000 matching rows in the table, the unit query is
                    // capped at 10000 rows. With 8000, it runs without a limit.
                    if (keywordSqlByAccountCount > RECORDCEIL)
                    {
                        // In SQLite, "limit 0,N" skips 0 rows and returns at most N.
                        string keywordSqlByAccount = "SELECT * FROM {0}  WHERE src1 ={1} AND src2 ={2} limit 0,{3}";
                        keywordSqlByAccount = string.Format(keywordSqlByAccount, TableName1, long.Parse(planID), long.Parse(unitID), RECORDCEIL);
                        if (!isChecked)
                        {
                            keywordSqlByAccount = "SELECT * FROM {0}  WHERE src1 ={1} AND src2 ={2} AND temp=0 limit 0,{3}";
                            keywordSqlByAccount = string.Format(keywordSqlByAccount, TableName1, long.Parse(planID), long.Parse(unitID), RECORDCEIL);
                        }
                        result = sqlite.GetDataTable(keywordSqlByAccount);
                    }
                    else
                    {
                        //添加按推广组表插入查询
                        string keywordSqlByAccount = string.Format("SELECT * FROM {0} WHERE src1 ={1} AND src2 ={2}", TableName1, long.Parse(planID), long.Parse(unitID));
                        if (!isChecked)
                        {
                            keywordSqlByAccount += " AND temp=0 ";
                        }
                        result = sqlite.GetDataTable(keywordSqlByAccount);
                    }
                  
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToKeywordDataByAccount()", ex);
            }

            return result;
        }
        #endregion

        #region 创意:创意插入 - DataTable表
        // 查询account 以后,拿到数据表 - 拿到该账户的全部创意数据
        public DataTable DBToCreativeDataByAccount(int mediaId, string curAccname)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "Idea");
                    //添加按推广组表插入查询
                    string creativeSqlByAccount = string.Format("SELECT * FROM {0}", TableName1);
                    result = sqlite.GetDataTable(creativeSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToCreativeDataByAccount()", ex);
            }

            return result;
        }
        // 拿到该账户下的并且在该计划下全部推广组全部筛选的创意
        /// <summary>
        /// 查询account 以后,拿到数据表 - 拿到该账户的并且在该推广组下的全部筛选的创意数据
        /// </summary>
        public DataTable DBToCreativeByUnit(int mediaId, string curAccname, string planID, string unitID)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "Idea");
                    //添加按推广组表插入查询
                    string creativeSqlByAccount = string.Format("SELECT * FROM {0} WHERE src1 ={1} AND src2 ={2}", TableName1, long.Parse(planID), long.Parse(unitID));
                    result = sqlite.GetDataTable(creativeSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToCreativeDataByAccount()", ex);
            }

            return result;
        }
        #endregion

        #region 关键字:查询筛选条件 - DataTable表
        /// <summary>
        /// 查询account 以后的planID,拿到数据表 - 拿到该计划下的全部关键字数据
        /// </summary>
        public DataTable DBToKeywordDataByPlan(int mediaId, string curAccname, string planID)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD3");
                    //添加按计划表插入查询
                    string keywordSqlByAccount = string.Format("SELECT * FROM {0} WHERE src1 = {1}", TableName1, long.Parse(planID));
                    result = sqlite.GetDataTable(keywordSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToKeywordDataByPlan()", ex);
            }

            return result;
        }

        /// <summary>
        /// 查询account 以后,planid,unitid - 拿到数据表 - 拿到该推广组下的全部关键字数据
        /// </summary>
        public DataTable DBToKeywordDataByUnit(int mediaId, string curAccname, string unitID)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD3");
                    //添加按推广组表插入查询
                    string keywordSqlByAccount = string.Format("SELECT * FROM {0} WHERE src2 ={1}", TableName1, long.Parse(unitID));
                    result = sqlite.GetDataTable(keywordSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToKeywordDataByUnit()", ex);
            }

            return result;
        }
        #endregion

        #region 创意:创意插入 - DataTable表
        /// <summary>
        /// 查询account 以后的planID,拿到数据表 - 拿到该计划下的全部创意数据
        /// </summary>
        public DataTable DBToCreativeDataByPlan(int mediaId, string curAccname, string planID)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "Idea");
                    //添加按计划表插入查询
                    string creativeSqlByAccount = string.Format("SELECT * FROM {0} WHERE src1 ={1}", TableName1, long.Parse(planID));
                    result = sqlite.GetDataTable(creativeSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToCreativeDataByPlan()", ex);
            }

            return result;
        }

        /// <summary>
        /// 查询account 以后,planid,unitid - 拿到数据表 - 拿到该推广组下的全部创意数据
        /// </summary>
        public DataTable DBToCreativeDataByUnit(int mediaId, string curAccname, string unitID)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "Idea");
                    //添加按推广组表插入查询
                    string creativeSqlByAccount = string.Format("SELECT * FROM {0} WHERE src2 ={1}", TableName1, long.Parse(unitID));
                    result = sqlite.GetDataTable(creativeSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToCreativeDataByUnit()", ex);
            }

            return result;
        }
        /// <summary>
        /// Returns every creative row with the given creative id, across all plans and units of the
        /// account. creativeID must parse as long.
        /// </summary>
        public DataTable DBToCurrentCreativeData(int mediaId, string curAccname, string creativeID)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "Idea");
                    //添加按推广组表插入查询
                    string creativeSqlByAccount = string.Format("SELECT * FROM {0} WHERE src3 ={1}", TableName1, long.Parse(creativeID));
                    result = sqlite.GetDataTable(creativeSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToCreativeDataByUnit()", ex);
            }

            return result;
        }
        #endregion

        #region 获取所有计划ID以及计划名称
        /// <summary>
        /// 获取所有计划ID以及计划名称
        /// </summary>
        /// <returns></returns>
        public DataTable GetPlanIDAndNameByAccName(int mediaId, string curAccname)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD1");
                    // Three columns only: plan id, plan name and pause.
                    string planSqlByAccount = string.Format("SELECT "
                        +"src1,des1,pause FROM {0}", TableName1);
                    result = sqlite.GetDataTable(planSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByAccount()", ex);
            }

            return result;
        }
        #endregion

        // 拿到该账户下的并且在该计划下的推广组的关键字
        public DataTable GetKeywordIdByUnitId(int accid, long planID, long unitID, Dictionary<int, string> tableNamesDic)
        {
            DataTable result;

            try
            {
                // Takes the account id directly, with no lookup, plus the caller's name cache. A
                // caller looping over many units then resolves the table name once.
                string TableName1 = getTableName(tableNamesDic, accid, "AD3");
                string keywordSqlByAccount = string.Format("SELECT src3,des3 FROM {0} WHERE src1 = {1} AND src2 = {2}", TableName1, planID, unitID);
                result = sqlite.GetDataTable(keywordSqlByAccount);
            }
            catch (Exception ex)
            {
                // Failures are logged at debug level, and the method returns null.
                CLLog.Debug("GetKeywordIdByUnitId()", ex);
                result = null;
            }

            return result;
        }

        // 拿到该账户下的并且在该计划下的推广组的创意
        public DataTable GetIdeaIdByUnitId(int accid, long planID, long unitID, Dictionary<int, string> tableNamesDic)
        {
            DataTable result;

            try
            {
                //添加按推广组表插入查询
                string TableName1 = getTableName(tableNamesDic, accid, "Idea");

                // Returns creative ids and names for one unit. Both ids are numbers already, so no
                // parsing happens here.
                string ideaSqlByAccount = string.Format("SELECT src3,des3 FROM {0} WHERE src1 = {1} AND src2 = {2}", TableName1, planID, unitID);
                result = sqlite.GetDataTable(ideaSqlByAccount);
            }
            catch (Exception ex)
            {
                CLLog.Debug("GetIdeaIdByUnitId()", ex);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Row ceiling used for capped keyword queries. The constructor may replace it with the
        /// value from the resources.
        /// </summary>
        private int RECORDCEIL = 10000;
        /// <summary>
        /// True only when count is strictly greater than the ceiling. With the default ceiling of
        /// 10000, a count of exactly 10000 returns false.
        /// </summary>
        public bool IsOverRecord(int count)
        {
            return count > RECORDCEIL;
        }

        /// <summary>
        /// condition is raw SQL text added after WHERE. An empty condition returns every plan row.
        /// </summary>
        public DataTable DBToPlanDataByCondition(int mediaId, string curAccname, string condition)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD1");
                    string planSqlByAccount = string.Format("SELECT * FROM {0}", TableName1);
                    if (!string.IsNullOrEmpty(condition))
                    {
                        planSqlByAccount += " WHERE " + condition;
                    }
                    result = sqlite.GetDataTable(planSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByCondition()", ex);
            }

            return result;
        }

        /// <summary>
        /// Works like the plan condition query, but over the unit table. condition is raw SQL added
        /// after WHERE, and an empty condition returns every unit.
        /// </summary>
        public DataTable DBToUnitDataByCondition(int mediaId, string curAccname, string condition)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD2");
                    string unitSqlByAccount = string.Format("SELECT * FROM {0}", TableName1);
                    if (!string.IsNullOrEmpty(condition))
                    {
                        unitSqlByAccount += " WHERE " + condition;
                    }
                    result = sqlite.GetDataTable(unitSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToUnitDataByCondition()", ex);
            }

            return result;
        }

        /// <summary>
        /// Unlike the other condition queries, this one always limits its result to RECORDCEIL
        /// rows.
        /// </summary>
        public DataTable DBToKeywordDataByCondition(int mediaId, string curAccname, string condition)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD3");
                    string keywordSqlByAccount = string.Format("SELECT * FROM {0} ", TableName1);
                    if (!string.IsNullOrEmpty(condition))
                    {
                        keywordSqlByAccount += " WHERE " + condition;
                    }
                    // Example: with the default ceiling, " limit 0,10000" is added, so at most
                    // 10000 rows come back.
                    keywordSqlByAccount += string.Format(" limit 0,{0}", RECORDCEIL);
                    result = sqlite.GetDataTable(keywordSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToKeywordDataByCondition()", ex);
            }

            return result;
        }

        /// <summary>
        /// Works like the plan condition query, but over the Idea table, with no row limit.
        /// </summary>
        public DataTable DBToCreativeDataByCondition(int mediaId, string curAccname, string condition)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    //添加按推广组表插入查询
                    string TableName1 = getDataTableName(accId, "Idea");
                    string creativeSqlByAccount = string.Format("SELECT * FROM {0}", TableName1);
                    if (!string.IsNullOrEmpty(condition))
                    {
                        creativeSqlByAccount += " WHERE " + condition;
                    }
                    result = sqlite.GetDataTable(creativeSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToCreativeDataByAccount()", ex);
            }

            return result;
        }

        /// <summary>
        /// 获取关键字数量
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public int GetKeywordCountByCondition(int mediaId, string curAccname, string condition)
        {
            // Returns 0 for an unknown account or a failed query, the same as for an empty table.
            int count = 0;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    string TableName1 = getDataTableName(accId, "AD3");
                    string keywordCount = string.Format("SELECT count(src1) FROM {0}", TableName1);
                    if (!string.IsNullOrEmpty(condition))
                    {
                        keywordCount += " WHERE " + condition;
                    }
                    count = sqlite.ExecuteScalar(keywordCount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetKeywordCountByPlan()", ex);
            }
            return count;
        }
        #endregion


        // 展现查询情况 - Dis - 查询插入 **************************************************************************************

        #region 账户:账户插入
        //历史数据用新数据替换
        /// <summary>
        /// 账户信息入库
        /// </summary>
        /// <param name="info"></param>
        public void UpdateAccount(NorraTor.Entity.AccData.Accountinfo info)
        {
            // The row is replaced rather than updated: every row for the accid is deleted, then a
            // new row is inserted. The delete runs on its own, before the insert's transaction.
            // There is no try, so errors go to the caller.
            string sqlDel = string.Format("delete from AccountInfo where accid = {0}", info.Accid);
            // Passing null for id lets SQLite assign the row id.
            string sql = "insert into AccountInfo (id,mediaId,accid,accname,budgetType,budget,balance,regionTarget,userStat,offlinetime" +
                "\r\n                            ,isDynamicCreative,isDynamicTagSublink,isDynamicHotRedirect,isDynamicTitle) values (null,@mediaId,@accid" +
                "\r\n                            ,@accname,@budgetType,@budget,@balance,@regionTarget,@userStat,@offlinetime,@isDynamicCreative" +
                "\r\n                            ,@isDynamicTagSublink,@isDynamicHotRedirect,@isDynamicTitle)";
            // 13 named parameters for the 13 placeholders. id takes the literal null in the SQL
            // text.
            SQLiteParameter[] colPars = new SQLiteParameter[13];
            colPars[0] = new SQLiteParameter("mediaId", info.MediaId);
            colPars[1] = new SQLiteParameter("accid", info.Accid);
            colPars[2] = new SQLiteParameter("accname", info.Accname);
            colPars[3] = new SQLiteParameter("budgetType", info.BudgetType);
            colPars[4] = new SQLiteParameter("budget", info.Budget);
            colPars[5] = new SQLiteParameter("balance", info.Balance);
            colPars[6] = new SQLiteParameter("regionTarget", info.RegionTarget);
            colPars[7] = new SQLiteParameter("userStat", info.UserStat);
            // The offline times are joined into one comma-separated text, or null when there are
            // none.
            colPars[8] = new SQLiteParameter("offlinetime", getTimeString(info.Offlinetime));
            colPars[9] = new SQLiteParameter("isDynamicCreative", info.IsDynamicCreative);
            colPars[10] = new SQLiteParameter("isDynamicTagSublink", info.IsDynamicTagSublink);
            colPars[11] = new SQLiteParameter("isDynamicHotRedirect", info.IsDynamicHotRedirect);
            colPars[12] = new SQLiteParameter("isDynamicTitle", info.IsDynamicTitle);
            sqlite.ExecuteNonQuery(sqlDel);
            sqlite.Transaction(new string[] { sql }, new SQLiteParameter[][] { colPars });
        }

        /// <summary>
        /// 时间转换
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        private string getTimeString(DateTime[] dateTime)
        {
            string result = null;

            // Example: two times give their default ToString texts joined by a single comma. Both
            // null and an empty array give null.
            if (dateTime != null)
            {
                foreach (DateTime item in dateTime)
                {
                    if (result == null)
                        result = item.ToString();
                    else
                        result = result + "," + item.ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string escapeSqlText(string value)
        {
            // Doubles single quotes so the text can sit inside a quoted SQL literal. For example,
            // O'Neil becomes O''Neil. Null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取账户信息
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        internal DataTable DBToAccountInfo(int mediaId, string curAccname)
        {
            // There is no negative-id check and no try. The query filters on both mediaId and
            // accid.
            int accId = AGAPICache.GetAccID(mediaId, curAccname);
            string sql = string.Format(
                "select "
                +"mediaId,accname,budgetType,budget,balance,regionTarget,"
                +"userStat,offlinetime,isDynamicCreative,isDynamicTagSublink"
                +",isDynamicHotRedirect,isDynamicTitle"
                +" from AccountInfo where mediaId = {0} and accid = {1}", mediaId, accId);
            return sqlite.GetDataTable(sql);
        }

        #endregion
        #region 投放计划:计划插入

        /// <summary>
        /// 查询account 以后,拿到数据表 - 拿到该账户的全部计划数据 // 与 DBToPlanDataByAccount 不同，只查计划层数据
        /// </summary>
        public DataTable GetPlanTable(int accid)
        {
            // Takes the account id directly and skips the account lookup that
            // DBToPlanDataByAccount performs.
            DataTable result = null;
            try
            {
                if (accid >= 0)
                {
                    string TableName1 = getDataTableName(accid, "AD1");
                    string planSqlByAccount = string.Format("SELECT * FROM {0}", TableName1);
                    result = sqlite.GetDataTable(planSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return result;
        }
        #endregion
        #region 推广组:推广组插入

        /// <summary>
        /// 查询account 以后,拿到数据表 - 拿到该账户的全部推广组数据 // 与 DBToUnitDataByAccount 不同，只查推广组层数据
        /// </summary>
        public DataTable GetUnitTable(int accid)
        {
            DataTable result = null;
            try
            {
                if (accid >= 0)
                {
                    string TableName1 = getDataTableName(accid, "AD2");
                    string unitSqlByAccount = string.Format("SELECT * FROM {0}", TableName1);
                    result = sqlite.GetDataTable(unitSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return result;
        }
        #endregion

        /// <summary>
        /// 判断账户数据是否已下载到数据库
        /// </summary>
        public bool AccnameIsExistInDB(int mediaId, string curAccname)
        {
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                // SELECT 1 only tests whether a marker row exists for the account.
                string sql = string.Format("SELECT 1 FROM AD0 WHERE accid ={0}", accId);
                DataTable dt = sqlite.GetDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("AccnameIsExistInDB()", ex);
            }
            // false covers both a missing marker and a query that threw.
            return false;
        }

        /// <summary>
        /// Adds a download marker for the account. Nothing here stops a second marker being added
        /// for the same account.
        /// </summary>
        public void UpdateDownLoadInfo(int mediaId, string curAccname)
        {
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                // VALUES has no column list, so the three values fill AD0's columns in order: null
                // for the id, then cid, then accid.
                string sql = string.Format("INSERT INTO AD0 VALUES(null,{0},{1})", UserInfoHelper.GetInstance().Account.UserCID, accId);
                sqlite.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("UpdateDownLoadInfo()", ex);
            }
        }

        /// <summary>
        /// 账户切换时清除账户内计划数据
        /// </summary>
        public void DeleteAccnamePlanData(int mediaId, string curAccname)
        {
            try
            {
                List<string> sqlList = new List<string>();
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId < 0) return;
                // Removing the marker makes AccnameIsExistInDB return false for this account
                // afterwards.
                string delSqlStr = string.Format("DELETE FROM AD0 WHERE accid = {0}", accId);
                sqlList.Add(delSqlStr);
                // The table is checked first, so an account that never got its plan table adds no
                // statement. Units, keywords and creatives are left as they are.
                if (sqlite.IsTableExisted("AD1_" + accId))
                {
                    delSqlStr = string.Format("DELETE FROM AD1_{0}", accId);
                    sqlList.Add(delSqlStr);
                }
                sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteAccnameAllRowsData()", ex);
            }
        }
        /// <summary>
        /// 账户切换或保存账户时清除账户内所有数据
        /// </summary>
        public void DeleteAccnameAllRowsData(int mediaId, string curAccname)
        {
            try
            {
                List<string> sqlList = new List<string>();
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId < 0) return;
                string delSqlStr = string.Format("DELETE FROM AD0 WHERE accid = {0}", accId);
                sqlList.Add(delSqlStr);
                if (sqlite.IsTableExisted("AD1_" + accId))
                {
                    delSqlStr = string.Format("DELETE FROM AD1_{0}", accId);
                    sqlList.Add(delSqlStr);
                }
                // Each account table is cleared only if it exists. The marker delete is always
                // queued first.
                if (sqlite.IsTableExisted("AD2_" + accId))
                {
                    delSqlStr = string.Format("DELETE FROM AD2_{0}", accId);
                    sqlList.Add(delSqlStr);
                }
                if (sqlite.IsTableExisted("AD3_" + accId))
                {
                    delSqlStr = string.Format("DELETE FROM AD3_{0}", accId);
                    sqlList.Add(delSqlStr);
                }
                if (sqlite.IsTableExisted("Idea_" + accId))
                {
                    delSqlStr = string.Format("DELETE FROM Idea_{0}", accId);
                    sqlList.Add(delSqlStr);
                }
                sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteAccnameAllRowsData()", ex);
            }
        }

        /// <summary>
        /// 账户切换或保存账户时清除账户内所有数据
        /// </summary>
        public void DeleteAccnameAllRowsData(int mediaId, string curAccname, string[] planIds, bool isContainsSublinkInfo)
        {
            try
            {
                string sjoin = string.Empty;
                if (planIds != null && planIds.Length > 0)
                {
                    foreach (string planId in planIds)
                    {
                        // Each id goes through long.Parse. One id that is not a number throws, the
                        // catch logs it, and nothing is deleted.
                        sjoin += long.Parse(planId) + ",";
                    }
                    sjoin = sjoin.TrimEnd(',');
                    // For example, the ids "3" and "5" give " WHERE src1 in (3,5)". With no ids,
                    // the string stays empty and whole tables are cleared.
                    sjoin = " WHERE src1 in (" + sjoin + ")";
                }

                List<string> sqlList = new List<string>();
                // The filter is built before the account lookup. An unknown account still returns
                // without deleting anything.
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId < 0) return;
                // The marker is deleted in full whether or not planIds limits the other tables.
                string delSqlStr = string.Format("DELETE FROM AD0 WHERE accid = {0}", accId);
                sqlList.Add(delSqlStr);
                if (sqlite.IsTableExisted("AD1_" + accId))
                {
                    // The same src1 filter applies to every table, so only rows under the listed
                    // plans are removed.
                    delSqlStr = string.Format("DELETE FROM AD1_{0}{1}", accId, sjoin);
                    sqlList.Add(delSqlStr);
                }
                if (sqlite.IsTableExisted("AD2_" + accId))
                {
                    delSqlStr = string.Format("DELETE FROM AD2_{0}{1}", accId, sjoin);
                    sqlList.Add(delSqlStr);
                }
                if (sqlite.IsTableExisted("AD3_" + accId))
                {
                    delSqlStr = string.Format("DELETE FROM AD3_{0}{1}", accId, sjoin);
                    sqlList.Add(delSqlStr);
                }
                if (sqlite.IsTableExisted("Idea_" + accId))
                {
                    delSqlStr = string.Format("DELETE FROM Idea_{0}{1}", accId, sjoin);
                    sqlList.Add(delSqlStr);
                }
                // The sublink, phone and app tables are cleared only when this flag is set, using
                // the same plan filter.
                if (isContainsSublinkInfo)
                {
                    if (sqlite.IsTableExisted("ADSUBLINK_" + accId))
                    {
                        delSqlStr = string.Format("DELETE FROM ADSUBLINK_{0}{1}", accId, sjoin);
                        sqlList.Add(delSqlStr);
                    }
                    if (sqlite.IsTableExisted("ADPHONE_" + accId))
                    {
                        delSqlStr = string.Format("DELETE FROM ADPHONE_{0}{1}", accId, sjoin);
                        sqlList.Add(delSqlStr);
                    }
                    if (sqlite.IsTableExisted("ADAPP_" + accId))
                    {
                        delSqlStr = string.Format("DELETE FROM ADAPP_{0}{1}", accId, sjoin);
                        sqlList.Add(delSqlStr);
                    }
                }
                sqlite.Transaction(sqlList.ToArray(), new SQLiteParameter[0][]);
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteAccnameAllRowsData()", ex);
            }
        }

        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void CloseDB()
        {
            // Closes the connection that this instance shares with every other method above.
            sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
        }

        #region 根据关键字来查询
        #region 查询投放计划
        /// <summary>
        /// 查询account 以后,拿到数据表 - 拿到该账户的全部计划数据
        /// </summary>
        public DataTable DBToPlanDataByAccount(int mediaId, string curAccname, string searchKey)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    //按仅保留在名称和链接中的一个关键字查询
                    string TableName1 = getDataTableName(accId, "AD1");
                    // Matches plans whose name contains the search key, ignoring case.
                    string planSqlByAccount = string.Format("SELECT * FROM {0} WHERE LOWER(des1) like LOWER('%{1}%')", TableName1, escapeSqlText(searchKey));
                    // Only single quotes are escaped, so % and _ in searchKey keep their LIKE
                    // meaning. Example: "a_b" also matches "axb".
                    result = sqlite.GetDataTable(planSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByAccount()", ex);
            }

            return result;
        }
        #endregion
        #region 查询推广组
        /// <summary>
        /// 查询account 以后,拿到数据表 - 拿到该账户的全部推广组数据
        /// </summary>
        public DataTable DBToUnitDataByAccount(int mediaId, string curAccname, string searchKey)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    //添加按推广组表插入查询
                    string TableName1 = getDataTableName(accId, "AD2");
                    // The same contains match, ignoring case, on the unit name in des2.
                    string unitSqlByAccount = string.Format("SELECT * FROM {0} WHERE LOWER(des2) like LOWER('%{1}%') ",TableName1, escapeSqlText(searchKey));
                    result = sqlite.GetDataTable(unitSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToUnitDataByAccount()", ex);
            }

            return result;
        }
        #endregion
        #region 查询关键字
        /// <summary>
        /// 查询account要添加的数据
        /// </summary>
        /// <param name="accNames"></param>
        /// <param name="id"></param>
        /// <param name="accIndex"></param>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        public DataTable DBToKeywordDataByAccount(List<Dictionary<int, string>> accNames, int id, ref int accIndex, string searchKey)
        {
            // Pages keyword rows across several accounts, up to 1001 rows per call. accIndex is
            // passed by ref so the caller can resume with the account where the previous page
            // stopped. id is the lower bound on the row id within the keyword table of the
            // account at accIndex; the accounts after it are read from their first row.
            // With an empty searchKey, accounts are walked from accIndex onward. Otherwise every
            // account is scanned once and rows are filtered by keyword text. Each returned row
            // gets an extra Media column that holds the media id of its account. Returns null when
            // accNames is empty or when no rows are found.
            DataTable result = null;
            // A null accNames throws here, because this check sits outside any try.
            if (accNames.Count == 0) return result;
            int accId = -1;
            // Page size is 1001 rows. After each account that contributes rows, it becomes 1001
            // less the number of rows gathered so far, so later LIMIT clauses ask for fewer rows.
            int RecordCount = 1001;
            if (string.IsNullOrEmpty(searchKey))
            {
                while (accIndex < accNames.Count)
                {
                    var eachAccount = accNames[accIndex];
                    int iMedia = -1;
                    string iAccount = string.Empty;
                    // Each dictionary entry in accNames stands for one account. Only its first
                    // pair (media id, account name) is read, and the loop breaks right after it.
                    foreach (var item in eachAccount)
                    {
                        KeyValuePair<int, string> keyvalue = item;
                        iMedia = keyvalue.Key;
                        iAccount = keyvalue.Value;
                        break;
                    }
                    // iMedia and iAccount come from the first pair of the entry. An empty entry
                    // leaves -1 and an empty name for the lookup.
                    accId = AGAPICache.GetAccID(iMedia, iAccount);
                    // An account without a known id is skipped, but accIndex still moves past it.
                    // Without this the outer while loop would never end.
                    if (accId < 0)
                    {
                        accIndex++;
                        continue;
                    }
                    string TableName1 = getDataTableName(accId, "AD3");
                    try
                    {
                        // Rows are ordered by id, so the id of the last row returned can be used
                        // as the next starting point.
                        string keywordSqlByAccount = string.Format("SELECT * FROM {0} WHERE id >={1} order by id LIMIT {2}", TableName1, id, RecordCount);//1000转为了1001       
                        DataTable dtKeyword = sqlite.GetDataTable(keywordSqlByAccount);
                        // An empty or null table adds nothing. accIndex still moves on below.
                        if (dtKeyword != null && dtKeyword.Rows.Count > 0)
                        {
                            // Rows from different accounts are merged into one table, and this
                            // column is the only per-row record of which media each row came from.
                            dtKeyword.Columns.Add("Media", Type.GetType("System.Int32"));
                            foreach (DataRow dr in dtKeyword.Rows)
                            {
                                // Every row of this account gets the same media id.
                                dr["Media"] = iMedia;
                            }
                            if (result == null)
                            {
                                // The first table is copied and later ones are merged into that
                                // copy, so the result keeps the columns of the first table plus
                                // the added Media column.
                                result = dtKeyword.Copy();
                            }
                            else
                            {
                                result.Merge(dtKeyword);
                            }
                        }
                        // A full page of 1001 rows returns at once and leaves accIndex on the
                        // current account. The next call then continues inside the same account's
                        // table.
                        if (result != null && result.Rows.Count == 1001)
                        {
                            return result;
                        }
                        accIndex++;
                        // The raised start id belongs to the account just read; the next
                        // account's table is read from its first row.
                        id = 0;
                        // Example: the first account gives 400 rows, so the next limit is 601. If
                        // the second account gives all 601, the total is 1001, and the method
                        // returns with accIndex still on the second account.
                        RecordCount = 1001 - (result == null ? 0 : result.Rows.Count);
                    }

                    catch (Exception ex)
                    {
                        CLLog.Error("DBToKeywordDataByAccount()", ex);
                    }
                }
            }
            //有关键词查询时，查询所有账户后取数据？
            else
            {
                while (accIndex < accNames.Count)
                {
                    // This loop starts at account 0 every time, whatever accIndex holds. id is
                    // applied to every account here, not only the first.
                    for (int i = 0; i < accNames.Count; i++)
                    {
                        var eachAccount = accNames[i];
                        int iMedia = -1;
                        string iAccount = string.Empty;
                        // Unlike the branch above, this loop does not break, so when an entry
                        // holds several pairs, the last one read is used.
                        foreach (var item in eachAccount)
                        {
                            KeyValuePair<int, string> keyvalue = item;
                            iMedia = keyvalue.Key;
                            iAccount = keyvalue.Value;
                        }
                        accId = AGAPICache.GetAccID(iMedia, iAccount);
                        if (accId < 0)
                        {
                            continue;
                        }
                        string TableName1 = getDataTableName(accId, "AD3");                      
                        try
                        {
                            //按仅保留在名称和链接中的一个关键字查询
                            string keywordSqlByAccount = string.Format("SELECT * FROM {0} WHERE LOWER(des3) like LOWER('%{1}%') and id >={2} order by id LIMIT {3}"
                            , TableName1, escapeSqlText(searchKey), id, RecordCount);
                            DataTable dtKeyword = sqlite.GetDataTable(keywordSqlByAccount);
                            if (dtKeyword != null && dtKeyword.Rows.Count > 0)
                            {
                                dtKeyword.Columns.Add("Media", Type.GetType("System.Int32"));
                                foreach (DataRow dr in dtKeyword.Rows)
                                {
                                    dr["Media"] = iMedia;
                                }
                                if (result == null)
                                {
                                    result = dtKeyword.Copy();
                                }
                                else
                                {
                                    result.Merge(dtKeyword);
                                }
                                if (result != null && result.Rows.Count == 1001)
                                {
                                    return result;
                                }
                                // accIndex counts only the accounts that contributed rows in this
                                // branch.
                                accIndex++;
                                // Example: 300 matching rows from the first account leave 701 for
                                // the accounts that follow.
                                RecordCount = 1001 - result.Rows.Count;
                            }
                        }
                        catch (Exception ex)
                        {
                            CLLog.Error("DBToKeywordDataByAccount()", ex);
                        }
                    }
                    // The search branch makes only one pass over all accounts, whatever accIndex
                    // holds.
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 查询关键词数据统计数据
        /// </summary>
        /// <param name="accNameDic"></param>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        public int getDBToKeywordDataCnt(Dictionary<int, List<string>> accNameDic, string searchKey)
        {
            // Counts keyword rows over every account listed per media id. When searchKey is given,
            // only rows whose des3 contains it, ignoring case, are counted. Accounts whose id
            // cannot be resolved, and queries that throw, add nothing to the total. An empty
            // dictionary gives 0.
            if (accNameDic.Count == 0) return 0;
            int accId = -1;
            int count = 0;
            foreach (var item in accNameDic)
            {
                foreach (var acc in item.Value)
                {
                    // Each account name under a media id is looked up separately. Names the cache
                    // does not know are skipped.
                    accId = AGAPICache.GetAccID(item.Key, acc);
                    if (accId < 0)
                    {
                        continue;
                    }
                    string TableName1 = getDataTableName(accId, "AD3");
                    try
                    {
                        string keywordSqlByAccount = "";
                        // An empty searchKey counts every row of the table.
                        if (!string.IsNullOrEmpty(searchKey))
                            keywordSqlByAccount = string.Format("SELECT count(*) as cnt FROM {0} WHERE LOWER(des3) like LOWER('%{1}%')", TableName1, escapeSqlText(searchKey));
                        else
                            keywordSqlByAccount = string.Format("SELECT count(*) as cnt FROM {0}", TableName1); 
                        DataTable dtKeyword = sqlite.GetDataTable(keywordSqlByAccount);
                        if (dtKeyword != null && dtKeyword.Rows.Count > 0)
                        {
                            // count(*) returns a 64-bit value in SQLite, so it is converted here
                            // rather than cast straight to int.
                            count += Convert.ToInt32(dtKeyword.Rows[0]["cnt"]);
                        }
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("DBToKeywordDataByAccount()", ex);
                    }
                }
            }
            return count;
        }
        /// <summary>
        /// 查询account 以后,拿到数据表 - 拿到该账户的全部关键字数据
        /// </summary>
        public DataTable DBToKeywordDataByAccount(int mediaId, string curAccname, string searchKey)
        {
            DataTable result = null;
            try
            {
                int accId = AGAPICache.GetAccID(mediaId, curAccname);
                if (accId >= 0)
                {
                    //按仅保留在名称和链接中的一个关键字查询
                    string TableName1 = getDataTableName(accId, "AD3");
                    // A null or empty searchKey gives '%%', which matches every row whose des3 is
                    // not NULL.
                    string keywordSqlByAccount = string.Format("SELECT * FROM {0} WHERE LOWER(des3) like LOWER('%{1}%') ", TableName1, escapeSqlText(searchKey));
                    result = sqlite.GetDataTable(keywordSqlByAccount);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToKeywordDataByAccount()", ex);
            }

            return result;
        }
        #endregion

        #endregion


    }
}
