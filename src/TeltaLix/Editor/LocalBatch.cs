/*
 * Turns lists of edited DataRows for one account into queued change records, and keeps the
 * account's in-memory DataTables in step with them. Every Set* and Delete* batch walks its rows in
 * order. It validates a row, resolves the plan through planCache and planTable, then the group
 * through unitCache and unitTable, then the leaf object. Each lookup writes the found or newly
 * drawn id back onto the row, because the next lookup uses that id as part of its key. Missing
 * parents are created on the fly with defaults, and records collect in per-kind lists that a
 * matching Transact* method writes through dao in parent-first order and then clears. The caches,
 * the DataTables, the CurLowestID counter and the BatchStatistics singleton are shared state that
 * later batches read, so the order in which batches run matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorraTor.Entity;
using System.Data;
using AGBaseEntity;
using AGBaseDao.agdata;
using NorraTor.Function;
using System.Data.SqlClient;
using NorraTor.Common;
using AGBaseDao.Utils;
using AGBaseEntity.Entity;
using PlanInfo = AGBaseEntity.PlanInfo;
using UnitInfo = AGBaseEntity.UnitInfo;
namespace TeltaLix.Editor
{
    /// <summary>
    /// Applies one account's locally edited batches of plans, groups, keywords, ideas, sublinks,
    /// phones and images. Each batch turns rows into "D", "A" and "M" record lists, writes them
    /// through the dao in chunks, and keeps the in-memory tables, caches and BatchStatistics counts
    /// in step. Throughout, an id above 0 marks an object the remote side already knows; an id of 0
    /// or below marks an object that so far exists only locally.
    /// </summary>
    public class LocalBatch
    {
        /// <summary>
        /// Selects which family of local operation tables a helper names.
        /// </summary>
        public enum SetLevel
        {
            /// <summary>
            /// Each value picks a base table prefix in the three name helpers below: Plan maps to
            /// AD1, Group to AD2, Keyword to AD3 and Idea to Idea. Each prefix is followed by
            /// _OpInfo_Delete, _OpInfo_Add or _OpInfo_Update.
            /// </summary>
            Keyword, Idea, Group, Plan
        }
        public enum OptType
        {
            AddUpdate, Delete
        }

        #region 属性
        /// <summary>
        /// Account name read by SetPlanList, DeletePlanList, DeleteUnitList, isPlanExist and
        /// AddIdeaToAMList. They pass it on to GetAccid or to the record builders. It stays null
        /// until AccName is set, and every GetAccid call then searches the account list for a null
        /// name.
        /// </summary>
        private string accName = null;
        public string AccName
        {
            get
            {
                return accName;
            }
            set
            {
                accName = value;
            }
        }
        /// <summary>
        /// Every Transact* method writes through this dao, which the constructor opens on the
        /// agdata database.
        /// </summary>
        private BaseAgdata dao = null;
        /// <summary>
        /// Cached plans of the account. isPlanExist and addPlanInTable call Rows.Find with a single
        /// plan name, so this table's primary key must be that one name column. The rows added here
        /// carry src1, des1 and budget, and with SE 10 also beginTime and endTime.
        /// </summary>
        private DataTable planTable = null;
        public DataTable PlanTable
        {
            get { return planTable; }
            set { planTable = value; }
        }
        /// <summary>
        /// Cached groups. Rows.Find is given (src1, group name), so the primary key must be those
        /// two columns in that order. IsKeywordExist also looks groups up here so a new keyword can
        /// inherit the group's maxPrice.
        /// </summary>
        private DataTable unitTable = null;
        public DataTable UnitTable
        {
            get { return unitTable; }
            set { unitTable = value; }
        }
        /// <summary>
        /// Cached keywords. IsKeywordExist finds rows by (src1, src2, des3), so the primary key
        /// must be those three columns in that order. The ById methods use Select on src3 instead
        /// and do not depend on the key.
        /// </summary>
        private DataTable keywordTable = null;
        public DataTable KeywordTable
        {
            get { return keywordTable; }
            set { keywordTable = value; }
        }
        /// <summary>
        /// Cached ideas. Ideas are searched only with Select filters and never with Rows.Find, so
        /// no primary key is required. New local ideas are appended by AddCreativeInTable.
        /// </summary>
        private DataTable ideaTable = null;
        public DataTable IdeaTable
        {
            get { return ideaTable; }
            set { ideaTable = value; }
        }
        /// <summary>
        /// Cached sublinks, found by Rows.Find on (src1, src2, subdes1, device), which requires a
        /// four-column primary key in that order. The ById paths use Select on sublinkId and ignore
        /// the key.
        /// </summary>
        private DataTable sublinkTable = null;
        public DataTable SublinkTable
        {
            get { return sublinkTable; }
            set { sublinkTable = value; }
        }
        /// <summary>
        /// Cached phones. While setting, the key is expected to be (src1, src2). DeletePhoneList
        /// swaps it to (src1, src2, phonenum) for the length of its run and puts the old key back
        /// in a finally block.
        /// </summary>
        private DataTable phoneTable = null;
        public DataTable PhoneTable
        {
            get { return phoneTable; }
            set { phoneTable = value; }
        }
        /// <summary>
        /// Cached images, found by Rows.Find on (src1, src2, device), so the primary key must be
        /// those three columns in that order.
        /// </summary>
        private DataTable imgTable = null;
        public DataTable ImgTable
        {
            get { return imgTable; }
            set { imgTable = value; }
        }
        /// <summary>
        /// Second lookup source for DeleteKeywordListById. It is searched only when keywordTable
        /// has no row with the requested src3.
        /// </summary>
        private DataTable kwRepeatDt = null;
        public DataTable KwRepeatDt
        {
            get { return kwRepeatDt; }
            set { kwRepeatDt = value; }
        }
        /// <summary>
        /// Source of AccountList for GetAccid, and of CurLowestID, the descending counter that
        /// hands out ids for objects that exist only locally.
        /// </summary>
        private BaseGlobalData globalData = null;
        /// <summary>
        /// Supplies DefaultBudget for new plans and DefaultMaxPrice for new groups. Both are read
        /// at the moment a default row is filled, so a changed setting affects the next row at
        /// once.
        /// </summary>
        private BaseAppSetting appSetting = null;

        /// <summary>
        /// Raised once per processed row with the 1-based count, so a listener sees 1..N for a
        /// batch of N rows.
        /// </summary>
        public event InformProgress ProgressChanged;

        /// <summary>
        /// Maps a lower-cased plan name (des1) to the name as stored. That stored name is the key
        /// passed to planTable.Rows.Find, so a lookup ignores case but the Find uses the exact
        /// stored value.
        /// </summary>
        private Dictionary<string, string> planCache = null;
        /// <summary>
        /// Must be assigned before a batch runs. isPlanExist, addPlanInTable and deletePlanInView
        /// use it without a null check, and the resulting exception is only logged inside each of
        /// them; isPlanExist then reports the plan as missing.
        /// </summary>
        public Dictionary<string, string> PlanCache
        {
            get { return planCache; }
            set { planCache = value; }
        }
        /// <summary>
        /// Maps a lower-cased plan name to a map from lower-cased group name (des2) to the stored
        /// group name. The stored group name is the second part of the unitTable key (src1, des2).
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> unitCache = null;
        /// <summary>
        /// Must be assigned before group-level work. isGroupExist, AddUnitInTable and
        /// deleteUnitInTable dereference it inside their own try blocks, so a null cache shows up
        /// only as logged errors and every group is treated as new.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> UnitCache
        {
            get { return unitCache; }
            set { unitCache = value; }
        }
        /// <summary>
        /// Holds the idea src3 values already matched during one idea batch. When several local
        /// ideas share the same text, each incoming row then binds to a different one. SetIdeaList
        /// and SetIdeaListById clear it at the start.
        /// </summary>
        private Dictionary<long, DataRow> ideaCache = new Dictionary<long, DataRow>();
        /// <summary>
        /// Selects search-engine-specific behaviour. With 1, local-only plans, groups, keywords and
        /// ideas carry pause in their "A" update. With 10, plans get priceRatio, beginTime and
        /// endTime handling.
        /// </summary>
        private int se = 0;
        /// <summary>
        /// Plain field access with no validation. Values other than 1 and 10 take the default
        /// branches in the builders, so they behave like any SE that is neither.
        /// </summary>
        public int SE
        {
            get { return se; }
            set { se = value; }
        }
        /// <summary>
        /// Replacing the instance moves isPlanExist, isGroupExist, isIdeaExist and GetAccid to
        /// another counter and account list. IsKeywordExist, IsSublinkExist, the phone lookups and
        /// IsImgExist keep calling BaseGlobalData.GetInstance() directly.
        /// </summary>
        public BaseGlobalData GlobalData
        {
            get { return globalData; }
            set { globalData = value; }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// Takes the shared global data and app settings singletons. Negative ids are drawn from
        /// globalData.CurLowestID, so all batches share one counter.
        /// </summary>
        public LocalBatch()
        {
            // The singleton's CurLowestID keeps falling across every LocalBatch that uses it, so
            // different instances draw their local ids from one sequence rather than each starting
            // again.
            globalData = BaseGlobalData.GetInstance();
            appSetting = BaseAppSetting.GetInstance();
            // A single dao instance serves every Transact* call this object makes, across all
            // batch kinds.
            dao = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
        }
        #endregion

        #region Progress
        /// <summary>
        /// Calls listeners synchronously on the batch's own thread, so a slow listener slows the
        /// batch. With no subscriber the progress step costs only the null check.
        /// </summary>
        private void _progressChanged(int value)
        {
            if (ProgressChanged != null)
                this.ProgressChanged(value);
        }
        #endregion

        #region 获取AG从后端读取的数据
        /// <summary>
        /// 获取不同账户下的表名称后缀为账户ID的表名称
        /// </summary>
        private string GetAccidBranchedTableName(int accid, string baseTable)
        {
            // For example, base "AD1_OpInfo_Delete" with accid 42 gives "AD1_OpInfo_Delete_42".
            // AssertTableExist builds the same pattern itself, in upper case, when it checks which
            // tables exist.
            return string.Format("{0}_{1}", baseTable, accid);
        }


        /// <summary>
        /// Returns null for a level with no case. AssertTableExist would then look for the table
        /// "_&lt;accid&gt;".
        /// </summary>
        private string GetDeleteTableName(SetLevel setLevel)
        {
            string tableName = null;
            // Each declared SetLevel has a case, so the null result comes only from a value cast
            // outside the enum.
            switch (setLevel)
            {
                case SetLevel.Keyword:
                    tableName = "AD3_OpInfo_Delete";
                    break;
                case SetLevel.Idea:
                    tableName = "Idea_OpInfo_Delete";
                    break;
                case SetLevel.Group:
                    tableName = "AD2_OpInfo_Delete";
                    break;
                case SetLevel.Plan:
                    tableName = "AD1_OpInfo_Delete";
                    break;
            }
            return tableName;
        }

        /// <summary>
        /// Same mapping as GetDeleteTableName with the _OpInfo_Add suffix. The cases are listed in
        /// a different order, but each level gets the same prefix as in the delete names.
        /// </summary>
        private string GetAddTableName(SetLevel setLevel)
        {
            string tableName = null;
            switch (setLevel)
            {
                case SetLevel.Keyword:
                    tableName = "AD3_OpInfo_Add";
                    break;
                case SetLevel.Idea:
                    tableName = "Idea_OpInfo_Add";
                    break;
                case SetLevel.Plan:
                    tableName = "AD1_OpInfo_Add";
                    break;
                case SetLevel.Group:
                    tableName = "AD2_OpInfo_Add";
                    break;
            }
            return tableName;
        }

        /// <summary>
        /// Same mapping with the _OpInfo_Update suffix. The Prepare* methods use it to list the
        /// update tables a batch may need.
        /// </summary>
        private string getUpdateTableName(SetLevel setLevel)
        {
            string tableName = null;
            switch (setLevel)
            {
                case SetLevel.Keyword:
                    tableName = "AD3_OpInfo_Update";
                    break;
                case SetLevel.Idea:
                    tableName = "Idea_OpInfo_Update";
                    break;
                case SetLevel.Plan:
                    tableName = "AD1_OpInfo_Update";
                    break;
                case SetLevel.Group:
                    tableName = "AD2_OpInfo_Update";
                    break;
            }
            return tableName;
        }

        /// <summary>
        /// Looks up the id for an account name in globalData.AccountList. Returns 0 when no account
        /// matches; the first match wins when names repeat.
        /// </summary>
        private int GetAccid(string accName)
        {
            int accid = 0;
            List<ZallaBexInfo> AccList = globalData.AccountList;
            // AccountList is read on each call, so a list changed between batches is seen at once.
            // A null AccountList throws here, and each caller in this class catches and logs it.
            foreach (ZallaBexInfo accountInfo in AccList)
            {
                // With string operands, == compares ordinally and case-sensitively, so "Acc" does
                // not match "acc".
                if (accountInfo.Accname == accName)
                {
                    accid = accountInfo.Accid;
                    break;
                }
            }
            return accid;
        }


        #endregion

        #region 设置计划
        /// <summary>
        /// Queues changes for a plan that already exists. A plan with a positive src1 gets one "M"
        /// record per changed field, each carrying only src1 and that field. A local-only plan gets
        /// a single "A" update carrying all changed fields together.
        /// </summary>
        internal void SetPlanAMList(string accName, DataRow pr, List<PlanInfo> updatePlanAList, List<PlanInfo> addPlanMList)
        {
            try
            {
                int accid = GetAccid(accName);

                long src1 = 0;
                // A DBNull or non-numeric src1 parses to 0, which sends the row down the
                // local-only branch below rather than the per-field M path.
                long.TryParse(pr["src1"].ToString(), out src1);

                PlanInfo updPlanInfo = null;
                // The remote plan path: each non-null column becomes its own PlanInfo. A row with
                // budget and pause set therefore yields two addPlanMList entries.
                if (src1 > 0)
                {
                    //预算
                    if (!pr.IsNull("budget"))
                    {
                        // Each changed field gets a fresh PlanInfo, so every M record carries src1
                        // plus exactly one value. The other properties keep whatever PlanInfo
                        // starts with.
                        updPlanInfo = new PlanInfo();
                        updPlanInfo.Src1 = src1;
                        double budget = 0;
                        // TryParse's result is ignored, so text that is not a number becomes a
                        // budget of 0 and is still queued as a change.
                        double.TryParse(pr["budget"].ToString(), out budget);
                        updPlanInfo.Budget = budget;
                        addPlanMList.Add(updPlanInfo);
                    }
                    //启停状态（滑动更新），2故意设为空
                    if (!pr.IsNull("pause"))
                    {
                        updPlanInfo = new PlanInfo();
                        updPlanInfo.Src1 = src1;
                        int pause = 0;
                        // Same rule for pause: a non-numeric value is queued as 0. This remote
                        // path queues pause whatever SE is.
                        int.TryParse(pr["pause"].ToString(), out pause);
                        updPlanInfo.Pause = pause;
                        addPlanMList.Add(updPlanInfo);
                    }

                    if (!pr.IsNull("priceRatio"))
                    {
                        updPlanInfo = new PlanInfo();
                        updPlanInfo.Src1 = src1;
                        updPlanInfo.PriceRatio = Convert.ToDouble(pr["priceRatio"]);
                        addPlanMList.Add(updPlanInfo);
                    }

                }
                else
                {
                    // The local-only path. pause is honoured only when SE is 1, and priceRatio on
                    // its own does not set isModifiedFlag. A row changing only priceRatio
                    // therefore adds nothing to updatePlanAList.
                    updPlanInfo = new PlanInfo();
                    // src1 is 0 or negative here. The single A update carries that local id
                    // together with every changed field.
                    updPlanInfo.Src1 = src1;
                    // Becomes true only through budget, or through pause when SE is 1. It decides
                    // whether the combined record is queued at all.
                    bool isModifiedFlag = false;
                    if (!pr.IsNull("budget"))
                    {
                        double budget = 0;
                        double.TryParse(pr["budget"].ToString(), out budget);
                        updPlanInfo.Budget = budget;
                        isModifiedFlag = true;
                    }
                    if (!pr.IsNull("pause"))
                    {
                        // 百度端报错，排除
                        if (SE == 1)
                        {
                            int pause = 0;
                            int.TryParse(pr["pause"].ToString(), out pause);
                            updPlanInfo.Pause = pause;
                            isModifiedFlag = true;
                        }
                    }
                    if (!pr.IsNull("priceRatio"))
                    {
                        // A non-numeric priceRatio throws here, before the Add below. The whole A
                        // update for this row, budget included, is then dropped and only logged.
                        updPlanInfo.PriceRatio = Convert.ToDouble(pr["priceRatio"].ToString());
                    }
                    if (isModifiedFlag)
                        updatePlanAList.Add(updPlanInfo);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds the "A" insert record for a new plan. Missing budget or pause parse as 0. Device
        /// is always 0 and ShowProb is always 1.
        /// </summary>
        internal void SetPlanAList(DataRow pr, List<PlanInfo> addPlanAList)
        {
            try
            {
                // Called for rows isPlanExist did not find and for default plans from
                // getDefaultPlan. In both cases src1 is the negative id drawn for the new plan.
                PlanInfo planInfo = new PlanInfo();
                long src1 = 0;
                long.TryParse(pr["src1"].ToString(), out src1);
                double budget = 0.0;
                // Shown callers fill budget first, through SetDefaultPlanValue or getDefaultPlan,
                // so the 0 fallback applies only to text that does not parse.
                double.TryParse(pr["budget"].ToString(), out budget);
                planInfo.Src1 = src1;
                // The name is kept exactly as typed; case is folded only in the planCache keys.
                planInfo.Des1 = pr["des1"].ToString();
                planInfo.Budget = budget;

                int pause = 0;
                if (pr.IsNull("pause"))
                    pause = 0;
                else int.TryParse(pr["pause"].ToString(), out pause);
                planInfo.Pause = pause;
                // Device and ShowProb are fixed values here and are never read from the row.
                planInfo.Device = 0;
                // With SE 10 a null priceRatio defaults to 100; any other SE always sends 1,
                // whatever the row holds.
                if (SE == 10)
                {
                    if (pr.IsNull("priceRatio"))
                        planInfo.PriceRatio = 100;
                    else planInfo.PriceRatio = Convert.ToDouble(pr["priceRatio"]);
                }
                else
                {
                    planInfo.PriceRatio = 1;
                }
                planInfo.ShowProb = 1;
                // Convert.ToDateTime throws on a DBNull beginTime or endTime. The catch below then
                // logs the error and the plan is not added to addPlanAList. SetDefaultPlanValue
                // and getDefaultPlan fill both columns when SE is 10.
                if (SE == 10)
                {
                    //动态搜索广告  时间超出范围时，推广组需要手ling'外提交至高级设置 时间定向
                    //系统默认为推广计划投放周期（计划投放日期）
                    planInfo.BeginTime = Convert.ToDateTime(pr["beginTime"]);
                    planInfo.EndTime = Convert.ToDateTime(pr["endTime"]);
                    // SearchIntetion is set only on the SE 10 path, and it is always 0 there.
                    planInfo.SearchIntetion = 0;
                }
                // Reached only when nothing above threw, so a plan either appears in addPlanAList
                // with all its fields or not at all.
                addPlanAList.Add(planInfo);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// A plan row is usable only when it is non-null and has a non-empty des1; rows failing
        /// this are counted in NewPlanCnt but never written.
        /// </summary>
        private bool checkPlanValid(DataRow p)
        {
            bool isValid = true;
            if (p != null)
            {
                // ToString turns a DBNull name into an empty string, so a null des1 fails the
                // check just like "".
                if (string.IsNullOrEmpty(p["des1"].ToString()))
                    isValid = false;
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Queues a "D" record holding only the plan's src1. An src1 that does not parse becomes 0.
        /// accid and tableName are computed here but not used.
        /// </summary>
        internal void SetDeletePlanDList(string accName, string src1, List<PlanInfo> deletePlanDList)
        {
            try
            {
                int accid = GetAccid(accName);
                string tableName = GetAccidBranchedTableName(accid, GetDeleteTableName(SetLevel.Plan));

                // Each call adds a new PlanInfo, so calling it twice for one plan queues two
                // identical D records.
                PlanInfo planInfo = new PlanInfo();
                long planSrc = 0;
                // For example, "105" becomes 105, while "" or "abc" become 0.
                long.TryParse(src1, out planSrc);
                planInfo.Src1 = planSrc;
                deletePlanDList.Add(planInfo);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Resolves a row's plan by name and overwrites kRow["src1"] with the stored id. Callers
        /// rely on that: isGroupExist and later steps read kRow["src1"] after this runs, so it must
        /// be called first. An unknown plan gets the next negative id from CurLowestID, so every
        /// unknown name consumes one id even when nothing is later written.
        /// </summary>
        private bool isPlanExist(DataRow kRow, List<PlanInfo> deletePlanDList, bool changeState)
        {
            bool isExist = false;
            try
            {
                DataTable tb = planTable;
                // Convert.ToString of DBNull yields an empty string, so a row without des1 is
                // looked up under the empty key and ends up treated as a new plan.
                string des1 = Convert.ToString(kRow["des1"]);
                // ToLower uses the current culture. addPlanInTable and deletePlanInView fold names
                // the same way, which keeps the cache keys consistent between adding, finding and
                // removing.
                string des1Lower = des1.ToLower();

                DataRow founded = null;
                // planCache only grows when plans are added; a name absent from it is treated as
                // absent from planTable without a table search.
                if (planCache.ContainsKey(des1Lower))
                {
                    // The cache turns the lower-case key into the stored name, for example "shoes"
                    // into "Shoes". That exact value is what Rows.Find matches against the key
                    // column.
                    founded = tb.Rows.Find(planCache[des1Lower]);
                }
                else
                {
                    // 查找不存在，则不用查询，因为此表只会增加并不会减少
                }
                //find计划成功
                if (founded != null)
                {
                    // Overwrites whatever id the incoming row carried, so every later step for
                    // this row uses the cached plan's id.
                    kRow["src1"] = founded["src1"];
                    long src1 = 0;
                    long.TryParse(founded["src1"].ToString(), out src1);
                    // With changeState, a plan known remotely (src1 > 0) gets a "D" record so a
                    // pending delete of that plan is withdrawn before it is set again.
                    if (changeState && src1 > 0)
                        SetDeletePlanDList(accName, kRow["src1"].ToString(), deletePlanDList);
                    // Only this path returns true. A plan that is absent, or any exception above,
                    // yields false, and the caller then treats the plan as new.
                    isExist = true;
                }
                else
                {
                    // Decrement first, then assign: with CurLowestID at -5 the row gets "-6" and
                    // the counter stays at -6.
                    globalData.CurLowestID = globalData.CurLowestID - 1;
                    kRow["src1"] = (globalData.CurLowestID).ToString();
                }
            }
            catch (Exception ex)
            {
                // When the lookup throws, the row keeps whatever src1 it held at that point. The
                // method returns false, and callers then create a plan under that id.
                CLLog.Error(ex.Message, ex);
            }
            return isExist;
        }
        /// <summary>
        /// A row counts as changing an existing plan only through pause or budget. priceRatio alone
        /// does not trigger SetPlanAMList.
        /// </summary>
        private bool IsPlanColHaveValue(DataRow dr)
        {
            bool isHaveValue = false;
            // Either field alone is enough. When both are set, SetPlanAMList is still called only
            // once.
            if (!dr.IsNull("pause"))
                isHaveValue = true;
            if (!dr.IsNull("budget"))
                isHaveValue = true;
            return isHaveValue;
        }
        /// <summary>
        /// Copies pause and budget into the cached plan row matched by src1. The filter is built as
        /// "src1=&lt;value&gt;", so the value must be numeric; an empty src1 makes Select throw and
        /// the error is only logged.
        /// </summary>
        private void updatePlanInTable(DataRow pr)
        {
            try
            {
                # region 转数据缓存
                DataTable tb = planTable;
                // isPlanExist has already copied the cached plan's src1 onto pr. For example, src1
                // 12 gives the filter "src1=12", and a local plan gives "src1=-6".
                DataRow[] planRows = tb.Select(string.Format("{0}={1}", "src1", pr["src1"].ToString()));
                // Only the first match is updated; any further rows sharing that src1 keep their
                // values.
                if (planRows != null && planRows.Length > 0)
                {
                    // Both values are copied as they stand, so a field the row leaves null is also
                    // cleared in the cached plan.
                    planRows[0]["pause"] = pr["pause"];
                    planRows[0]["budget"] = pr["budget"];
                }
                # endregion
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Fills the defaults a new plan is written with. The budget comes from
        /// appSetting.DefaultBudget and priceRatio from 100. With SE 10 the run starts today and
        /// ends ten years later; for example, today 2020-03-01 gives an endTime of 2030-03-01.
        /// extendAdType is always set to 1.
        /// </summary>
        private void SetDefaultPlanValue(DataRow dr)
        {
            // Only null fields are filled, so values the user typed are kept. pr is changed in
            // place and later goes into planTable as it is.
            if (dr.IsNull("pause")) dr["pause"] = 0;
            // For example, a row with budget 50 keeps 50, while a null budget takes
            // appSetting.DefaultBudget.
            if (dr.IsNull("budget")) dr["budget"] = appSetting.DefaultBudget;
            if (dr.IsNull("priceRatio")) dr["priceRatio"] = 100;
            if (SE == 10)
            {
                // The time columns are written only when the row's table has them, so a table
                // without them is left alone even when SE is 10.
                if (dr.Table.Columns.Contains("beginTime"))
                    dr["beginTime"] = DateTime.Now.Date;
                if (dr.Table.Columns.Contains("endTime"))
                    dr["endTime"] = DateTime.Now.AddYears(10).Date;
            }
            // Written without a column check, so a row whose table lacks extendAdType throws here.
            // This method has no catch, so SetPlanList's catch then ends the whole batch.
            dr["extendAdType"] = 1;
        }
        /// <summary>
        /// Adds a plan row to planTable and registers its name in planCache. When the name is
        /// already cached, the cached row is replaced by pr rather than duplicated.
        /// </summary>
        private void addPlanInTable(DataRow pr)
        {
            try
            {
                // Convert.ToString of DBNull gives an empty string, which would then become an
                // empty cache key.
                string des1 = Convert.ToString(pr["des1"]);
                string des1Lower = des1.ToLower();
                // A new name stores its exact-case form, for example "Shoes" under "shoes", and
                // isPlanExist later uses that value as the Find key.
                if (!planCache.ContainsKey(des1Lower))
                {
                    planCache.Add(des1Lower, des1);
                    // Rows.Add throws when pr already belongs to a table or breaks the primary
                    // key. The catch logs it and planCache then holds a name with no row.
                    planTable.Rows.Add(pr);
                }
                else
                {
                    // The row is found by the stored name from the cache. The cache entry itself
                    // is not rewritten when pr spells the name differently.
                    DataRow founded = planTable.Rows.Find(planCache[des1Lower]);
                    if (founded != null)
                    {
                        // The old row is removed before the Add, so the new row never sits next to
                        // the row it replaces.
                        planTable.Rows.Remove(founded);
                        planTable.Rows.Add(pr);
                    }
                    else
                    {
                        // 正常情况下，程序跑到这里的概率极低，如果跑到这里，需要检查planCache中的内容
                        CLLog.Error(string.Format("{0}不在planCache中。", planCache[des1Lower]));
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        // 设置计划准备工作
        private void PrepareBeforeSetPlan(int accid)
        {
            // Only the plan-level Delete, Update and Add tables are checked here; group and lower
            // tables are left alone.
            List<string> tableList = new List<string>();
            tableList.Add(GetDeleteTableName(SetLevel.Plan));
            tableList.Add(getUpdateTableName(SetLevel.Plan));
            tableList.Add(GetAddTableName(SetLevel.Plan));
            AssertTableExist(accid, tableList);
        }
        /// <summary>
        /// Applies a batch of plan edits. Each valid row is either an update of a known plan or the
        /// creation of a new one. Records are flushed to the database in chunks, and every entry of
        /// prList is set to null as it is consumed.
        /// </summary>
        public void SetPlanList(int accid, List<DataRow> prList)
        {
            try
            {
                // A null list does nothing at all: there is no flush, no progress event and no
                // table check.
                if (prList != null)
                {
                    // The statistics object is shared and is not reset here, so the counts add to
                    // whatever earlier batches left.
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    DataRow pr = null;
                    int length = prList.Count;
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<PlanInfo> addPlanAList = new List<PlanInfo>();
                    List<PlanInfo> updatePlanAList = new List<PlanInfo>();
                    List<PlanInfo> addPlanMList = new List<PlanInfo>();
                    // Missing per-account tables are created once, before any record is written.
                    PrepareBeforeSetPlan(accid);
                    for (int i = 0; i < length; i++)
                    {
                        pr = prList[i];
                        // Rows failing validation are skipped entirely: no lookup runs, no id is
                        // drawn and nothing is queued.
                        bool isPlanMustSet = checkPlanValid(pr);
                        if (isPlanMustSet)
                        {
                            //检查计划是否存在
                            bool isPlanExist = this.isPlanExist(pr, deletePlanDList, true);
                            if (isPlanExist)
                            {
                                // The update counters rise for every found plan, including rows
                                // with no changed field. The success count does not depend on
                                // errors that SetPlanAMList logs internally.
                                bs.UpdatePlanCnt++;
                                if (IsPlanColHaveValue(pr))
                                    SetPlanAMList(accName, pr, updatePlanAList, addPlanMList);
                                bs.SuccessUpdatePlanCnt++;
                                //更新计划表中的状态
                                updatePlanInTable(pr);
                            }
                            else
                            {
                                // Defaults must come before SetPlanAList, which copies budget,
                                // pause and priceRatio from the row, and before addPlanInTable, so
                                // the cached row holds the same values.
                                SetDefaultPlanValue(pr);
                                bs.NewPlanCnt++;
                                SetPlanAList(pr, addPlanAList);
                                bs.SuccessNewPlanCnt++;
                                // pr itself, not a copy, becomes the cached row, so later edits to
                                // that DataRow also change planTable.
                                addPlanInTable(pr);
                            }
                        }
                        else
                        {
                            // Invalid rows raise NewPlanCnt without SuccessNewPlanCnt, so for this
                            // batch the difference between the two counts the rejected rows.
                            bs.NewPlanCnt++;
                        }
                        // Flushes when i is 0, 2000, 4000, ...; the first flush therefore runs
                        // right after the first row. The final call after the loop writes whatever
                        // remains.
                        if ((i) % 2000 == 0)
                        {
                            // Example with 4001 rows: flushes happen after rows 1, 2001 and 4001,
                            // and the call after the loop then finds every list already empty.
                            TransactSetPlan(accid, deletePlanDList, addPlanAList, updatePlanAList, addPlanMList);
                        }
                        // Drops the caller's reference to each row once processed; prList is left
                        // full of nulls afterwards.
                        prList[i] = null;
                        // Raised after the flush for the same index, so a listener sees progress
                        // for a flush row only once that chunk's writes have returned.
                        _progressChanged(i + 1);
                    }
                    // Writes whatever accumulated since the last chunk flush. With every list
                    // empty it makes no dao call.
                    TransactSetPlan(accid, deletePlanDList, addPlanAList, updatePlanAList, addPlanMList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes pending plan records in a fixed order: "D", then "A" inserts, then "A" updates,
        /// then "M". Each list is cleared after it is written so the next chunk starts empty. A dao
        /// exception propagates to the caller's catch, and unwritten lists keep their contents.
        /// </summary>
        private void TransactSetPlan(int accid, List<PlanInfo> deletePlanDList, List<PlanInfo> addPlanAList, List<PlanInfo> updatePlanAList, List<PlanInfo> addPlanMList)
        {
            // Each block writes only when its list has entries, so an empty chunk costs no dao
            // calls.
            if (deletePlanDList.Count > 0)//deletePlanDList删除计划
            {
                dao.DeletePlanD(accid, deletePlanDList);
                deletePlanDList.Clear();
            }
            if (addPlanAList.Count > 0)//addPlanAList新增计划
            {
                dao.AddPlanA(accid, addPlanAList);
                addPlanAList.Clear();
            }
            if (updatePlanAList.Count > 0)
            {
                dao.UpdatePlanA(accid, updatePlanAList);//updatePlanAList更新计划
                updatePlanAList.Clear();
            }
            if (addPlanMList.Count > 0)
            {
                dao.AddPlanM(accid, addPlanMList);//addPlanMList计划滑动
                addPlanMList.Clear();
            }
        }
        #endregion

        #region 删除计划
        /// <summary>
        /// Queues every record needed to delete one plan and everything beneath it. A known plan
        /// (src1 &gt; 0) gets D, the all-account D copy and M records; a local-only plan gets only
        /// an "A" delete. The group, keyword, idea and, outside "agsmb", extension records keyed by
        /// src1 are queued in both cases.
        /// </summary>
        internal void SetPlanDeleteList(string accName, DataRow pr, List<PlanInfo> deletePlanDList, List<PlanInfo> addPlanDList,
            List<PlanInfo> deletePlanAList, List<PlanInfo> deletePlanMList,
            List<UnitInfo> deleteUnitAList, List<UnitInfo> deleteUnitMList,
            List<KeywordInfo> deleteKeywordAList, List<KeywordInfo> deleteKeywordMList,
            List<IdeaInfo> deleteIdeaAList, List<IdeaInfo> deleteIdeaMList,
            List<SublinkInfo> delSublinkAList, List<SublinkInfo> delSublinkMList,
            List<PhoneInfo> delPhoneAList, List<PhoneInfo> delPhoneMList,
            List<ImageInfo> delImageAList, List<ImageInfo> delImageMList)
        {
            try
            {                
                PlanInfo ai = null;

                long src1 = 0;
                // src1 was set by isPlanExist from the cached plan, since DeletePlanList calls
                // this method only for plans it found.
                long.TryParse(pr["src1"].ToString(), out src1);
                int accid = GetAccid(accName);
                // For example, src1 12 queues the plan in D, all-account D and M, while src1 -6
                // queues only an A delete.
                if (src1 > 0)
                {
                    ai = new PlanInfo();
                    ai.Src1 = src1;
                    deletePlanDList.Add(ai);
                    // The same PlanInfo instance goes into three lists; changing it after this
                    // point affects all three.
                    addPlanDList.Add(ai);
                    deletePlanMList.Add(ai);

                }
                else
                {
                    ai = new PlanInfo();
                    ai.Src1 = src1;
                    deletePlanAList.Add(ai);
                }

                // The child records carry only the row's src1, with no group or object id set
                // here. They are queued whatever the sign of src1.
                UnitInfo ui = new UnitInfo();
                ui.Src1 = src1;                
                // One UnitInfo instance is shared by the A and M lists, and the keyword, idea and
                // extension records below are shared the same way.
                deleteUnitAList.Add(ui);
                deleteUnitMList.Add(ui);

                KeywordInfo ki = new KeywordInfo();
                ki.Src1 = src1;                
                deleteKeywordAList.Add(ki);
                deleteKeywordMList.Add(ki);

                IdeaInfo idea = new IdeaInfo();
                idea.Src1 = src1;
                deleteIdeaAList.Add(idea);
                deleteIdeaMList.Add(idea);

                // Sublinks, phones and images are queued only when the product is not "agsmb". The
                // phone and image records here carry the plan's src1.
                if (BaseGlobalData.Prod != "agsmb")
                {
                    SublinkInfo sublink = new SublinkInfo();
                    sublink.Src1 = src1;
                    delSublinkAList.Add(sublink);
                    delSublinkMList.Add(sublink);

                    PhoneInfo phone = new PhoneInfo();
                    phone.Src1 = src1;
                    delPhoneAList.Add(phone);
                    delPhoneMList.Add(phone);

                    ImageInfo img = new ImageInfo();
                    img.Src1 = src1;
                    delImageAList.Add(img);
                    delImageMList.Add(img);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Removes a deleted plan from planTable and planCache only when it is local-only (src1
        /// &lt;= 0). Plans known remotely stay in the table.
        /// </summary>
        private void deletePlanInView(DataRow pi)
        {
            try
            {
                // The src1 here is the id isPlanExist copied from the cached plan.
                long src1 = 0;
                long.TryParse(pi["src1"].ToString(), out src1);
                DataTable tb = planTable;
                // The filter needs a numeric src1. For example, "src1=-6" finds the local plan
                // created earlier in the session.
                DataRow[] planRows = tb.Select(string.Format("{0}={1}", "src1", pi["src1"].ToString()));
                if (planRows != null && planRows.Length > 0)
                {
                    if (src1 > 0)
                    {
                    }
                    else
                    {
                        // The row is removed first and the cache entry second. When the lower-case
                        // name is not a cache key, only a log line is written and the row stays
                        // removed.
                        tb.Rows.Remove(planRows[0]);
                        // 从缓存中移除数据
                        string des1 = Convert.ToString(pi["des1"]).ToLower();
                        // Uses the row's current des1 lower-cased; a plan name differing from the
                        // cached key in more than case is logged as missing.
                        if (!planCache.Remove(des1))
                            CLLog.Error(string.Format("{0}不在planCache中", des1));
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        private void PrepareBeforeDeletePlan(int accid)
        {
            // Covers the plan Delete, Add and Update tables, plus the Add and Update tables of
            // groups, keywords and ideas. The Delete tables of those lower levels are not in the
            // list.
            List<string> tableList = new List<string>();
            tableList.Add(GetDeleteTableName(SetLevel.Plan));
            tableList.Add(GetAddTableName(SetLevel.Plan));
            tableList.Add(getUpdateTableName(SetLevel.Plan));
            tableList.Add(GetAddTableName(SetLevel.Group));
            tableList.Add(getUpdateTableName(SetLevel.Group));
            tableList.Add(GetAddTableName(SetLevel.Keyword));
            tableList.Add(getUpdateTableName(SetLevel.Keyword));
            tableList.Add(GetAddTableName(SetLevel.Idea));
            tableList.Add(getUpdateTableName(SetLevel.Idea));

            AssertTableExist(accid, tableList);
        }
        /// <summary>
        /// Deletes a batch of plans by name. For each plan found it queues deletes for the plan and
        /// all its children, then flushes in chunks of 4000 rows. A plan not found is counted in
        /// DeletePlanCnt but not in SuccessDeletePlanCnt.
        /// </summary>
        public void DeletePlanList(int accid, List<DataRow> prList)
        {
            try
            {
                BatchStatistics bs = BatchStatistics.GetInstance();
                // Unlike SetPlanList there is no null check: a null prList throws here, and the
                // catch only logs it.
                int length = prList.Count;
                DataRow pr = null;
                List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                List<PlanInfo> deletePlanAList = new List<PlanInfo>();
                List<PlanInfo> deletePlanMList = new List<PlanInfo>();
                List<UnitInfo> deleteUnitAList = new List<UnitInfo>();
                List<UnitInfo> deleteUnitMList = new List<UnitInfo>();
                List<KeywordInfo> deleteKeywordAList = new List<KeywordInfo>();
                List<KeywordInfo> deleteKeywordMList = new List<KeywordInfo>();
                List<IdeaInfo> deleteIdeaAList = new List<IdeaInfo>();
                List<IdeaInfo> deleteIdeaMList = new List<IdeaInfo>();

                // For remote plans it receives the same PlanInfo objects as deletePlanDList, and
                // TransactDeletePlan writes it through AddPlanD.
                List<PlanInfo> allAccountPlanDList = new List<PlanInfo>();
                List<SublinkInfo> delSublinkAList = new List<SublinkInfo>();
                List<SublinkInfo> delSublinkMList = new List<SublinkInfo>();
                List<PhoneInfo> delPhoneAList = new List<PhoneInfo>();
                List<PhoneInfo> delPhoneMList = new List<PhoneInfo>();
                List<ImageInfo> delImageAList = new List<ImageInfo>();
                List<ImageInfo> delImageMList = new List<ImageInfo>();

                // Tables are checked once per batch, before the first row.
                PrepareBeforeDeletePlan(accid);
                for (int i = 0; i < length; i++)
                {
                    pr = prList[i];

                    // Counted before the lookup, so every input row raises DeletePlanCnt whether
                    // or not it resolves.
                    bs.DeletePlanCnt++;

                    // changeState is false, so looking the plan up queues no "D" record itself;
                    // SetPlanDeleteList adds it instead.
                    bool isPlanExist = this.isPlanExist(pr, deletePlanDList, false);
                    if (isPlanExist)
                    {
                        // Every child list receives records here even for a local-only plan, while
                        // which plan lists receive the plan record depends on the sign of src1.
                        SetPlanDeleteList(accName, pr, deletePlanDList, allAccountPlanDList,
                            deletePlanAList, deletePlanMList, deleteUnitAList, deleteUnitMList,
                            deleteKeywordAList, deleteKeywordMList, deleteIdeaAList, deleteIdeaMList,
                            delSublinkAList, delSublinkMList, delPhoneAList, delPhoneMList,
                            delImageAList, delImageMList);
                        bs.SuccessDeletePlanCnt++;
                        // Runs after the records are queued. The group rows under the plan in
                        // unitTable and unitCache are not touched here.
                        deletePlanInView(pr);
                    }

                    // Flushes when i is 0, 4000, 8000, ..., so the first flush follows the first
                    // row.
                    if ((i) % 4000 == 0)
                    {
                        // Example with 9000 rows: chunks are written after rows 1, 4001 and 8001,
                        // and the call after the loop writes rows 8002 to 9000.
                        TransactDeletePlan(accid, deletePlanDList, allAccountPlanDList,
                            deletePlanAList, deletePlanMList, deleteUnitAList, deleteUnitMList,
                            deleteKeywordAList, deleteKeywordMList, deleteIdeaAList, deleteIdeaMList,
                            delSublinkAList, delSublinkMList, delPhoneAList, delPhoneMList,
                            delImageAList, delImageMList);

                    }
                    // Progress rises once per input row, whether the plan was found or not.
                    _progressChanged(i + 1);
                }
                // Final flush for the rows queued since the last chunk.
                TransactDeletePlan(accid, deletePlanDList, allAccountPlanDList,
                    deletePlanAList, deletePlanMList, deleteUnitAList, deleteUnitMList,
                    deleteKeywordAList, deleteKeywordMList, deleteIdeaAList, deleteIdeaMList,
                    delSublinkAList, delSublinkMList, delPhoneAList, delPhoneMList,
                    delImageAList, delImageMList);

            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes all pending plan-delete records: plan lists first, then groups, keywords, ideas,
        /// sublinks, phones and images. Each list is cleared after its write.
        /// </summary>
        private void TransactDeletePlan(int accid, List<PlanInfo> deletePlanDList, List<PlanInfo> addPlanDList,
            List<PlanInfo> deletePlanAList, List<PlanInfo> deletePlanMList,
            List<UnitInfo> deleteUnitAList, List<UnitInfo> deleteUnitMList,
            List<KeywordInfo> deleteKeywordAList, List<KeywordInfo> deleteKeywordMList,
            List<IdeaInfo> deleteIdeaAList, List<IdeaInfo> deleteIdeaMList,
            List<SublinkInfo> delSublinkAList, List<SublinkInfo> delSublinkMList,
            List<PhoneInfo> delPhoneAList, List<PhoneInfo> delPhoneMList,
            List<ImageInfo> delImageAList, List<ImageInfo> delImageMList
            )
        {
            // Plan-level lists are written before the child lists. Each list is cleared only after
            // its own dao call returns, so a throw leaves that list and all later ones intact.
            if (deletePlanDList.Count > 0)
            {
                dao.DeletePlanD(accid, deletePlanDList);
                deletePlanDList.Clear();
            }
            if (addPlanDList.Count > 0)
            {
                dao.AddPlanD(accid, addPlanDList);
                addPlanDList.Clear();
            }
            if (deletePlanAList.Count > 0)
            {
                dao.DeletePlanA(accid, deletePlanAList);
                deletePlanAList.Clear();
            }
            if (deletePlanMList.Count > 0)
            {
                dao.DeletePlanM(accid, deletePlanMList);
                deletePlanMList.Clear();
            }
            if (deleteUnitAList.Count > 0)
            {
                dao.DeleteUnitA(accid, deleteUnitAList);
                deleteUnitAList.Clear();
            }
            if (deleteUnitMList.Count > 0)
            {
                dao.DeleteUnitM(accid, deleteUnitMList);
                deleteUnitMList.Clear();
            }
            if (deleteKeywordAList.Count > 0)
            {
                dao.DeleteKeywordA(accid, deleteKeywordAList);
                deleteKeywordAList.Clear();
            }
            if (deleteKeywordMList.Count > 0)
            {
                dao.DeleteKeywordM(accid, deleteKeywordMList);
                deleteKeywordMList.Clear();
            }
            if (deleteIdeaAList.Count > 0)
            {
                dao.DeleteIdeaA(accid, deleteIdeaAList);
                deleteIdeaAList.Clear();
            }
            if (deleteIdeaMList.Count > 0)
            {
                dao.DeleteIdeaM(accid, deleteIdeaMList);
                deleteIdeaMList.Clear();
            }
            if (delSublinkAList.Count > 0)
            {
                dao.DeleteSubLinkA(accid, delSublinkAList);
                delSublinkAList.Clear();
            }
            if (delSublinkMList.Count > 0)
            {
                dao.DeleteSubLinkM(accid, delSublinkMList);
                delSublinkMList.Clear();
            }
            if (delPhoneAList.Count > 0)
            {
                dao.DeletePhoneA(accid, delPhoneAList);
                delPhoneAList.Clear();
            }
            if (delPhoneMList.Count > 0)
            {
                dao.DeletePhoneM(accid, delPhoneMList);
                delPhoneMList.Clear();
            }
            if (delImageAList.Count > 0)
            {
                dao.DeleteImageA(accid, delImageAList);
                delImageAList.Clear();
            }
            if (delImageMList.Count > 0)
            {
                dao.DeleteImageM(accid, delImageMList);
                delImageMList.Clear();
            }
        }

        #endregion

        #region 设置单元
        /// <summary>
        /// Builds a new planTable row, not yet added, for a plan that a child row refers to but
        /// planTable lacks. Convert.ToInt64 throws on a non-numeric id. pause and priceRatio are
        /// left null, so SetPlanAList falls back to 0 and, with SE 10, to 100.
        /// </summary>
        private DataRow getDefaultPlan(string id, string name)
        {
            // 如果计划不存在，则新建计划，这个情况全部都是新建的单元
            DataRow ir = planTable.NewRow();
            // A negative id string such as "-6" converts to -6. An empty or non-numeric string
            // throws FormatException to the calling batch.
            ir["src1"] = Convert.ToInt64(id);
            // The name keeps the child row's spelling, and addPlanInTable caches it under its
            // lower-case form.
            ir["des1"] = name;
            // pause, priceRatio and extendAdType are left null. SetPlanAList supplies pause 0 and
            // the SE-dependent priceRatio when it builds the record.
            ir["budget"] = appSetting.DefaultBudget;
            if (SE == 10)
            {
                // Uses the same ten-year window as SetDefaultPlanValue, but writes without
                // checking that planTable has the two columns.
                ir["beginTime"] = DateTime.Now.Date;
                ir["endTime"] = DateTime.Now.AddYears(10).Date;
            }

            // The row is detached. Callers pass it to SetPlanAList first and then to
            // addPlanInTable, which attaches it to planTable.
            return ir;
        }

        /// <summary>
        /// A group row needs both its plan name des1 and group name des2 to be non-empty.
        /// </summary>
        private bool checkGroupValid(DataRow ui)
        {
            bool isValid = true;
            if (ui != null)
            {
                // Both checks go through ToString, so DBNull and "" fail alike.
                if (string.IsNullOrEmpty(ui["des1"].ToString()) || string.IsNullOrEmpty(ui["des2"].ToString()))
                    isValid = false;
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// Resolves the row's group by plan name and group name, then finds it in unitTable by
        /// (src1, stored des2). kRow["src1"] must already hold the plan id that isPlanExist wrote.
        /// An unknown group gets a negative src2 from CurLowestID.
        /// </summary>
        private bool isGroupExist(DataRow kRow, List<UnitInfo> deleteUnitDList, bool changeState)
        {
            bool isExist = false;
            try
            {
                BaseGlobalData gd = globalData;
                DataTable tb = unitTable;
                DataRow founded = null;
                // The names are lower-cased twice; the second ToLower changes nothing.
                string planname = Convert.ToString(kRow["des1"]).ToLower();
                string groupname = Convert.ToString(kRow["des2"]).ToLower();
                string planNameLower = planname.ToLower();
                string groupNameLower = groupname.ToLower();

                // Both cache levels must hold the names; a known plan without this group skips the
                // table search.
                if (unitCache.ContainsKey(planNameLower) && unitCache[planNameLower].ContainsKey(groupNameLower))
                {
                    // kRow["src1"] is the id isPlanExist has just written. For a plan created for
                    // this row it is the fresh negative id, which no cached group carries yet, so
                    // the group comes out as new.
                    founded = tb.Rows.Find(new object[] { kRow["src1"], unitCache[planNameLower][groupNameLower] });
                }
                else
                {
                    // 查找不存在，则不用查询，因为此表只会增加并不会减少
                }
                //找到组
                if (founded != null)
                {
                    // Copies the cached group's id onto the row. Later lookups for keywords, ideas
                    // and extensions use it as part of their keys.
                    kRow["src2"] = founded["src2"];
                    long src2 = 0;
                    long.TryParse(founded["src2"].ToString(), out src2);
                    // A remote group (src2 > 0) being set again gets a "D" record so any pending
                    // delete for it is withdrawn.
                    if (changeState && src2 > 0)
                    {
                        //因为在delete表里面找不到对应的ID，所以需要从后台查相应的组和计划，然后生成delete表中的数据
                        UnitInfo ui = new UnitInfo();
                        // The D record takes src1 from the cached group, which equals kRow's src1
                        // because the Find used that value.
                        long src1 = 0;
                        long.TryParse(founded["src1"].ToString(), out src1);
                        ui.Src1 = src1;
                        ui.Src2 = src2;
                        deleteUnitDList.Add(ui);
                    }
                    isExist = true;
                }
                else
                {
                    // For example, CurLowestID -6 becomes -7, and the row's src2 is set to "-7".
                    gd.CurLowestID = gd.CurLowestID - 1;
                    kRow["src2"] = (gd.CurLowestID).ToString();
                }
            }
            catch (Exception ex)
            {
                // A failure leaves src2 as it was and returns false, so the caller goes on as if
                // the group were new.
                CLLog.Error(ex.Message, ex);
            }
            return isExist;
        }

        /// <summary>
        /// A group counts as changed only when maxPrice or pause is set.
        /// </summary>
        private bool IsUnitModified(DataRow dr)
        {
            bool isHaveValue = false;
            // Either field alone marks the group as changed.
            if (!dr.IsNull("maxPrice"))
                isHaveValue = true;
            if (!dr.IsNull("pause"))
                isHaveValue = true;
            return isHaveValue;
        }
        /// <summary>
        /// Queues group changes. A remote group gets one "M" record per changed field. A local-only
        /// group gets one "A" update, and pause is included in it only when SE is 1.
        /// </summary>
        internal void AddUnitMUpdateUnitA(int accid, DataRow ur, List<UnitInfo> addUnitMList, List<UnitInfo> updateUnitAList)
        {
            try
            {
                long src1 = 0;
                long src2 = 0;
                // Both ids are taken from the row as isPlanExist and isGroupExist left them.
                long.TryParse(ur["src1"].ToString(), out src1);
                long.TryParse(ur["src2"].ToString(), out src2);

                UnitInfo updUnitInfo = null;
                // A positive src2 marks a remote group. For example, maxPrice 2.5 with pause 1
                // queues two M records, one per field.
                if (src2 > 0)
                {
                    if (!ur.IsNull("maxPrice"))
                    {
                        double maxPrice = 0;
                        // Unparsable maxPrice text becomes 0 and is still queued.
                        double.TryParse(ur["maxPrice"].ToString(), out maxPrice);
                        updUnitInfo = new UnitInfo();
                        updUnitInfo.Src1 = src1;
                        updUnitInfo.Src2 = src2;
                        updUnitInfo.MaxPrice = maxPrice;
                        addUnitMList.Add(updUnitInfo);
                    }
                    //// 百度端不能这么做，报错
                    if (!ur.IsNull("pause"))
                    {
                        int pause = 0;
                        int.TryParse(ur["pause"].ToString(), out pause);
                        updUnitInfo = new UnitInfo();
                        updUnitInfo.Src1 = src1;
                        updUnitInfo.Src2 = src2;
                        updUnitInfo.Pause = pause;
                        // On a remote group, pause is queued whatever SE is, unlike in the
                        // local-only branch below.
                        addUnitMList.Add(updUnitInfo);
                    }

                }
                else
                {
                    // Local-only group: one combined A update holding src1, src2 and each field
                    // that is set.
                    updUnitInfo = new UnitInfo();
                    updUnitInfo.Src1 = src1;
                    updUnitInfo.Src2 = src2;
                    bool isModifiedFlag = false;
                    if (!ur.IsNull("maxPrice"))
                    {
                        double maxPrice = 0;
                        double.TryParse(ur["maxPrice"].ToString(), out maxPrice);
                        updUnitInfo.MaxPrice = maxPrice;
                        isModifiedFlag = true;
                    }
                    if (!ur.IsNull("pause"))
                    {
                        // 百度报错，去掉
                        if (SE == 1)
                        {
                            int pause = 0;
                            int.TryParse(ur["pause"].ToString(), out pause);
                            updUnitInfo.Pause = pause;
                            isModifiedFlag = true;
                        }
                    }
                    if (isModifiedFlag)
                        updateUnitAList.Add(updUnitInfo);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Defaults for a new group: the maxPrice comes from appSetting.DefaultMaxPrice and pause
        /// from 0.
        /// </summary>
        private void SetDefaultUnitValue(DataRow dr)
        {
            // Only null fields are filled, and ur is changed in place before AddUnitAToList reads
            // it.
            if (dr.IsNull("maxPrice"))
                dr["maxPrice"] = appSetting.DefaultMaxPrice;
            if (dr.IsNull("pause"))
                dr["pause"] = 0;
        }
        /// <summary>
        /// Builds the "A" insert record for a group. Unparsable ids or maxPrice become 0, and a
        /// null pause becomes 0.
        /// </summary>
        internal void AddUnitAToList(DataRow ui, List<UnitInfo> addUnitAList)
        {
            try
            {
                UnitInfo unitInfo = new UnitInfo();
                long src1 = 0, src2 = 0;
                long.TryParse(ui["src1"].ToString(), out src1);
                long.TryParse(ui["src2"].ToString(), out src2);
                // The group name is sent as typed, without case folding.
                String des2 = ui["des2"].ToString();
                double maxPrice = 0;
                // Shown callers fill maxPrice first, through SetDefaultUnitValue or
                // GetDefaultUnit, so the 0 fallback applies only to text that does not parse.
                double.TryParse(ui["maxPrice"].ToString(), out maxPrice);

                unitInfo.Src1 = src1;
                unitInfo.Src2 = src2;
                unitInfo.Des2 = des2;
                unitInfo.MaxPrice = maxPrice;

                int pause = 0;
                //不推广入库时属性的Sql状态为空，故赋初值0
                if (!ui.IsNull("pause"))
                {
                    // TryParse leaves 0 for non-numeric text.
                    int.TryParse(ui["pause"].ToString(), out pause);
                }
                unitInfo.Pause = pause;
                addUnitAList.Add(unitInfo);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        // 设置单元准备工作
        private void PrepareBeforeSetUnit(int accid)
        {
            // Lists the group Delete, Add and Update tables, plus the plan tables that are needed
            // when a missing plan is created on the fly.
            List<string> tableList = new List<string>();
            tableList.Add(GetDeleteTableName(SetLevel.Group));
            tableList.Add(GetAddTableName(SetLevel.Group));
            tableList.Add(getUpdateTableName(SetLevel.Group));
            tableList.Add(GetDeleteTableName(SetLevel.Plan));
            tableList.Add(GetAddTableName(SetLevel.Plan));
            tableList.Add(getUpdateTableName(SetLevel.Plan));
            AssertTableExist(accid, tableList);
        }
        /// <summary>
        /// Adds a group row to unitTable and registers it in unitCache. When the pair of names is
        /// already cached, the existing row, found under the row's src1, is replaced by ur.
        /// </summary>
        private void AddUnitInTable(DataRow ur)
        {
            try
            {
                // des1 must be set on the row. The child batches copy it onto GetDefaultUnit rows
                // before calling here, because GetDefaultUnit does not set it.
                string des1 = ur["des1"].ToString();
                string des1Low = des1.ToLower();
                string des2 = ur["des2"].ToString();
                string des2Low = des2.ToLower();
                // Convert.ToInt64 accepts numeric text such as "-7" written by isPlanExist, but
                // throws on DBNull, which the catch logs.
                long src1 = Convert.ToInt64(ur["src1"]);

                if (unitCache.ContainsKey(des1Low) && unitCache[des1Low].ContainsKey(des2Low))
                {
                    // The existing row is looked up under ur's src1, so a group cached under a
                    // different plan id is not found and only a log line results.
                    DataRow founded = unitTable.Rows.Find(new object[] { src1, unitCache[des1Low][des2Low] });
                    if (founded != null)
                    {
                        // The old row is removed before the new one is added, so the table never
                        // holds both.
                        unitTable.Rows.Remove(founded);
                        unitTable.Rows.Add(ur);
                    }
                    else
                    {
                        // 正常情况下，程序跑到这里的概率极低，如果跑到这里，需要检查unitCache中的内容
                        CLLog.Error(string.Format("{0}\t{1}不在unitcatch中。", des1, des2));
                    }
                }
                else
                {
                    // Creates the plan-level map if needed. The second check then skips the
                    // duplicate Add, because the inner map was just given this group.
                    if (!unitCache.ContainsKey(des1Low))
                    {
                        // For example, the first group "Red" under plan "shoes" creates the entry
                        // {"shoes": {"red": "Red"}}.
                        unitCache.Add(des1Low, new Dictionary<string, string>());
                        unitCache[des1Low].Add(des2Low, des2);
                    }
                    // Adds the group to a plan that is already known. For a plan map created just
                    // above, this test is false because the group was added with it.
                    if (!unitCache[des1Low].ContainsKey(des2Low))
                        unitCache[des1Low].Add(des2Low, des2);

                    // ur itself joins unitTable, so the row object in the caller's list is now the
                    // cached group.
                    unitTable.Rows.Add(ur);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Applies a batch of group edits. A missing plan is created with defaults first, so the
        /// group always has a parent. Records are flushed every 4000 rows.
        /// </summary>
        public void SetUnitList(int accid, List<DataRow> urList)
        {
            try
            {
                // A null list ends the batch without flushing or progress.
                if (urList != null)
                {
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<PlanInfo> addPlanAList = new List<PlanInfo>();
                    List<UnitInfo> addUnitAList = new List<UnitInfo>();
                    List<UnitInfo> updateUnitAList = new List<UnitInfo>();
                    List<UnitInfo> addUnitMList = new List<UnitInfo>();
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    DataRow ur = null;
                    int length = urList.Count;
                    // Tables are ensured once, before any row is processed.
                    PrepareBeforeSetUnit(accid);
                    for (int i = 0; i < length; i++)
                    {
                        ur = urList[i];
                        //检查组是否为合法
                        bool isGroupMustSet = checkGroupValid(ur);
                        if (isGroupMustSet)
                        {
                            //检查计划是否存在
                            bool isPlanExistFlag = isPlanExist(ur, deletePlanDList, true);
                            // A missing plan is created from this row's src1 and des1. isPlanExist
                            // has just put a negative id into ur["src1"], so the plan and the
                            // group share it.
                            if (!isPlanExistFlag)//此计划以前从来没有不存在过
                            {
                                // The default plan gets the configured budget and is counted as a
                                // new plan, in addition to the group counters below.
                                DataRow pr = getDefaultPlan(ur["src1"].ToString(), ur["des1"].ToString());
                                ////计划下存在组、关键词，但无计划，因无计划创建默认计划
                                SetPlanAList(pr, addPlanAList);
                                ////推广下按计划筛选到的项目需与后台同步更新，所以需要新增计划
                                addPlanInTable(pr);
                                bs.NewPlanCnt++;
                                bs.SuccessNewPlanCnt++;
                            }
                            //检查组是否存在
                            bool isGroupExistFlag = isGroupExist(ur, deleteUnitDList, true);
                            if (isGroupExistFlag)
                            {
                                // Only rows that set maxPrice or pause produce records. An
                                // existing group with neither is counted but not written.
                                if (IsUnitModified(ur))
                                    AddUnitMUpdateUnitA(accid, ur, addUnitMList, updateUnitAList);
                            }
                            else
                            {
                                //单元不存在意味着新创建，因为新创建的组必然没有关键词，所以将其本地信息设为默认
                                SetDefaultUnitValue(ur);
                                AddUnitAToList(ur, addUnitAList);
                            }

                            long src2 = 0;
                            // A group that was not found has just been given a negative src2, so
                            // the src2 test below changes the outcome only when isGroupExist
                            // failed and left the incoming id in place.
                            long.TryParse(ur["src2"].ToString(), out src2);
                            // The group is counted as an update when it already existed or carries
                            // a positive id. Only a group without a positive src2 that was not
                            // found is counted as new and added to unitTable.
                            if (src2 > 0 || isGroupExistFlag)
                            {
                                //成功更新组
                                bs.UpdagteGroupCnt++;
                                bs.SuccessUpdateGroupCnt++;
                            }
                            else
                            {
                                //创建组
                                bs.NewGroupCnt++;
                                //成功创建组
                                bs.SuccessNewGroupCnt++;
                                // Only new groups are added to unitTable. Existing ones stay as
                                // cached, without the new maxPrice or pause.
                                AddUnitInTable(ur);
                            }
                        }
                        else
                        {
                            //统计失败的组操作
                            bs.NewGroupCnt++;
                        }
                        // Flushes after rows 4000, 8000, ... (i + 1 counts rows), unlike the plan
                        // loop, which flushes after row 1.
                        if ((i + 1) % 4000 == 0)
                        {
                            // Example with 9000 rows: chunks are written after rows 4000 and 8000,
                            // and the call after the loop writes the last 1000.
                            TransactSetUnit(accid, deletePlanDList, addPlanAList,
                                deleteUnitDList, addUnitAList, updateUnitAList, addUnitMList);
                        }
                        _progressChanged(i + 1);
                    }
                    // Final write of whatever the last partial chunk queued.
                    TransactSetUnit(accid, deletePlanDList, addPlanAList,
                                deleteUnitDList, addUnitAList, updateUnitAList, addUnitMList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes in parent-first order: plan D and A before group D, A inserts, A updates and M,
        /// so new plans are recorded before groups that reference them.
        /// </summary>
        private void TransactSetUnit(int accid, List<PlanInfo> deletePlanDList, List<PlanInfo> addPlanAList,
            List<UnitInfo> deleteUnitDList, List<UnitInfo> addUnitAList,
            List<UnitInfo> updateUnitAList, List<UnitInfo> addUnitMList)
        {
            // Each list is cleared only after its own write. If a dao call throws, that list and
            // all later ones keep their records, and the batch ends in SetUnitList's catch.
            if (deletePlanDList.Count > 0)//deletePlanDList删除计划
            {
                dao.DeletePlanD(accid, deletePlanDList);
                deletePlanDList.Clear();
            }

            if (addPlanAList.Count > 0)//addPlanAList新增计划
            {
                dao.AddPlanA(accid, addPlanAList);
                addPlanAList.Clear();
            }

            if (deleteUnitDList.Count > 0)//deleteUnitDList删除组
            {
                dao.DeleteUnitD(accid, deleteUnitDList);
                deleteUnitDList.Clear();
            }

            if (addUnitAList.Count > 0)//addUnitAList新增组
            {
                dao.AddUnitA(accid, addUnitAList);
                addUnitAList.Clear();
            }

            if (updateUnitAList.Count > 0)
            {
                dao.UpdateUnitA(accid, updateUnitAList);//updateUnitAList更新组
                updateUnitAList.Clear();
            }

            if (addUnitMList.Count > 0)
            {
                dao.AddUnitM(accid, addUnitMList);//addUnitMList组滑动
                addUnitMList.Clear();
            }
        }
        #endregion

        #region 删除单元
        /// <summary>
        /// Queues the records that delete one group and its keywords, ideas and, outside "agsmb",
        /// its extensions. A remote group (src2 &gt; 0) gets D and M records; a local-only one gets
        /// an "A" delete. The returned list is always empty.
        /// </summary>
        internal List<string> GetDeleteLocalUnitSqls(string accName, DataRow ur, List<UnitInfo> deleteUnitDList, List<UnitInfo> addUnitDList,
            List<UnitInfo> deleteUnitAList, List<UnitInfo> deleteUnitMList, List<KeywordInfo> deleteKeywordAList, List<KeywordInfo> deleteKeywordMList,
            List<IdeaInfo> deleteIdeaAList, List<IdeaInfo> deleteIdeaMList,
            List<SublinkInfo> delSublinkAList, List<SublinkInfo> delSublinkMList,
            List<PhoneInfo> delPhoneAList, List<PhoneInfo> delPhoneMList,
            List<ImageInfo> delImgAList, List<ImageInfo> delImgMList)
        {
            List<string> allAccountDaoBranchedTableNameSQLList = new List<string>();
            try
            {
                long src1 = 0, src2 = 0;
                // The ids come from the lookups in DeleteUnitList: isPlanExist supplies src1 and
                // isGroupExist supplies src2.
                long.TryParse(ur["src1"].ToString(), out src1);
                long.TryParse(ur["src2"].ToString(), out src2);                

                int accid = GetAccid(accName);
                UnitInfo ui = null;
                // For example, src2 15 queues D, all-account D and M records, while src2 -7 queues
                // only an A delete.
                if (src2 > 0)
                {
                    ui = new UnitInfo();
                    ui.Src1 = src1;
                    ui.Src2 = src2;
                    // deleteUnitDList receives the same UnitInfo twice, so DeleteUnitD is called
                    // with it listed twice.
                    deleteUnitDList.Add(ui);
                    addUnitDList.Add(ui);
                    deleteUnitDList.Add(ui);
                    deleteUnitMList.Add(ui);
                }
                else
                {
                    ui = new UnitInfo();
                    ui.Src1 = src1;
                    ui.Src2 = src2;
                    deleteUnitAList.Add(ui);
                }

                // The keyword, idea and extension records carry src1 and src2 only, and are queued
                // for every group whatever the sign of its id.
                KeywordInfo ki = new KeywordInfo();
                ki.Src1 = src1;
                ki.Src2 = src2;
                deleteKeywordAList.Add(ki);
                deleteKeywordMList.Add(ki);

                IdeaInfo idea = new IdeaInfo();
                idea.Src1 = src1;
                idea.Src2 = src2;
                deleteIdeaAList.Add(idea);
                deleteIdeaMList.Add(idea);

                // Checked through the static Prod value, as in SetPlanDeleteList.
                if (BaseGlobalData.Prod != "agsmb")
                {
                    SublinkInfo sublink = new SublinkInfo();
                    sublink.Src1 = src1;
                    sublink.Src2 = src2;
                    delSublinkAList.Add(sublink);
                    delSublinkMList.Add(sublink);

                    PhoneInfo phone = new PhoneInfo();
                    phone.Src1 = src1;
                    phone.Src2 = src2;
                    delPhoneAList.Add(phone);
                    delPhoneMList.Add(phone);

                    ImageInfo img = new ImageInfo();
                    img.Src1 = src1;
                    img.Src2 = src2;
                    delImgAList.Add(img);
                    delImgMList.Add(img);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return allAccountDaoBranchedTableNameSQLList;
        }
        /// <summary>
        /// Removes a deleted group from unitTable and unitCache only when it is local-only (src2
        /// &lt;= 0). The Select filter needs numeric src1 and src2.
        /// </summary>
        private void deleteUnitInTable(DataRow ui)
        {
            try
            {
                long src2 = 0;
                long.TryParse(ui["src2"].ToString(), out src2);
                DataTable tb = unitTable;
                // For example, src1 12 and src2 -7 give "src1=12 and src2=-7". A non-numeric id
                // makes Select throw, and the error is only logged.
                string strFilter = string.Format("{0}={1} and {2}={3}", "src1", ui["src1"], "src2", ui["src2"]);
                DataRow[] unitRows = tb.Select(strFilter);
                if (unitRows != null && unitRows.Length > 0)
                {
                    if (src2 > 0)
                    {
                    }
                    else
                    {
                        // 如果单元删除，需要将缓存数据清理掉
                        string des1 = ui["des1"].ToString().ToLower();
                        string des2 = ui["des2"].ToString().ToLower();
                        if (unitCache.ContainsKey(des1) && unitCache[des1].ContainsKey(des2))
                        {
                            // Only the group's entry is removed; the plan's map stays even when it
                            // becomes empty.
                            unitCache[des1].Remove(des2);
                        }
                        tb.Rows.Remove(unitRows[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private void PrepareBeforeDeleteUnit(int accid)
        {
            List<string> tableList = new List<string>();
            tableList.Add(GetDeleteTableName(SetLevel.Plan));
            tableList.Add(GetAddTableName(SetLevel.Group));
            tableList.Add(getUpdateTableName(SetLevel.Group));
            tableList.Add(GetDeleteTableName(SetLevel.Group));
            tableList.Add(GetAddTableName(SetLevel.Keyword));
            tableList.Add(getUpdateTableName(SetLevel.Keyword));
            tableList.Add(GetAddTableName(SetLevel.Idea));
            tableList.Add(getUpdateTableName(SetLevel.Idea));
            AssertTableExist(accid, tableList);
        }
        /// <summary>
        /// Deletes a batch of groups. A group is only deleted when both its plan and the group
        /// itself are found. Flushes every 4000 rows.
        /// </summary>
        public void DeleteUnitList(int accid, List<DataRow> urList)
        {
            try
            {
                BatchStatistics bs = BatchStatistics.GetInstance();
                List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                List<UnitInfo> deleteUnitAList = new List<UnitInfo>();
                List<UnitInfo> deleteUnitMList = new List<UnitInfo>();

                List<KeywordInfo> deleteKeywordAList = new List<KeywordInfo>();
                List<KeywordInfo> deleteKeywordMList = new List<KeywordInfo>();

                List<IdeaInfo> deleteIdeaAList = new List<IdeaInfo>();
                List<IdeaInfo> deleteIdeaMList = new List<IdeaInfo>();

                List<UnitInfo> allAccountGroupDList = new List<UnitInfo>();

                List<SublinkInfo> delSublinkAList = new List<SublinkInfo>();
                List<SublinkInfo> delSublinkMList = new List<SublinkInfo>();

                List<PhoneInfo> delPhoneAList = new List<PhoneInfo>();
                List<PhoneInfo> delPhoneMList = new List<PhoneInfo>();

                List<ImageInfo> delImgAList = new List<ImageInfo>();
                List<ImageInfo> delImgMList = new List<ImageInfo>();

                // There is no null check: a null urList throws here and is only logged.
                int length = urList.Count;
                DataRow ur = null;

                PrepareBeforeDeleteUnit(accid);
                for (int i = 0; i < length; i++)
                {
                    // Counted before any lookup, so every input row raises DeleteGroupCnt.
                    bs.DeleteGroupCnt++;//表中有多少个操作
                    ur = urList[i];
                    // With changeState false, looking up the plan queues nothing, though an
                    // unknown plan still draws a negative id.
                    bool isPlanExist = this.isPlanExist(ur, deletePlanDList, false);
                    if (isPlanExist)
                    {
                        // Reached only for a known plan, so the Find uses the cached plan's src1.
                        bool isGroupExist = this.isGroupExist(ur, deleteUnitDList, false);
                        if (isGroupExist)
                        {
                            // Records are queued before deleteUnitInTable removes a local group
                            // from the cache and table.
                            GetDeleteLocalUnitSqls(accName, ur, deleteUnitDList, allAccountGroupDList,
                                deleteUnitAList, deleteUnitMList, deleteKeywordAList, deleteKeywordMList,
                                deleteIdeaAList, deleteIdeaMList, delSublinkAList, delSublinkMList,
                                delPhoneAList, delPhoneMList, delImgAList, delImgMList);
                            bs.SuccessDeleteGroupCnt++;//表中成功有多少个操作
                            deleteUnitInTable(ur);
                        }
                    }
                    // Chunks flush after every 4000th row, counting from 1.
                    if ((i + 1) % 4000 == 0)
                    {
                        TransactDeleteUnit(accid, deleteUnitDList, allAccountGroupDList,
                            deleteUnitAList, deleteUnitMList, deleteKeywordAList, deleteKeywordMList, deleteIdeaAList, deleteIdeaMList,
                            delSublinkAList, delSublinkMList, delPhoneAList, delPhoneMList, delImgAList, delImgMList);
                    }
                    _progressChanged(i + 1);
                }
                // Final flush of the last partial chunk.
                TransactDeleteUnit(accid, deleteUnitDList, allAccountGroupDList,
                    deleteUnitAList, deleteUnitMList, deleteKeywordAList, deleteKeywordMList, deleteIdeaAList, deleteIdeaMList,
                    delSublinkAList, delSublinkMList, delPhoneAList, delPhoneMList, delImgAList, delImgMList);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes the group records first, then the keyword, idea, sublink, phone and image
        /// records, clearing each list after its own dao call.
        /// </summary>
        private void TransactDeleteUnit(int accid, List<UnitInfo> deleteUnitDList, List<UnitInfo> addUnitDList,
            List<UnitInfo> deleteUnitAList, List<UnitInfo> deleteUnitMList, List<KeywordInfo> deleteKeywordAList, List<KeywordInfo> deleteKeywordMList,
            List<IdeaInfo> deleteIdeaAList, List<IdeaInfo> deleteIdeaMList,
            List<SublinkInfo> delSublinkAList, List<SublinkInfo> delSublinkMList,
            List<PhoneInfo> delPhoneAList, List<PhoneInfo> delPhoneMList,
            List<ImageInfo> delImgAList, List<ImageInfo> delImgMList)
        {
            if (deleteUnitDList.Count > 0)
            {
                dao.DeleteUnitD(accid, deleteUnitDList);
                deleteUnitDList.Clear();
            }
            if (addUnitDList.Count > 0)
            {
                dao.AddUnitD(accid, addUnitDList);
                addUnitDList.Clear();
            }
            if (deleteUnitAList.Count > 0)
            {
                dao.DeleteUnitA(accid, deleteUnitAList);
                deleteUnitAList.Clear();
            }
            if (deleteUnitMList.Count > 0)
            {
                dao.DeleteUnitM(accid, deleteUnitMList);
                deleteUnitMList.Clear();
            }
            if (deleteKeywordAList.Count > 0)
            {
                dao.DeleteKeywordA(accid, deleteKeywordAList);
                deleteKeywordAList.Clear();
            }
            if (deleteKeywordMList.Count > 0)
            {
                dao.DeleteKeywordM(accid, deleteKeywordMList);
                deleteKeywordMList.Clear();
            }
            if (deleteIdeaAList.Count > 0)
            {
                dao.DeleteIdeaA(accid, deleteIdeaAList);
                deleteIdeaAList.Clear();
            }
            if (deleteIdeaMList.Count > 0)
            {
                dao.DeleteIdeaM(accid, deleteIdeaMList);
                deleteIdeaMList.Clear();
            }
            if (delSublinkAList.Count > 0)
            {
                dao.DeleteSubLinkA(accid, delSublinkAList);
                delSublinkAList.Clear();
            }
            if (delSublinkMList.Count > 0)
            {
                dao.DeleteSubLinkM(accid, delSublinkMList);
                delSublinkMList.Clear();
            }
            if (delPhoneAList.Count > 0)
            {
                dao.DeletePhoneA(accid, delPhoneAList);
                delPhoneAList.Clear();
            }
            if (delPhoneMList.Count > 0)
            {
                dao.DeletePhoneM(accid, delPhoneMList);
                delPhoneMList.Clear();
            }
            if (delImgAList.Count > 0)
            {
                dao.DeleteImageA(accid, delImgAList);
                delImgAList.Clear();
            }
            if (delImgMList.Count > 0)
            {
                dao.DeleteImageM(accid, delImgMList);
                delImgMList.Clear();
            }
        }
        #endregion

        #region 设置关键词
        /// <summary>
        /// Builds a new unitTable row, not yet added, for a group that a child row refers to but
        /// unitTable lacks. It uses the default maxPrice and pause 0. Convert.ToInt64 throws on a
        /// non-numeric id.
        /// </summary>
        private DataRow GetDefaultUnit(string src1, string src2, string des2)
        {
            // 如果单元不存在，则新建单元，这个情况全部都是新建的关键词
            DataRow ir = unitTable.NewRow();
            // Both ids are the cached or negative values that isPlanExist and isGroupExist wrote.
            // Convert.ToInt64 throws if either is not numeric text.
            ir["src1"] = Convert.ToInt64(src1);
            ir["src2"] = Convert.ToInt64(src2);
            // des1 is not set here. Each caller copies it onto the row before AddUnitInTable,
            // which needs it for the cache key.
            ir["des2"] = des2;
            ir["maxPrice"] = appSetting.DefaultMaxPrice;
            // With pause 0 and the default maxPrice, AddUnitAToList sends these values for the
            // created group.
            ir["pause"] = 0;
            return ir;
        }
        /// <summary>
        /// A sublink row needs plan, group, subdes1, sublink1 and device, and device must not be
        /// "0".
        /// </summary>
        private bool CheckSublinkValid(DataRow sublinkRow)
        {
            bool isValid = true;
            if (sublinkRow != null)
            {
                // IsNull accepts empty strings, so "" passes here, unlike in checkKeywordValid.
                // Only a missing value or a device of "0" is rejected.
                if (sublinkRow.IsNull("des1")
                    || sublinkRow.IsNull("des2")
                    || sublinkRow.IsNull("subdes1")
                    || sublinkRow.IsNull("sublink1")
                    || sublinkRow.IsNull("device")
                    || sublinkRow["device"].ToString() == "0")
                    isValid = false;
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// A keyword row needs non-empty plan (des1), group (des2) and keyword text (des3).
        /// </summary>
        private bool checkKeywordValid(DataRow kRow)
        {
            bool isValid = true;
            if (kRow != null)
            {
                // All three names must be non-empty; DBNull becomes "" through ToString and fails
                // as well.
                if (string.IsNullOrEmpty(kRow["des3"].ToString()) || string.IsNullOrEmpty(kRow["des2"].ToString()) || string.IsNullOrEmpty(kRow["des1"].ToString()))
                    isValid = false;
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Finds the keyword by the key (src1, src2, des3). Both ids must already have been set by
        /// isPlanExist and isGroupExist. A found row copies its src3 onto kRow; otherwise kRow gets
        /// a negative src3.
        /// </summary>
        private bool IsKeywordExist(DataRow kRow, List<KeywordInfo> deleteKeywordDList, bool changeState)
        {
            bool isExist = false;
            try
            {
                # region 转数据缓存
                DataTable tb = keywordTable;                
                DataRow[] foundRows = null;
                // The key values come from the row: src1 from isPlanExist, src2 from isGroupExist
                // and des3 as typed.
                DataRow foundKeywordRow = tb.Rows.Find(new object[] { kRow["src1"], kRow["src2"], kRow["des3"] });
                // Wraps the single Find result in an array so the code below can test its Length.
                foundRows = foundKeywordRow != null ?new DataRow[]{ foundKeywordRow} : new DataRow[]{ };
                # endregion

                if (foundRows.Length != 0)
                {
                    isExist = true;
                    long src1 = 0;
                    long.TryParse(foundRows[0]["src1"].ToString(), out src1);
                    long src2 = 0;
                    long.TryParse(foundRows[0]["src2"].ToString(), out src2);
                    long src3 = 0;
                    long.TryParse(foundRows[0]["src3"].ToString(), out src3);
                    // The cached id is copied as text. For a remote keyword this lets
                    // AddKeywordMAList take the per-field M path.
                    kRow["src3"] = foundRows[0]["src3"].ToString();
                    // With changeState true, a positive src3 queues a D record built from the
                    // cached row's ids.
                    if (changeState && src3 > 0)
                    {
                        //因为在delete表里面找不到对应的ID，所以需要从后台查相应的组和计划，然后生成delete表中的数据
                        KeywordInfo deleteKeyword = new KeywordInfo();
                        deleteKeyword.Src1 = src1;
                        deleteKeyword.Src2 = src2;
                        deleteKeyword.Src3 = src3;
                        deleteKeywordDList.Add(deleteKeyword);
                    }

                } 
                else //因为在delete表里面找不到对应的ID，所以需要从本地获取特征值               
                {
                    // Reads the singleton directly, not the globalData field, so the id comes from
                    // the same counter only while GlobalData still holds the singleton.
                    BaseGlobalData gd1 = BaseGlobalData.GetInstance();
                    gd1.CurLowestID = gd1.CurLowestID - 1;
                    kRow["src3"] = (gd1.CurLowestID).ToString();
                }
                // Applies the group's maxPrice as the keyword price in two cases: a new keyword
                // whose price is null or "0", or an existing keyword explicitly set to "0". An
                // existing keyword with a null price keeps its price.
                if ((!isExist && (kRow.IsNull("price") || kRow["price"].ToString() == "0"))
                    || (isExist && !kRow.IsNull("price") && kRow["price"].ToString() == "0"))
                {
                    // 关键词出价为0，继承单元出价
                    DataRow ui = unitTable.Rows.Find(new object[] { kRow["src1"], kRow["des2"] });
                    // When the group is not found, the price stays as it was, null or "0".
                    if (ui != null)
                        kRow["price"] = ui["maxPrice"];
                }
            }
            catch (Exception ex)
            {
                // Logs the ids and keyword text. The method then returns isExist as far as it had
                // got before the error.
                CLLog.Error("pid=" + kRow["src1"].ToString() + "\tuid=" + kRow["src2"].ToString() + "\tkeyword=" + kRow["des3"].ToString());
                CLLog.Error(ex.Message, ex);
            }
            return isExist;
        }

        /// <summary>
        /// A keyword counts as changed when any of matchType, price, trackingUrl,
        /// mobileDestinationUrl or pause is set.
        /// </summary>
        private bool IsKeywordModified(DataRow dr)
        {
            bool isHaveValue = false;
            // Any single field is enough to send the row to AddKeywordMAList.
            if (!dr.IsNull("matchType"))
                isHaveValue = true;
            if (!dr.IsNull("price"))
                isHaveValue = true;
            if (!dr.IsNull("trackingUrl"))
                isHaveValue = true;
            if (!dr.IsNull("mobileDestinationUrl"))
                isHaveValue = true;
            if (!dr.IsNull("pause"))
                isHaveValue = true;
            return isHaveValue;
        }
        /// <summary>
        /// Queues keyword changes. A remote keyword (src3 &gt; 0) gets one "M" record per changed
        /// field, each holding only the three ids and that field. A local-only keyword gets one
        /// combined "A" update, with pause included only when SE is 1.
        /// </summary>
        internal void AddKeywordMAList(DataRow kRow, List<KeywordInfo> addKeywordMList, List<KeywordInfo> updateKeywordAList)
        {
            try
            {
                long src1 = 0;
                long.TryParse(kRow["src1"].ToString(), out src1);
                long src2 = 0;
                long.TryParse(kRow["src2"].ToString(), out src2);
                long src3 = 0;
                long.TryParse(kRow["src3"].ToString(), out src3);

                KeywordInfo updKeywordInfo = null;
                // Example: a remote keyword with price 1.2 and matchType set queues two M records,
                // each with the three ids and one value.
                if (src3 > 0)
                {
                    if (!kRow.IsNull("price"))
                    {
                        updKeywordInfo = new KeywordInfo();
                        updKeywordInfo.Src1 = src1;
                        updKeywordInfo.Src2 = src2;
                        updKeywordInfo.Src3 = src3;
                        double price = 0;
                        // Unparsable price text becomes 0 and is still queued.
                        double.TryParse(kRow["price"].ToString(), out price);
                        updKeywordInfo.Price = price;
                        addKeywordMList.Add(updKeywordInfo);
                    }
                    if (!kRow.IsNull("matchType"))
                    {
                        updKeywordInfo = new KeywordInfo();
                        updKeywordInfo.Src1 = src1;
                        updKeywordInfo.Src2 = src2;
                        updKeywordInfo.Src3 = src3;
                        updKeywordInfo.MatchType = kRow["matchType"].ToString();
                        addKeywordMList.Add(updKeywordInfo);
                    }
                    if (!kRow.IsNull("trackingUrl"))
                    {
                        updKeywordInfo = new KeywordInfo();
                        updKeywordInfo.Src1 = src1;
                        updKeywordInfo.Src2 = src2;
                        updKeywordInfo.Src3 = src3;
                        updKeywordInfo.TrackingUrl = kRow["trackingUrl"].ToString();
                        addKeywordMList.Add(updKeywordInfo);
                    }
                    if (!kRow.IsNull("mobileDestinationUrl"))
                    {
                        updKeywordInfo = new KeywordInfo();
                        updKeywordInfo.Src1 = src1;
                        updKeywordInfo.Src2 = src2;
                        updKeywordInfo.Src3 = src3;
                        updKeywordInfo.MobileDestinationUrl = kRow["mobileDestinationUrl"].ToString();
                        addKeywordMList.Add(updKeywordInfo);
                    }

                    //百度端不能这么做，报错
                    if (!kRow.IsNull("pause"))
                    {
                        // On the remote branch, pause is queued whatever SE is.
                        updKeywordInfo = new KeywordInfo();
                        updKeywordInfo.Src1 = src1;
                        updKeywordInfo.Src2 = src2;
                        updKeywordInfo.Src3 = src3;
                        int pause = 0;
                        int.TryParse(kRow["pause"].ToString(), out pause);
                        updKeywordInfo.Pause = pause;
                        addKeywordMList.Add(updKeywordInfo);
                    }
                }
                else
                {
                    //updatekeyword语句中可以将pause与其他项合并，但pause是搜狗端特有关键词属性故需分开写updatekeyword语句
                    updKeywordInfo = new KeywordInfo();
                    // The combined A update carries the local ids and every field the row sets,
                    // except pause when SE is not 1.
                    updKeywordInfo.Src1 = src1;
                    updKeywordInfo.Src2 = src2;
                    updKeywordInfo.Src3 = src3;
                    bool isModifiedFlag = false;
                    if (!kRow.IsNull("pause"))
                    {
                        // 百度端砍掉这个属性
                        if (SE == 1)
                        {
                            int pause = 0;
                            int.TryParse(kRow["pause"].ToString(), out pause);
                            updKeywordInfo.Pause = pause;
                            isModifiedFlag = true;
                        }
                    }
                    if (!kRow.IsNull("price"))
                    {
                        double price = 0;
                        double.TryParse(kRow["price"].ToString(), out price);
                        updKeywordInfo.Price = price;
                        isModifiedFlag = true;
                    }
                    if (!kRow.IsNull("matchType"))
                    {
                        updKeywordInfo.MatchType = kRow["matchType"].ToString();
                        isModifiedFlag = true;
                    }
                    if (!kRow.IsNull("trackingUrl"))
                    {
                        updKeywordInfo.TrackingUrl = kRow["trackingUrl"].ToString();
                        isModifiedFlag = true;
                    }
                    if (!kRow.IsNull("mobileDestinationUrl"))
                    {
                        updKeywordInfo.MobileDestinationUrl = kRow["mobileDestinationUrl"].ToString();
                        isModifiedFlag = true;
                    }
                    // A row whose only change is pause, with SE other than 1, queues nothing.
                    if (isModifiedFlag)
                        updateKeywordAList.Add(updKeywordInfo);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Defaults for a new keyword: match type "BROAD", price 0, empty URLs and pause 0.
        /// </summary>
        private void SetDefaultKeywordValue(DataRow dr)
        {
            // Only null fields are filled, in place, before AddKeywordAtoList reads them. For
            // example, a typed match type is kept as it is.
            if (dr.IsNull("matchType"))
                dr["matchType"] = "BROAD";
            // IsKeywordExist runs first and copies the group's maxPrice onto a new keyword with a
            // null or zero price. The 0 set here therefore remains only when no group row was
            // found.
            if (dr.IsNull("price"))
                dr["price"] = 0;
            if (dr.IsNull("trackingUrl"))
                dr["trackingUrl"] = string.Empty;
            if (dr.IsNull("mobileDestinationUrl"))
                dr["mobileDestinationUrl"] = string.Empty;
            if (dr.IsNull("pause"))
                dr["pause"] = 0;
        }
        /// <summary>
        /// Builds the "A" insert record for a new keyword. Unlike most builders it has no catch, so
        /// a bad row throws to the batch's catch and ends the batch.
        /// </summary>
        internal void AddKeywordAtoList(DataRow kRow, List<KeywordInfo> addKeywordAList)
        {
            long src1 = 0;
            // src3 is the negative id IsKeywordExist drew for this new keyword.
            long.TryParse(kRow["src1"].ToString(), out src1);
            long src2 = 0;
            long.TryParse(kRow["src2"].ToString(), out src2);
            long src3 = 0;
            long.TryParse(kRow["src3"].ToString(), out src3);
            String des3 = kRow["des3"].ToString();
            double price = 0;
            // Unparsable price text becomes 0.
            double.TryParse(kRow["price"].ToString(), out price);
            // matchType and the URLs were filled by SetDefaultKeywordValue in the shown caller, so
            // they are not DBNull here.
            String matchType = kRow["matchType"].ToString();
            String trackingUrl = kRow["trackingUrl"].ToString();
            String mobileDestinationUrl = kRow["mobileDestinationUrl"].ToString();

            KeywordInfo ki = new KeywordInfo();
            ki.Src1 = src1;
            ki.Src2 = src2;
            ki.Src3 = src3;
            ki.Des3 = des3;
            ki.MatchType = matchType;
            ki.Price = price;
            ki.TrackingUrl = trackingUrl;
            ki.MobileDestinationUrl = mobileDestinationUrl;
            int pause = 0;
            //不推广入库时属性的Sql状态为空，故赋初值0
            if (!kRow.IsNull("pause"))
            {
                int.TryParse(kRow["pause"].ToString(), out pause);
            }
            ki.Pause = pause;
            addKeywordAList.Add(ki);
        }
        private void PrepareBeforeSetKeyword(int accid)
        {
            // Lists the plan and group Delete and Add tables for parents created on the fly, plus
            // all three keyword tables.
            List<string> tableList = new List<string>();
            tableList.Add(GetDeleteTableName(SetLevel.Plan));
            tableList.Add(GetAddTableName(SetLevel.Plan));
            tableList.Add(GetDeleteTableName(SetLevel.Group));
            tableList.Add(GetAddTableName(SetLevel.Group));
            tableList.Add(GetDeleteTableName(SetLevel.Keyword));
            tableList.Add(getUpdateTableName(SetLevel.Keyword));
            tableList.Add(GetAddTableName(SetLevel.Keyword));
            AssertTableExist(accid, tableList);
        }

        /// <summary>
        /// Applies a batch of sublink edits matched by plan and group name. Missing plans and
        /// groups are created first. Flushes every 10000 rows. Unlike the keyword batch, it does
        /// not ensure the per-account tables exist.
        /// </summary>
        public void SetSublinkList(int accid, List<DataRow> sublinkList)
        {
            try
            {
                // A null list ends the batch without flushing or progress.
                if (sublinkList != null)
                {
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<PlanInfo> addPlanAList = new List<PlanInfo>();
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<UnitInfo> addUnitAList = new List<UnitInfo>();                    

                    List<SublinkInfo> deleteSublinkDList = new List<SublinkInfo>();
                    List<SublinkInfo> addSublinkMList = new List<SublinkInfo>();
                    List<SublinkInfo> addSublinkAList = new List<SublinkInfo>();
                    List<SublinkInfo> updateSublinkAList = new List<SublinkInfo>();

                    BatchStatistics bs = BatchStatistics.GetInstance();
                    DataRow subRow = null;
                    int length = sublinkList.Count;
                    for (int i = 0; i < length; i++)
                    {
                        subRow = sublinkList[i];

                        // Rows failing validation draw no ids and only raise NewSublinkCnt.
                        bool isValid = CheckSublinkValid(subRow);
                        if (isValid)
                        {

                            // The plan is resolved first, because the group lookup keys on the
                            // src1 it writes.
                            bool isPlanExist = this.isPlanExist(subRow, deletePlanDList, true);//检查计划是否存在
                            if (!isPlanExist)
                            {
                                // The row's src1 is the negative id just drawn, so the new plan
                                // and the sublink share it.
                                DataRow pr = getDefaultPlan(subRow["src1"].ToString(), subRow["des1"].ToString());
                                ////计划下存在组、关键词，但无计划，因无计划创建默认计划
                                SetPlanAList(pr, addPlanAList);
                                ////推广下按计划筛选到的项目需与后台同步更新，所以需要新增计划
                                addPlanInTable(pr);
                                bs.NewPlanCnt++;
                                bs.SuccessNewPlanCnt++;
                            }

                            bool isGroupExist = this.isGroupExist(subRow, deleteUnitDList, true);//检查组是否存在
                            if (!isGroupExist)
                            {
                                // For a new group, the row's src2 is the negative id that
                                // isGroupExist has just drawn.
                                DataRow ui = GetDefaultUnit(subRow["src1"].ToString(), subRow["src2"].ToString(), subRow["des2"].ToString());
                                // AddUnitInTable needs des1 for its cache key, and GetDefaultUnit
                                // does not set it.
                                ui["des1"] = subRow["des1"].ToString();
                                AddUnitAToList(ui, addUnitAList);
                                bs.NewGroupCnt++;
                                bs.SuccessNewGroupCnt++;
                                // The new group joins unitTable and unitCache, so later rows in
                                // the same batch find it.
                                AddUnitInTable(ui);
                            }

                            // IsSublinkExist rethrows on error, so a failed lookup ends the whole
                            // batch through the catch below.
                            bool isSubExist = IsSublinkExist(subRow, deleteSublinkDList, true);
                            if (isSubExist)
                            {
                                // An existing sublink counts as changed only through sublink1 or
                                // pause. subdes1 and device form its key and are not sent.
                                if (IsSublinkModified(subRow))
                                    AddSublinkMAList(subRow, addSublinkMList, updateSublinkAList);
                            }
                            else
                            {
                                // Defaults come first, so the A insert carries pause 0 when the
                                // row left it null.
                                SetDefaultSublinkValue(subRow);
                                AddSublinkAtoList(subRow, addSublinkAList);
                            }

                            long subLinkid = 0;
                            // IsSublinkExist has written either the cached id or a fresh negative
                            // one.
                            long.TryParse(subRow["sublinkId"].ToString(), out subLinkid);
                            // A sublink found in the table, or with a positive id, counts as an
                            // update. Only a new one is appended to sublinkTable.
                            if (subLinkid > 0 || isSubExist)
                            {
                                bs.UpdateSublinkCnt++;
                                bs.SuccessUpdateSublinkCnt++;
                            }
                            else
                            {
                                bs.NewSublinkCnt++;
                                bs.SuccessNewSublinkCnt++;
                                // Only new sublinks are cached, and the input row itself becomes
                                // the cached one.
                                sublinkTable.Rows.Add(subRow);
                            }
                        }
                        else
                        {
                            bs.NewSublinkCnt++;
                        }
                        // Every 10000th row, counting from 1, flushes the chunk.
                        if ((i + 1) % 10000 == 0)
                        {
                            TransactSetSublink(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteSublinkDList, 
                                addSublinkMList, addSublinkAList, updateSublinkAList);
                        }
                        _progressChanged(i + 1);
                    }
                    // Final flush of the remaining records.
                    TransactSetSublink(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteSublinkDList, 
                        addSublinkMList, addSublinkAList, updateSublinkAList);                    
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Applies sublink edits addressed by sublinkId. src1 and src2 are taken from the cached
        /// row. Rows with device 0, a non-positive id or no cached match are counted in
        /// UpdateSublinkCnt only.
        /// </summary>
        public void SetSublinkListById(int accid, List<DataRow> sublinkList)
        {
            try
            {
                if (sublinkList != null)
                {
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<PlanInfo> addPlanAList = new List<PlanInfo>();
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<UnitInfo> addUnitAList = new List<UnitInfo>();
                    
                    List<SublinkInfo> deleteSublinkDList = new List<SublinkInfo>();
                    List<SublinkInfo> addSublinkMList = new List<SublinkInfo>();
                    List<SublinkInfo> addSublinkAList = new List<SublinkInfo>();
                    List<SublinkInfo> updateSublinkAList = new List<SublinkInfo>();

                    BatchStatistics bs = BatchStatistics.GetInstance();
                    DataRow subRow = null;
                    int length = sublinkList.Count;
                    for (int i = 0; i < length; i++)
                    {
                        subRow = sublinkList[i];
                        // Counted for every row. SuccessUpdateSublinkCnt rises only for rows that
                        // match a cached sublink.
                        bs.UpdateSublinkCnt++;

                        long subLinkId = 0;
                        long.TryParse(subRow["sublinkId"].ToString(), out subLinkId);
                        int device = 0;
                        // A null or non-numeric device parses to 0, and the row is then skipped.
                        int.TryParse(subRow["device"].ToString(), out device);
                        if(device!=0 && subLinkId>0)
                        {
                            // For example, id 88 gives the filter "sublinkId=88".
                            string filter = "sublinkId=" + subLinkId;
                            DataRow[] finds = sublinkTable.Select(filter);
                            if(finds!=null&&finds.Length>0)
                            {
                                // The ids come from the cached row, so the input need not carry
                                // src1 or src2.
                                subRow["src1"]=finds[0]["src1"];
                                subRow["src2"]=finds[0]["src2"];

                                // A changed subdes1 is queued as its own "M" record here, because
                                // AddSublinkMAList handles only sublink1 and pause.
                                if(!subRow.IsNull("subdes1"))                                                                    
                                {
                                    long src1 = 0;
                                    long.TryParse(subRow["src1"].ToString(), out src1);
                                    long src2 = 0;
                                    long.TryParse(subRow["src2"].ToString(), out src2);
                                    SublinkInfo slink = new SublinkInfo();
                                    slink.Src1 = src1;
                                    slink.Src2 = src2;
                                    slink.SublinkId = subLinkId;
                                    slink.Subdes1 = subRow["subdes1"].ToString();
                                    addSublinkMList.Add(slink);
                                }
                                // sublink1 and pause changes go through AddSublinkMAList. Because
                                // subLinkId is positive here, they also become M records.
                                if (IsSublinkModified(subRow))
                                    AddSublinkMAList(subRow, addSublinkMList, updateSublinkAList);                                
                                // Counted once the row matched, whether or not any record was
                                // queued.
                                bs.SuccessUpdateSublinkCnt++;
                            }
                        }
                        if ((i + 1) % 10000 == 0)
                        {
                            // The plan and group lists stay empty in this method; only the sublink
                            // lists gain records.
                            TransactSetSublink(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteSublinkDList,
                                addSublinkMList, addSublinkAList, updateSublinkAList);
                        }
                        _progressChanged(i + 1);

                    }
                    TransactSetSublink(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteSublinkDList,
                        addSublinkMList, addSublinkAList, updateSublinkAList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds the "A" insert record for a new sublink. Convert.ToInt32 on device throws for a
        /// null value, but CheckSublinkValid has already rejected rows without one.
        /// </summary>
        private void AddSublinkAtoList(DataRow subRow, List<SublinkInfo> addSublinkAList)
        {
            long src1 = 0;
            // The ids are those written by isPlanExist, isGroupExist and IsSublinkExist, and are
            // negative for objects created in this batch.
            long.TryParse(subRow["src1"].ToString(), out src1);
            long src2 = 0;
            long.TryParse(subRow["src2"].ToString(), out src2);
            long sublinkId = 0;
            long.TryParse(subRow["sublinkId"].ToString(), out sublinkId);
            String subdes1 = subRow["subdes1"].ToString();
            // Convert.ToInt32 accepts a number or numeric text. Non-numeric text throws, and since
            // there is no catch here the batch ends.
            int device = Convert.ToInt32(subRow["device"]);

            SublinkInfo slink = new SublinkInfo();
            slink.Src1 = src1;
            slink.Src2 = src2;
            slink.SublinkId = sublinkId;
            slink.Subdes1 = subdes1;
            slink.Device = device;
            slink.Sublink1 = subRow["sublink1"].ToString();
            int pause = 0;
            if (!subRow.IsNull("pause"))
                int.TryParse(subRow["pause"].ToString(), out pause);
            slink.Pause = pause;
            addSublinkAList.Add(slink);
        }

        private void SetDefaultSublinkValue(DataRow subRow)
        {
            // Only pause gets a default; the other sublink fields come from the validated row.
            if (subRow.IsNull("pause")) subRow["pause"] = 0;
        }

        /// <summary>
        /// Queues sublink changes: one "M" record per field for a remote sublink, one combined "A"
        /// update for a local-only one.
        /// </summary>
        private void AddSublinkMAList(DataRow subRow, List<SublinkInfo> addSublinkMList, List<SublinkInfo> updateSublinkAList)
        {
            try
            {
                long src1 = 0;
                long.TryParse(subRow["src1"].ToString(), out src1);
                long src2 = 0;
                long.TryParse(subRow["src2"].ToString(), out src2);
                long slinkid = 0;
                long.TryParse(subRow["sublinkId"].ToString(), out slinkid);

                SublinkInfo slafkInfo = null;
                // Example: a remote sublink with sublink1 and pause set queues two M records,
                // while a local one with the same values queues one A update.
                if (slinkid > 0)
                {
                    if (!subRow.IsNull("sublink1"))
                    {
                        slafkInfo = new SublinkInfo();
                        slafkInfo.Src1 = src1;
                        slafkInfo.Src2 = src2;
                        slafkInfo.SublinkId = slinkid;
                        slafkInfo.Sublink1 = subRow["sublink1"].ToString();
                        addSublinkMList.Add(slafkInfo);
                    }

                    if (!subRow.IsNull("pause"))
                    {
                        slafkInfo = new SublinkInfo();
                        slafkInfo.Src1 = src1;
                        slafkInfo.Src2 = src2;
                        slafkInfo.SublinkId = slinkid;
                        int pause = 0;
                        int.TryParse(subRow["pause"].ToString(), out pause);
                        slafkInfo.Pause = pause;
                        addSublinkMList.Add(slafkInfo);
                    }

                }
                else
                {
                    slafkInfo = new SublinkInfo();
                    slafkInfo.Src1 = src1;
                    slafkInfo.Src2 = src2;
                    slafkInfo.SublinkId = slinkid;
                    bool isModifiedFlag = false;
                    // In the local branch, pause is included whatever SE is, unlike in the plan,
                    // group, keyword and idea builders.
                    if (!subRow.IsNull("pause"))
                    {
                        int pause = 0;
                        int.TryParse(subRow["pause"].ToString(), out pause);
                        slafkInfo.Pause = pause;
                        isModifiedFlag = true;
                    }
                    if (!subRow.IsNull("sublink1"))
                    {
                        slafkInfo.Sublink1 = subRow["sublink1"].ToString();
                        isModifiedFlag = true;
                    }
                    if (isModifiedFlag)
                        updateSublinkAList.Add(slafkInfo);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private bool IsSublinkModified(DataRow subRow)
        {
            bool isModified = false;
            // Either field alone marks the sublink as changed.
            if (!subRow.IsNull("sublink1"))
                isModified = true;
            if (!subRow.IsNull("pause"))
                isModified = true;

            return isModified;
        }
        /// <summary>
        /// Finds the sublink by (src1, src2, subdes1, device). A match copies its id onto the row;
        /// no match assigns a negative id. Errors are logged and rethrown, not swallowed.
        /// </summary>
        private bool IsSublinkExist(DataRow subRow, List<SublinkInfo> deleteSublinkDList, bool p)
        {
            bool isExist = false;
            try
            {
                # region 转数据缓存
                DataTable tb = sublinkTable;
                // The key is (src1, src2, subdes1, device), with src1 and src2 already resolved by
                // the plan and group lookups.
                DataRow founded = tb.Rows.Find(new object[] { subRow["src1"], subRow["src2"], 
                                                 subRow["subdes1"], subRow["device"] });
                # endregion   
                if(founded!=null)
                {
                    //操作项存在
                    isExist = true;
                    long src1 = 0;
                    long.TryParse(founded["src1"].ToString(), out src1);
                    long src2 = 0;
                    long.TryParse(founded["src2"].ToString(), out src2);
                    long sublinkid = 0;
                    long.TryParse(founded["sublinkId"].ToString(), out sublinkid);
                    // The cached id replaces the row's sublinkId, so AddSublinkMAList later sees
                    // whether the sublink is remote.
                    subRow["sublinkId"] = sublinkid;
                    // With p true, a remote sublink queues a D record built from the cached ids.
                    if (p && sublinkid > 0)
                    {
                        SublinkInfo sublink = new SublinkInfo();
                        sublink.Src1 = src1;
                        sublink.Src2 = src2;
                        sublink.SublinkId = sublinkid;
                        deleteSublinkDList.Add(sublink);
                    }
                }
                else
                {
                    //操作项不存在
                    BaseGlobalData gd1 = BaseGlobalData.GetInstance();
                    gd1.CurLowestID = gd1.CurLowestID - 1;
                    // For example, CurLowestID -7 becomes -8, and the row's sublinkId is stored as
                    // the number -8 rather than as text.
                    subRow["sublinkId"] = (gd1.CurLowestID);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("pid=" + subRow["src1"].ToString() + "\tuid=" + subRow["src2"].ToString() + "\tkeyword=" + subRow["subdes1"].ToString());
                CLLog.Error(ex.Message, ex);
                // Rethrown, so SetSublinkList and DeleteSublinkList end their batch in their own
                // catch.
                throw ex;
            }
            return isExist;
        }

        /// <summary>
        /// Applies a batch of keyword edits matched by name. The plan and group are resolved or
        /// created first, because the keyword key uses their ids. Flushes every 10000 rows.
        /// </summary>
        public void SetKeywordList(int accid, List<DataRow> krList)
        {
            try
            {
                // A null list ends the batch without flushing or progress.
                if (krList != null)
                {
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<PlanInfo> addPlanAList = new List<PlanInfo>();
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<UnitInfo> addUnitAList = new List<UnitInfo>();
                    List<KeywordInfo> deleteKeywordDList = new List<KeywordInfo>();
                    List<KeywordInfo> addKeywordAList = new List<KeywordInfo>();
                    List<KeywordInfo> addKeywordMList = new List<KeywordInfo>();
                    List<KeywordInfo> updateKeywordAList = new List<KeywordInfo>();
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    DataRow kRow = null;
                    int length = krList.Count;
                    // Tables are ensured once, before the first row.
                    PrepareBeforeSetKeyword(accid);
                    for (int i = 0; i < length; i++)
                    {
                        kRow = krList[i];

                        // Invalid rows draw no ids and only raise NewKeywordCnt.
                        bool isValid = checkKeywordValid(kRow);
                        if (isValid)
                        {
                            //检查计划是否存在
                            bool isPlanExist = this.isPlanExist(kRow, deletePlanDList, true);
                            if (!isPlanExist)
                            {
                                // A created plan uses the row's new negative src1 and its plan
                                // name.
                                DataRow pr = getDefaultPlan(kRow["src1"].ToString(), kRow["des1"].ToString());
                                ////计划下存在组、关键词，但无计划，因无计划创建默认计划
                                SetPlanAList(pr, addPlanAList);
                                ////推广下按计划筛选到的项目需与后台同步更新，所以需要新增计划
                                addPlanInTable(pr);
                                bs.NewPlanCnt++;
                                bs.SuccessNewPlanCnt++;
                            }


                            //检查组是否存在
                            bool isGroupExist = this.isGroupExist(kRow, deleteUnitDList, true);
                            if (!isGroupExist)
                            {
                                // A created group shares the row's new src2. GetDefaultUnit leaves
                                // des1 for the caller to set.
                                DataRow ir = GetDefaultUnit(kRow["src1"].ToString(), kRow["src2"].ToString(), kRow["des2"].ToString());
                                ir["des1"] = kRow["des1"].ToString();
                                AddUnitAToList(ir, addUnitAList);
                                bs.NewGroupCnt++;
                                //成功创建组
                                bs.SuccessNewGroupCnt++;
                                // Cached at once, so the following rows in the same batch find the
                                // group.
                                AddUnitInTable(ir);
                            }

                            //检查关键词是否存在
                            bool isKeywordExist = this.IsKeywordExist(kRow, deleteKeywordDList, true);
                            if (isKeywordExist)
                            {
                                // An existing keyword with no changed field is counted, but
                                // nothing is queued for it.
                                if (IsKeywordModified(kRow))
                                    AddKeywordMAList(kRow, addKeywordMList, updateKeywordAList);
                            }
                            else
                            {
                                // Defaults must come before AddKeywordAtoList, which reads
                                // matchType, price and the URLs without null checks.
                                SetDefaultKeywordValue(kRow);
                                AddKeywordAtoList(kRow, addKeywordAList);
                            }

                            long src3 = 0;
                            // A keyword that was not found has just been given a negative src3, so
                            // the src3 test matters only when IsKeywordExist failed before
                            // assigning one.
                            long.TryParse(kRow["src3"].ToString(), out src3);
                            // A keyword found in the table, or with a positive src3, counts as an
                            // update. Only a new one is appended to keywordTable.
                            if (src3 > 0 || isKeywordExist)
                            {
                                //成功更新关键词
                                bs.UpdateKeywordCnt++;
                                bs.SuccessUpdateKeywordCnt++;
                            }
                            else
                            {
                                //新建关键词
                                bs.NewKeywordCnt++;
                                //成功创建关键词
                                bs.SuccessNewKeywodCnt++;
                                // The input row itself becomes the cached keyword, so later rows
                                // with the same key find it.
                                keywordTable.Rows.Add(kRow);
                            }
                        }
                        else
                        {
                            //统计失败的关键词操作
                            bs.NewKeywordCnt++;
                        }
                        // Chunks flush after every 10000th row, counting from 1.
                        if ((i + 1) % 10000 == 0)
                        {
                            TransactSetKeyword(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteKeywordDList, addKeywordMList, addKeywordAList, updateKeywordAList);
                        }
                        _progressChanged(i + 1);
                    }
                    // Final flush.
                    TransactSetKeyword(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteKeywordDList, addKeywordMList, addKeywordAList, updateKeywordAList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Applies keyword edits addressed by src3 alone. src1 and src2 are taken from the cached
        /// row. Rows with a non-positive src3 or no match are counted in UpdateKeywordCnt only.
        /// </summary>
        public void SetKeywordListById(int accid, List<DataRow> krList)
        {
            try
            {
                if (krList != null)
                {
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<PlanInfo> addPlanAList = new List<PlanInfo>();
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<UnitInfo> addUnitAList = new List<UnitInfo>();
                    List<KeywordInfo> deleteKeywordDList = new List<KeywordInfo>();
                    List<KeywordInfo> addKeywordAList = new List<KeywordInfo>();
                    List<KeywordInfo> addKeywordMList = new List<KeywordInfo>();
                    List<KeywordInfo> updateKeywordAList = new List<KeywordInfo>();
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    DataRow kRow = null;
                    int length = krList.Count;
                    PrepareBeforeSetKeyword(accid);
                    for (int i = 0; i < length; i++)
                    {
                        kRow = krList[i];
                        // Counted for every row; the success counter rises only for rows that
                        // match.
                        bs.UpdateKeywordCnt++;
                        long src3 = 0;
                        long.TryParse(kRow["src3"].ToString(), out src3);
                        // Rows with a missing or non-positive src3 are skipped, but they are still
                        // counted and reported as progress.
                        if (src3 > 0)
                        {
                            // For example, src3 301 gives "src3=301"; only the first match is
                            // used.
                            string filter = "src3=" + src3;
                            DataRow[] finds = keywordTable.Select(filter);
                            if (finds != null && finds.Length > 0)
                            {
                                // src1 and src2 come from the cached keyword. With src3 positive,
                                // AddKeywordMAList then builds M records only.
                                kRow["src1"] = finds[0]["src1"];
                                kRow["src2"] = finds[0]["src2"];
                                if (IsKeywordModified(kRow))
                                    AddKeywordMAList(kRow, addKeywordMList, updateKeywordAList);
                                bs.SuccessUpdateKeywordCnt++;
                            }

                        }

                        if ((i + 1) % 10000 == 0)
                        {
                            // Only addKeywordMList receives records in this method; every other
                            // list passed here stays empty.
                            TransactSetKeyword(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteKeywordDList, addKeywordMList, addKeywordAList, updateKeywordAList);
                        }
                        _progressChanged(i + 1);

                    }
                    TransactSetKeyword(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteKeywordDList, addKeywordMList, addKeywordAList, updateKeywordAList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes parent-first: plans, then groups, then keyword D, M, A inserts and A updates.
        /// Each list is cleared after its write.
        /// </summary>
        private void TransactSetKeyword(int accid, List<PlanInfo> deletePlanDList, List<PlanInfo> addPlanAList,
            List<UnitInfo> deleteUnitDList, List<UnitInfo> addUnitAList, List<KeywordInfo> deleteKeywordDList,
            List<KeywordInfo> addKeywordMList, List<KeywordInfo> addKeywordAList, List<KeywordInfo> updateKeywordAList)
        {

            if (deletePlanDList.Count > 0)//deletePlanDList删除计划
            {
                dao.DeletePlanD(accid, deletePlanDList);
                deletePlanDList.Clear();
            }

            if (addPlanAList.Count > 0)//addPlanAList新增计划
            {
                dao.AddPlanA(accid, addPlanAList);
                addPlanAList.Clear();
            }
            if (deleteUnitDList.Count > 0)//deleteUnitDList删除组
            {
                dao.DeleteUnitD(accid, deleteUnitDList);
                deleteUnitDList.Clear();
            }
            if (addUnitAList.Count > 0)//addUnitAList新增组
            {
                dao.AddUnitA(accid, addUnitAList);
                addUnitAList.Clear();
            }
            // Keyword D records are written before the M records and the A inserts and updates,
            // each list being cleared after its own write.
            if (deleteKeywordDList.Count > 0)//deleteKeywordDList删除关键词
            {
                dao.DeleteKeywordD(accid, deleteKeywordDList);
                deleteKeywordDList.Clear();
            }
            if (addKeywordMList.Count > 0)//addKeywordMList关键词滑动
            {
                dao.AddKeywordM(accid, addKeywordMList);
                addKeywordMList.Clear();
            }
            if (addKeywordAList.Count > 0)
            {
                dao.AddKeywordA(accid, addKeywordAList);//addKeywordAList新增关键词
                addKeywordAList.Clear();
            }
            if (updateKeywordAList.Count > 0)
            {
                dao.UpdateKeywordA(accid, updateKeywordAList);//updateKeywordAList更新关键词
                updateKeywordAList.Clear();
            }
        }
        #endregion

        #region 删除关键词
        /// <summary>
        /// Queues the delete of one keyword. D and the second D list are used only for a remote
        /// keyword (src3 &gt; 0). M and "A" delete records are always queued.
        /// </summary>
        internal void AddDeleteKeywordtoList(DataRow kRow, List<KeywordInfo> deleteKeywordDList, List<KeywordInfo> addKeywordDList, List<KeywordInfo> deleteKeywordMList, List<KeywordInfo> deleteKeywordAList)
        {
            long src1 = 0;
            long.TryParse(kRow["src1"].ToString(), out src1);
            long src2 = 0;
            long.TryParse(kRow["src2"].ToString(), out src2);
            long src3 = 0;
            long.TryParse(kRow["src3"].ToString(), out src3);

            // src3 comes from IsKeywordExist, or from the cached row in DeleteKeywordListById.
            KeywordInfo ki = new KeywordInfo();
            ki.Src1 = src1;
            ki.Src2 = src2;
            ki.Src3 = src3;

            // For example, src3 301 goes to D, all-account D, M and A, while src3 -9 goes only to
            // M and A.
            if (src3 > 0)
            {
                deleteKeywordDList.Add(ki);
                addKeywordDList.Add(ki);
            }
            deleteKeywordMList.Add(ki);
            deleteKeywordAList.Add(ki);
        }
        /// <summary>
        /// Removes the keyword from keywordTable only when it is local-only (src3 &lt;= 0). The
        /// Select filter needs numeric ids.
        /// </summary>
        private void DeleteKeywordInTable(DataRow ki)
        {
            try
            {
                DataTable tb = keywordTable;
                // Example filter: "src1=12 and src2=15 and src3=-9". A non-numeric id makes Select
                // throw, and the error is only logged.
                DataRow[] keywordArr = tb.Select(string.Format("{0}={1} and {2}={3} and {4}={5}", "src1", ki["src1"].ToString(), "src2", ki["src2"].ToString(), "src3", ki["src3"].ToString()));
                if (keywordArr != null && keywordArr.Length > 0)
                {
                    long src3 = 0;
                    long.TryParse(ki["src3"].ToString(), out src3);
                    if (src3 > 0)
                    {
                    }
                    else
                    {
                        tb.Rows.Remove(keywordArr[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private void PrepareBeforeDeleteKeyword(int accid)
        {
            // Lists the plan, group and keyword Delete tables, plus the keyword Add and Update
            // tables.
            List<string> tableList = new List<string>();
            tableList.Add(GetDeleteTableName(SetLevel.Plan));
            tableList.Add(GetDeleteTableName(SetLevel.Group));
            tableList.Add(GetDeleteTableName(SetLevel.Keyword));
            tableList.Add(GetAddTableName(SetLevel.Keyword));
            tableList.Add(getUpdateTableName(SetLevel.Keyword));
            AssertTableExist(accid, tableList);
        }

        /// <summary>
        /// Deletes a batch of keywords by name; each keyword must resolve through its plan and
        /// group first. Flushes every 10000 rows.
        /// </summary>
        public void DeleteKeywordList(int accid, List<DataRow> krList)
        {
            try
            {
                List<String> allAccountDaoBranchedTableNameSQLList = new List<string>();
                if (krList != null)
                {
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    int length = krList.Count;
                    DataRow kRow = null;
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<KeywordInfo> deleteKeywordDList = new List<KeywordInfo>();
                    List<KeywordInfo> addKeywordDList = new List<KeywordInfo>();
                    List<KeywordInfo> deleteKeywordMList = new List<KeywordInfo>();
                    List<KeywordInfo> deleteKeywordAList = new List<KeywordInfo>();
                    PrepareBeforeDeleteKeyword(accid);
                    for (int i = 0; i < length; i++)
                    {
                        // Counted before any lookup.
                        bs.DeleteKeywordCnt++;
                        kRow = krList[i];
                        // changeState is false at each level, so the lookups queue no D records
                        // themselves, but unknown names still draw negative ids.
                        bool isPlanExist = this.isPlanExist(kRow, deletePlanDList, false);
                        if (isPlanExist)
                        {
                            //检查组是否存在
                            bool isGroupExist = this.isGroupExist(kRow, deleteUnitDList, false);
                            if (isGroupExist)
                            {
                                // Runs only when both parents were found, so its key uses cached
                                // ids.
                                bool isKeywordExist = this.IsKeywordExist(kRow, deleteKeywordDList, false);
                                if (isKeywordExist)
                                {
                                    AddDeleteKeywordtoList(kRow, deleteKeywordDList, addKeywordDList, deleteKeywordMList, deleteKeywordAList);
                                    //成功删除关键词
                                    bs.SuccessDeleteKeywordCnt++;
                                    // Runs after queuing, and only local-only keywords leave
                                    // keywordTable.
                                    DeleteKeywordInTable(kRow);
                                }
                            }
                        }
                        // Chunks flush after every 10000th row.
                        if ((i + 1) % 10000 == 0)
                            TransactDeleteKeyword(accid, deleteKeywordDList, addKeywordDList,
                                deleteKeywordMList, deleteKeywordAList);
                        _progressChanged(i + 1);
                    }
                    // Final flush.
                    TransactDeleteKeyword(accid, deleteKeywordDList, addKeywordDList,
                        deleteKeywordMList, deleteKeywordAList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes keywords addressed by src3. Rows with an empty src3 are skipped before any flush
        /// or progress step, so progress is not raised for them.
        /// </summary>
        public void DeleteKeywordListById(int accid, List<DataRow> krList)
        {
            try
            {
                List<String> allAccountDaoBranchedTableNameSQLList = new List<string>();
                if (krList != null)
                {
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    int length = krList.Count;
                    DataRow kRow = null;
                    List<KeywordInfo> deleteKeywordDList = new List<KeywordInfo>();
                    List<KeywordInfo> addKeywordDList = new List<KeywordInfo>();
                    List<KeywordInfo> deleteKeywordMList = new List<KeywordInfo>();
                    List<KeywordInfo> deleteKeywordAList = new List<KeywordInfo>();
                    PrepareBeforeDeleteKeyword(accid);
                    for (int i = 0; i < length; i++)
                    {
                        // Counted even for rows that the empty-id check below skips.
                        bs.DeleteKeywordCnt++;
                        kRow = krList[i];
                        //delkeyword还是带入计划、组的srcID，故无须再检验计划与否
                        if (string.IsNullOrEmpty(kRow["src3"].ToString())) continue;
                        long src3 = 0;
                        // Non-numeric src3 text skips the lookup, but the row still reaches the
                        // flush check and the progress event.
                        if (long.TryParse(kRow["src3"].ToString(),out src3))
                        {
                            // For example, "src3 = 301"; the spaces do not affect Select.
                            string filter = "src3 = " + src3;
                            DataRow[] finds = keywordTable.Select(filter);
                            //kw_Repeat方法性能提升
                            if (finds == null || finds.Length == 0)
                            {
                                // Falls back to kwRepeatDt when keywordTable has no row with this
                                // src3.
                                finds = kwRepeatDt.Select(filter);
                            }
                            if (finds != null && finds.Length > 0)
                            {
                                // The ids come from whichever table matched, keywordTable or
                                // kwRepeatDt.
                                kRow["src1"] = finds[0]["src1"];
                                kRow["src2"] = finds[0]["src2"];
                                AddDeleteKeywordtoList(kRow, deleteKeywordDList, addKeywordDList, deleteKeywordMList, deleteKeywordAList);
                                //成功删除关键词
                                bs.SuccessDeleteKeywordCnt++;
                                // Searches keywordTable only, so a keyword matched through
                                // kwRepeatDt is removed from neither table.
                                DeleteKeywordInTable(kRow);
                            }
                        }
                        
                        if ((i + 1) % 10000 == 0)
                            TransactDeleteKeyword(accid, deleteKeywordDList, addKeywordDList,
                                deleteKeywordMList, deleteKeywordAList);
                        _progressChanged(i + 1);
                    }
                    // Final flush.
                    TransactDeleteKeyword(accid, deleteKeywordDList, addKeywordDList,
                        deleteKeywordMList, deleteKeywordAList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private void TransactDeleteKeyword(int accid, List<KeywordInfo> deleteKeywordDList,
            List<KeywordInfo> addKeywordDList, List<KeywordInfo> deleteKeywordMList,
            List<KeywordInfo> deleteKeywordAList)
        {
            // D, all-account D, M, then A; each list is cleared after its own write.
            if (deleteKeywordDList.Count > 0) //deleteKeywordDList删除关键词
            {
                dao.DeleteKeywordD(accid, deleteKeywordDList);
                deleteKeywordDList.Clear();
            }
            if (addKeywordDList.Count > 0) //addKeywordDList新增关键词
            {
                dao.AddKeywordD(accid, addKeywordDList);
                addKeywordDList.Clear();
            }
            if (deleteKeywordMList.Count > 0) //deleteKeywordMList删除关键词个性化信息
            {
                dao.DeleteKeywordM(accid, deleteKeywordMList);
                deleteKeywordMList.Clear();
            }
            if (deleteKeywordAList.Count > 0)//deleteKeywordAList删除关键词
            {
                dao.DeleteKeywordA(accid, deleteKeywordAList);
                deleteKeywordAList.Clear();
            }
        }
        #endregion

        #region 设置创意
        /// <summary>
        /// An idea row needs non-empty plan, group, des3 and des4. des5 may be empty.
        /// </summary>
        private bool isIdeaValid(DataRow ci)
        {
            bool isValid = true;
            if (ci != null)
            {
                // des3, des1, des2 and des4 must be non-empty; DBNull becomes "" and fails.
                if (string.IsNullOrEmpty(ci["des3"].ToString()) || string.IsNullOrEmpty(ci["des1"].ToString())
                    || string.IsNullOrEmpty(ci["des2"].ToString()) || string.IsNullOrEmpty(ci["des4"].ToString()))
                    isValid = false;
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Matches an idea on (src1, src2) and the trimmed des3, des4 and des5 texts. Single quotes
        /// are doubled so the text fits the Select filter; for example, des3 "it's" becomes
        /// 'it''s'. With changeState, any match, remote or local, queues a "D" record.
        /// </summary>
        private bool isIdeaExist(DataRow ci, List<IdeaInfo> deleteIdeaDList, bool changeState)
        {
            bool isExist = false;
            try
            {
                # region 转数据缓存
                DataTable tb = ideaTable;
                // 创意组件的特点： 1.srcid都大于0、des3 des4 des5不为空
                string filter = string.Format("{0}={1} and {2}={3} and {4}='{5}' and {6}='{7}' and {8}='{9}'", "src1",
                    ci["src1"].ToString(), "src2",
                    ci["src2"].ToString(), "des3", ci["des3"].ToString().Replace("'", "''").Trim(), "des4",
                    ci["des4"].ToString().Replace("'", "''").Trim(), "des5", ci["des5"].ToString().Replace("'", "''").Trim());
                // Example filter: src1 12, src2 15 and texts A, B, C give "src1=12 and src2=15 and
                // des3='A' and des4='B' and des5='C'". Trimming applies to the incoming text only,
                // so cached text must already be trimmed to match.
                DataRow[] creativeRow = tb.Select(filter);
                # endregion
                if (creativeRow != null && creativeRow.Length > 0)
                {
                    // 创意存在
                    isExist = true;
                    // With several matching ideas, the first src3 not yet claimed in ideaCache is
                    // used. When all are claimed, the last loop value is kept unless it is 0, in
                    // which case the last row's src3 is used.
                    if (creativeRow.Length == 1)
                    {
                        // A single match is used even when another row of this batch already
                        // claimed it, and it is not recorded in ideaCache.
                        long src3 = 0;
                        long.TryParse(creativeRow[0]["src3"].ToString(), out src3);
                        ci["src3"] = src3;
                    }
                    else
                    {
                        long src3 = 0;
                        foreach (DataRow dr in creativeRow)
                        {
                            // 取第一条尚未使用的数据
                            src3 = Convert.ToInt64(dr["src3"]);
                            // Example: two cached ideas, 5 and 8, share the same text. The first
                            // incoming row claims 5, the second claims 8, and a third, finding
                            // both claimed, keeps 8.
                            if (!ideaCache.ContainsKey(src3))
                            {
                                ideaCache.Add(src3, dr);
                                break;
                            }
                        }
                        if (src3 == 0)
                            src3 = Convert.ToInt64(creativeRow[creativeRow.Length - 1]["src3"]);
                        ci["src3"] = src3;
                    }
                    // The record's ids are read back from the row just updated, so it carries the
                    // src3 chosen above.
                    if (changeState)
                    {

                        IdeaInfo deleteIdea = new IdeaInfo();
                        long src1 = 0;
                        long.TryParse(ci["src1"].ToString(), out src1);
                        long src2 = 0;
                        long.TryParse(ci["src2"].ToString(), out src2);
                        long src3 = 0;
                        long.TryParse(ci["src3"].ToString(), out src3);
                        deleteIdea.Src1 = src1;
                        deleteIdea.Src2 = src2;
                        deleteIdea.Src3 = src3;
                        deleteIdeaDList.Add(deleteIdea);
                    }
                }
                else
                {
                    // A new idea draws the next negative id, for example -9 when CurLowestID was
                    // -8.
                    globalData.CurLowestID = globalData.CurLowestID - 1;
                    ci["src3"] = (globalData.CurLowestID).ToString();
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return isExist;
        }

        /// <summary>
        /// An idea counts as changed when any URL field or pause is set. Text fields are not
        /// checked.
        /// </summary>
        private bool IsIdeaModified(DataRow dr)
        {
            bool isHaveValue = false;
            // Text fields des3 to des5 are part of the match key in isIdeaExist, so only URLs and
            // pause count as edits here.
            if (!dr.IsNull("url"))
                isHaveValue = true;
            if (!dr.IsNull("displayUrl"))
                isHaveValue = true;
            if (!dr.IsNull("mobileDestinationUrl"))
                isHaveValue = true;
            if (!dr.IsNull("mobileDisplayUrl"))
                isHaveValue = true;
            if (!dr.IsNull("pause"))
                isHaveValue = true;
            return isHaveValue;
        }
        /// <summary>
        /// Queues idea changes: one "M" record per changed URL or pause for a remote idea (src3
        /// &gt; 0), and one combined "A" update for a local-only idea, with pause only when SE is
        /// 1. accid is read but not used.
        /// </summary>
        internal void AddIdeaToAMList(DataRow ci,
            List<IdeaInfo> addIdeaMList, List<IdeaInfo> updateIdeaAList)
        {
            try
            {
                int accid = GetAccid(accName);
                long src1 = 0;
                long.TryParse(ci["src1"].ToString(), out src1);
                long src2 = 0;
                long.TryParse(ci["src2"].ToString(), out src2);
                long src3 = 0;
                long.TryParse(ci["src3"].ToString(), out src3);
                IdeaInfo updIdeaInfo = null;
                // Example: a remote idea with url and pause set queues two M records.
                if (src3 > 0)
                {
                    if (!ci.IsNull("url"))
                    {
                        updIdeaInfo = new IdeaInfo();
                        updIdeaInfo.Src1 = src1;
                        updIdeaInfo.Src2 = src2;
                        updIdeaInfo.Src3 = src3;
                        updIdeaInfo.Url = ci["url"].ToString();
                        addIdeaMList.Add(updIdeaInfo);
                    }

                    if (!ci.IsNull("displayUrl"))
                    {
                        updIdeaInfo = new IdeaInfo();
                        updIdeaInfo.Src1 = src1;
                        updIdeaInfo.Src2 = src2;
                        updIdeaInfo.Src3 = src3;
                        updIdeaInfo.DisplayUrl = ci["displayUrl"].ToString();
                        addIdeaMList.Add(updIdeaInfo);
                    }

                    if (!ci.IsNull("mobileDestinationUrl"))
                    {
                        updIdeaInfo = new IdeaInfo();
                        updIdeaInfo.Src1 = src1;
                        updIdeaInfo.Src2 = src2;
                        updIdeaInfo.Src3 = src3;
                        updIdeaInfo.MobileDestinationUrl = ci["mobileDestinationUrl"].ToString();
                        addIdeaMList.Add(updIdeaInfo);
                    }

                    if (!ci.IsNull("mobileDisplayUrl"))
                    {
                        updIdeaInfo = new IdeaInfo();
                        updIdeaInfo.Src1 = src1;
                        updIdeaInfo.Src2 = src2;
                        updIdeaInfo.Src3 = src3;
                        updIdeaInfo.MobileDisplayUrl = ci["mobileDisplayUrl"].ToString();
                        addIdeaMList.Add(updIdeaInfo);
                    }

                    //百度端不能这么做，报错
                    if (!ci.IsNull("pause"))
                    {
                        updIdeaInfo = new IdeaInfo();
                        updIdeaInfo.Src1 = src1;
                        updIdeaInfo.Src2 = src2;
                        updIdeaInfo.Src3 = src3;
                        int pause = 0;
                        int.TryParse(ci["pause"].ToString(), out pause);
                        updIdeaInfo.Pause = pause;
                        addIdeaMList.Add(updIdeaInfo);
                    }
                }
                else
                {
                    updIdeaInfo = new IdeaInfo();
                    updIdeaInfo.Src1 = src1;
                    updIdeaInfo.Src2 = src2;
                    updIdeaInfo.Src3 = src3;
                    bool isModifiedFlag = false;
                    // The local branch sends pause only when SE is 1, and sends the URL fields
                    // whatever SE is.
                    if (!ci.IsNull("pause"))
                    {
                        // 百度端不能这么做，报错
                        if (SE == 1)
                        {
                            int pause = 0;
                            int.TryParse(ci["pause"].ToString(), out pause);
                            updIdeaInfo.Pause = pause;
                            isModifiedFlag = true;
                        }
                    }
                    if (!ci.IsNull("url"))
                    {
                        updIdeaInfo.Url = ci["url"].ToString();
                        isModifiedFlag = true;
                    }
                    if (!ci.IsNull("displayUrl"))
                    {
                        updIdeaInfo.DisplayUrl = ci["displayUrl"].ToString();
                        isModifiedFlag = true;
                    }
                    if (!ci.IsNull("mobileDestinationUrl"))
                    {
                        updIdeaInfo.MobileDestinationUrl = ci["mobileDestinationUrl"].ToString();
                        isModifiedFlag = true;
                    }
                    if (!ci.IsNull("mobileDisplayUrl"))
                    {
                        updIdeaInfo.MobileDisplayUrl = ci["mobileDisplayUrl"].ToString();
                        isModifiedFlag = true;
                    }
                    if (isModifiedFlag)
                        updateIdeaAList.Add(updIdeaInfo);

                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Defaults for a new idea: empty URLs and pause 0.
        /// </summary>
        private void SetDefaultIdea(DataRow dr)
        {
            // Only null fields are filled, in place, before SetIdeaToAList reads them.
            if (dr.IsNull("url")) dr["url"] = string.Empty;
            if (dr.IsNull("displayUrl")) dr["displayUrl"] = string.Empty;
            if (dr.IsNull("mobileDestinationUrl")) dr["mobileDestinationUrl"] = string.Empty;
            if (dr.IsNull("mobileDisplayUrl")) dr["mobileDisplayUrl"] = string.Empty;
            if (dr.IsNull("pause")) dr["pause"] = 0;
        }
        /// <summary>
        /// Builds the "A" insert record for a new idea with all texts and URLs. The returned list
        /// is always empty.
        /// </summary>
        internal List<string> SetIdeaToAList(DataRow ci, List<IdeaInfo> addIdeaAList)
        {
            List<string> allAccountDaoBranchedTableNameSQLList = new List<string>();
            try
            {
                long src1 = 0;
                long.TryParse(ci["src1"].ToString(), out src1);
                long src2 = 0;
                long.TryParse(ci["src2"].ToString(), out src2);
                long src3 = 0;
                long.TryParse(ci["src3"].ToString(), out src3);
                // The texts are sent as typed, while isIdeaExist compared trimmed copies.
                String des3 = ci["des3"].ToString();
                String des4 = ci["des4"].ToString();
                String des5 = ci["des5"].ToString();
                // The URLs were defaulted to empty strings by SetDefaultIdea in the shown caller.
                String url = ci["url"].ToString();
                String displayUrl = ci["displayUrl"].ToString();
                String mobileDestinationUrl = ci["mobileDestinationUrl"].ToString();
                String mobileDisplayUrl = ci["mobileDisplayUrl"].ToString();

                IdeaInfo idea = new IdeaInfo();
                idea.Src1 = src1;
                idea.Src2 = src2;
                idea.Src3 = src3;
                idea.Des3 = des3;
                idea.Des4 = des4;
                idea.Des5 = des5;
                idea.Url = url;
                idea.DisplayUrl = displayUrl;
                idea.MobileDestinationUrl = mobileDestinationUrl;
                idea.MobileDisplayUrl = mobileDisplayUrl;

                int pause = 0;
                //不推广入库时属性的Sql状态为空，故赋初值0
                if (!ci.IsNull("pause"))
                    int.TryParse(ci["pause"].ToString(), out pause);
                idea.Pause = pause;
                addIdeaAList.Add(idea);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return allAccountDaoBranchedTableNameSQLList;
        }
        private void AddCreativeInTable(DataRow ci)
        {
            try
            {
                // The input row itself becomes the cached idea. A row that already belongs to a
                // table makes Add throw, and the error is logged.
                ideaTable.Rows.Add(ci);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        private void PrepareBeforeSetIdea(int accid)
        {
            List<string> tableList = new List<string>();
            // Lists the plan and group Delete and Add tables for parents created on the fly, plus
            // the three idea tables.
            tableList.Add(GetDeleteTableName(SetLevel.Plan));
            tableList.Add(GetAddTableName(SetLevel.Plan));
            tableList.Add(GetDeleteTableName(SetLevel.Group));
            tableList.Add(GetAddTableName(SetLevel.Group));
            tableList.Add(GetDeleteTableName(SetLevel.Idea));
            tableList.Add(getUpdateTableName(SetLevel.Idea));
            tableList.Add(GetAddTableName(SetLevel.Idea));
            AssertTableExist(accid, tableList);
        }
        /// <summary>
        /// Applies a batch of idea edits matched by text. Plan and group are resolved or created
        /// first. ideaCache is cleared so duplicate matching starts over. Flushes every 10000 rows.
        /// </summary>
        public void SetIdeaList(int accid, List<DataRow> crList)
        {
            try
            {
                List<String> allAccountDaoBranchedTableNameSQLList = new List<string>();
                if (crList != null)
                {
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    DataRow ci = null;
                    int length = crList.Count;
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<PlanInfo> addPlanAList = new List<PlanInfo>();
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<UnitInfo> addUnitAList = new List<UnitInfo>();
                    List<IdeaInfo> deleteIdeaDList = new List<IdeaInfo>();
                    List<IdeaInfo> addIdeaMList = new List<IdeaInfo>();
                    List<IdeaInfo> addIdeaAList = new List<IdeaInfo>();
                    List<IdeaInfo> updateIdeaAList = new List<IdeaInfo>();
                    PrepareBeforeSetIdea(accid);
                    ideaCache.Clear();
                    for (int i = 0; i < length; i++)
                    {
                        ci = crList[i];

                        // Invalid rows draw no ids and only raise NewIdeaCnt.
                        bool isValid = isIdeaValid(ci);
                        if (isValid)
                        {


                            // Plan, then group, then idea: each lookup keys on the ids the
                            // previous one wrote.
                            bool isPlanExist = this.isPlanExist(ci, deletePlanDList, true);//检查计划是否存在
                            if (!isPlanExist)
                            {
                                DataRow pr = getDefaultPlan(ci["src1"].ToString(), ci["des1"].ToString());
                                ////计划下存在组、关键词，但无计划，因无计划创建默认计划
                                SetPlanAList(pr, addPlanAList);
                                ////推广下按计划筛选到的项目需与后台同步更新，所以需要新增计划
                                addPlanInTable(pr);
                                bs.NewPlanCnt++;
                                bs.SuccessNewPlanCnt++;
                            }

                            bool isGroupExist = this.isGroupExist(ci, deleteUnitDList, true);
                            if (!isGroupExist)
                            {
                                DataRow ui = GetDefaultUnit(ci["src1"].ToString(), ci["src2"].ToString(),
                                    ci["des2"].ToString());
                                // des1 is copied before AddUnitInTable, which builds its cache key
                                // from it.
                                ui["des1"] = ci["des1"].ToString();
                                AddUnitAToList(ui, addUnitAList);
                                AddUnitInTable(ui);
                                bs.NewGroupCnt++;
                                bs.SuccessNewGroupCnt++;
                            }

                            //检查创意是否存在
                            bool isIdeaExist = this.isIdeaExist(ci, deleteIdeaDList, true);
                            if (isIdeaExist)
                            {
                                if (IsIdeaModified(ci))
                                    AddIdeaToAMList(ci, addIdeaMList, updateIdeaAList);
                            }
                            else
                            {
                                // Defaults come first, so SetIdeaToAList reads empty URLs and
                                // pause 0 rather than DBNull.
                                SetDefaultIdea(ci);
                                SetIdeaToAList(ci, addIdeaAList);
                            }

                            long src3 = 0;
                            long.TryParse(ci["src3"].ToString(), out src3);
                            // An idea that was not found has a fresh negative src3, so only a
                            // failed lookup lets a positive incoming id count as an update.
                            if (src3 > 0 || isIdeaExist)
                            {
                                //成功更新创意
                                bs.UpdateIdeaCnt++;
                                bs.SuccessUpdateIdeaCnt++;
                            }
                            else
                            {
                                //新建创意
                                bs.NewIdeaCnt++;
                                //成功创建创意
                                bs.SuccessNewIdeaCnt++;
                                // New ideas join ideaTable, so later rows with the same texts
                                // match them.
                                AddCreativeInTable(ci);
                            }
                        }
                        else
                        {
                            //统计失败的创意操作
                            bs.NewIdeaCnt++;
                        }
                        // Chunks flush after every 10000th row.
                        if ((i + 1) % 10000 == 0)
                        {
                            TransactSetIdea(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteIdeaDList, addIdeaMList, addIdeaAList, updateIdeaAList);
                        }
                        _progressChanged(i + 1);
                    }
                    TransactSetIdea(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteIdeaDList, addIdeaMList, addIdeaAList, updateIdeaAList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Applies idea edits addressed by src3. Each non-null des3, des4 and des5 becomes its own
        /// "M" record, and URL and pause changes go through AddIdeaToAMList. Since src3 &gt; 0
        /// here, all of them are "M" records.
        /// </summary>
        public void SetIdeaListById(int accid, List<DataRow> crList)
        {
            try
            {
                List<String> allAccountDaoBranchedTableNameSQLList = new List<string>();
                if (crList != null)
                {
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    DataRow ci = null;
                    int length = crList.Count;
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<PlanInfo> addPlanAList = new List<PlanInfo>();
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<UnitInfo> addUnitAList = new List<UnitInfo>();
                    List<IdeaInfo> deleteIdeaDList = new List<IdeaInfo>();
                    List<IdeaInfo> addIdeaMList = new List<IdeaInfo>();
                    List<IdeaInfo> addIdeaAList = new List<IdeaInfo>();
                    List<IdeaInfo> updateIdeaAList = new List<IdeaInfo>();
                    PrepareBeforeSetIdea(accid);
                    ideaCache.Clear();
                    for (int i = 0; i < length; i++)
                    {
                        ci = crList[i];

                        // Counted for every row; the success counter rises only for rows that
                        // match.
                        bs.UpdateIdeaCnt++;
                        long src3 = 0;
                        long.TryParse(ci["src3"].ToString(), out src3);
                        if (src3 > 0)
                        {
                            // For example, src3 44 gives "src3=44"; only the first cached match is
                            // used.
                            string filter = "src3=" + src3;
                            DataRow[] finds = ideaTable.Select(filter);
                            if (finds != null && finds.Length > 0)
                            {
                                // src1 and src2 come from the cached idea and replace any value in
                                // the row.
                                ci["src1"] = finds[0]["src1"];
                                ci["src2"] = finds[0]["src2"];
                                long src1 = 0;
                                long.TryParse(ci["src1"].ToString(), out src1);
                                long src2 = 0;
                                long.TryParse(ci["src2"].ToString(), out src2);                                
                                IdeaInfo iInfo;
                                // Each text field present becomes its own M record with the three
                                // ids. For example, des3 and des5 set give two records.
                                if (!ci.IsNull("des3"))
                                {
                                    iInfo = new IdeaInfo();
                                    iInfo.Src1 = src1;
                                    iInfo.Src2 = src2;
                                    iInfo.Src3 = src3;
                                    iInfo.Des3 = ci["des3"].ToString();
                                    addIdeaMList.Add(iInfo);
                                }
                                if (!ci.IsNull("des4"))
                                {
                                    iInfo = new IdeaInfo();
                                    iInfo.Src1 = src1;
                                    iInfo.Src2 = src2;
                                    iInfo.Src3 = src3;
                                    iInfo.Des4 = ci["des4"].ToString();
                                    addIdeaMList.Add(iInfo);
                                }
                                if (!ci.IsNull("des5"))
                                {
                                    iInfo = new IdeaInfo();
                                    iInfo.Src1 = src1;
                                    iInfo.Src2 = src2;
                                    iInfo.Src3 = src3;
                                    iInfo.Des5 = ci["des5"].ToString();
                                    addIdeaMList.Add(iInfo);
                                }
                                // URL and pause changes follow as further M records, since src3 is
                                // positive here.
                                if (IsIdeaModified(ci))
                                    AddIdeaToAMList(ci, addIdeaMList, updateIdeaAList);
                                bs.SuccessUpdateIdeaCnt++;
                            }

                        }
                        if ((i + 1) % 10000 == 0)
                        {
                            // Only addIdeaMList receives records in this method; the other lists
                            // stay empty.
                            TransactSetIdea(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteIdeaDList, addIdeaMList, addIdeaAList, updateIdeaAList);
                        }
                        _progressChanged(i + 1);
                    }
                    TransactSetIdea(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteIdeaDList, addIdeaMList, addIdeaAList, updateIdeaAList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes parent-first: plans, groups, then idea D, M, A inserts and A updates.
        /// </summary>
        private void TransactSetIdea(int accid, List<PlanInfo> deletePlanDList, List<PlanInfo> addPlanAList, List<UnitInfo> deleteUnitDList, List<UnitInfo> addUnitAList, List<IdeaInfo> deleteIdeaDList, List<IdeaInfo> addIdeaMList, List<IdeaInfo> addIdeaAlist, List<IdeaInfo> updateIdeaAList)
        {

            // Each list is cleared after its own write. A dao exception leaves the remaining lists
            // filled and ends the batch in its caller's catch.
            if (deletePlanDList.Count > 0)//deletePlanDList删除计划
            {
                dao.DeletePlanD(accid, deletePlanDList);
                deletePlanDList.Clear();
            }
            if (addPlanAList.Count > 0)//addPlanAList新增计划
            {
                dao.AddPlanA(accid, addPlanAList);
                addPlanAList.Clear();
            }
            if (deleteUnitDList.Count > 0)//deleteUnitDList删除组
            {
                dao.DeleteUnitD(accid, deleteUnitDList);
                deleteUnitDList.Clear();
            }
            if (addUnitAList.Count > 0)//addUnitAList新增组
            {
                dao.AddUnitA(accid, addUnitAList);
                addUnitAList.Clear();
            }
            if (deleteIdeaDList.Count > 0)//deleteIdeaDList删除创意
            {
                dao.DeleteIdeaD(accid, deleteIdeaDList);
                deleteIdeaDList.Clear();
            }
            if (addIdeaMList.Count > 0)//addIdeaMList创意滑动
            {
                dao.AddIdeaM(accid, addIdeaMList);
                addIdeaMList.Clear();
            }
            if (addIdeaAlist.Count > 0)//addIdeaAlist新增创意
            {
                dao.AddIdeaA(accid, addIdeaAlist);
                addIdeaAlist.Clear();
            }
            if (updateIdeaAList.Count > 0)//updateIdeaAList更新创意
            {
                dao.UpdateIdeaA(accid, updateIdeaAList);
                updateIdeaAList.Clear();
            }
        }
        #endregion

        #region 删除创意
        /// <summary>
        /// Queues the delete of one idea. The D record is added only for a remote idea (src3 &gt;
        /// 0); "A" and M delete records are always added.
        /// </summary>
        internal void AddIdeaToDAMList(DataRow ci,
            List<IdeaInfo> addIdeaDList, List<IdeaInfo> deleteIdeaAList,
            List<IdeaInfo> deleteIdeaMList)
        {
            try
            {
                long src1 = 0;
                long.TryParse(ci["src1"].ToString(), out src1);
                long src2 = 0;
                long.TryParse(ci["src2"].ToString(), out src2);
                long src3 = 0;
                long.TryParse(ci["src3"].ToString(), out src3);
                // One IdeaInfo instance is shared by every list it goes into.
                IdeaInfo updIdeaInfo = new IdeaInfo();
                updIdeaInfo.Src1 = src1;
                updIdeaInfo.Src2 = src2;
                updIdeaInfo.Src3 = src3;
                // For example, src3 44 adds to D, A and M, while src3 -9 adds only to A and M.
                if (src3 > 0)
                {
                    addIdeaDList.Add(updIdeaInfo);
                }
                deleteIdeaAList.Add(updIdeaInfo);
                deleteIdeaMList.Add(updIdeaInfo);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Removes the idea from ideaTable only when it is local-only (src3 &lt;= 0).
        /// </summary>
        private void deleteCreativeInTable(DataRow ci)
        {
            try
            {
                DataTable tb = ideaTable;
                // Example filter: "src1=12 and src2=15 and src3=-9".
                DataRow[] keywordArr = tb.Select(string.Format("{0}={1} and {2}={3} and {4}={5}", "src1", ci["src1"].ToString(), "src2", ci["src2"].ToString(), "src3", ci["src3"].ToString()));
                if (keywordArr != null && keywordArr.Length > 0)
                {
                    long src3 = 0;
                    long.TryParse(ci["src3"].ToString(), out src3);
                    if (src3 > 0)
                    {
                    }
                    else
                    {
                        tb.Rows.Remove(keywordArr[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private void PrepareBeforeDeleteIdea(int accid)
        {
            List<string> tableList = new List<string>();
            // Only the idea tables are listed, since the idea deletes write no plan or group
            // records.
            tableList.Add(GetDeleteTableName(SetLevel.Idea));
            tableList.Add(GetAddTableName(SetLevel.Idea));
            tableList.Add(getUpdateTableName(SetLevel.Idea));
            AssertTableExist(accid, tableList);
        }
        /// <summary>
        /// Deletes a batch of ideas by text. isIdeaExist runs with changeState true, so every match
        /// also queues a "D" record. Flushes every 4000 rows.
        /// </summary>
        public void DeleteCreativeList(int accid, List<DataRow> crList)
        {
            try
            {
                List<String> allAccountDaoBranchedTableNameSQLList = new List<string>();
                if (crList != null)
                {
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<IdeaInfo> deleteIdeaDList = new List<IdeaInfo>();
                    List<IdeaInfo> addIdeaDList = new List<IdeaInfo>();
                    List<IdeaInfo> deleteIdeaAList = new List<IdeaInfo>();
                    List<IdeaInfo> deleteIdeaMList = new List<IdeaInfo>();
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    int length = crList.Count;
                    DataRow ci = null;
                    PrepareBeforeDeleteIdea(accid);
                    for (int i = 0; i < length; i++)
                    {
                        // Counted before any lookup.
                        bs.DeleteIdeaCnt++;
                        ci = crList[i];
                        // changeState is false for plan and group, so only the idea lookup below
                        // queues a D record.
                        bool isPlanExist = this.isPlanExist(ci, deletePlanDList, false);
                        if (isPlanExist)
                        {
                            bool isGroupExist = this.isGroupExist(ci, deleteUnitDList, false);
                            if (isGroupExist)
                            {
                                //检查创意是否存在
                                bool isIdeaExist = this.isIdeaExist(ci, deleteIdeaDList, true);
                                if (isIdeaExist)
                                {
                                    // Adds a remote idea to the all-account D list as well;
                                    // deleteIdeaDList was already filled by isIdeaExist.
                                    AddIdeaToDAMList(ci, addIdeaDList, deleteIdeaAList, deleteIdeaMList);
                                    bs.SuccessDeleteIdeaCnt++;
                                    // Only local-only ideas leave ideaTable.
                                    deleteCreativeInTable(ci);
                                }
                            }
                        }
                        // Chunks flush after every 4000th row, counting from 1.
                        if ((i + 1) % 4000 == 0)
                        {
                            TransactDeleteIdea(accid, deleteIdeaDList, addIdeaDList, deleteIdeaAList, deleteIdeaMList);
                        }
                        _progressChanged(i + 1);
                    }
                    TransactDeleteIdea(accid, deleteIdeaDList, addIdeaDList, deleteIdeaAList, deleteIdeaMList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes ideas addressed by src3. Rows with an empty src3 are skipped before any flush or
        /// progress step.
        /// </summary>
        public void DeleteCreativeListById(int accid, List<DataRow> crList)
        {
            try
            {
                List<String> allAccountDaoBranchedTableNameSQLList = new List<string>();
                if (crList != null)
                {
                    List<IdeaInfo> deleteIdeaDList = new List<IdeaInfo>();
                    List<IdeaInfo> addIdeaDList = new List<IdeaInfo>();
                    List<IdeaInfo> deleteIdeaAList = new List<IdeaInfo>();
                    List<IdeaInfo> deleteIdeaMList = new List<IdeaInfo>();
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    int length = crList.Count;
                    DataRow ci = null;
                    PrepareBeforeDeleteIdea(accid);
                    for (int i = 0; i < length; i++)
                    {
                        //delete记录带计划的Src1ID值，故不需在此循环中检验计划是否存在
                        bs.DeleteIdeaCnt++;
                        ci = crList[i];                      

                        // An empty src3 skips the row entirely, including the flush check and the
                        // progress event.
                        if (string.IsNullOrEmpty(ci["src3"].ToString())) 
                            continue;
                        long src3 = 0;
                        // Non-numeric src3 skips only the lookup; the flush check and progress
                        // still run.
                        if (long.TryParse(ci["src3"].ToString(), out src3))
                        {
                            // For example, "src3 = 44"; only the first cached match is used.
                            string filter = "src3 = " + src3;
                            DataRow[] finds = ideaTable.Select(filter);

                            if (finds != null && finds.Length > 0)
                            {
                                // The cached ids replace the row's, so the records and the table
                                // removal use them.
                                ci["src1"] = finds[0]["src1"];
                                ci["src2"] = finds[0]["src2"];
                                // deleteIdeaDList gets nothing in this method; remote ideas reach
                                // only the all-account D list and the A and M lists.
                                AddIdeaToDAMList(ci, addIdeaDList, deleteIdeaAList, deleteIdeaMList);
                                bs.SuccessDeleteIdeaCnt++;
                                deleteCreativeInTable(ci);
                            }
                            
                        }
                        if ((i + 1) % 4000 == 0)
                        {
                            TransactDeleteIdea(accid, deleteIdeaDList, addIdeaDList, deleteIdeaAList, deleteIdeaMList);
                        }
                        _progressChanged(i + 1);
                    }
                    TransactDeleteIdea(accid, deleteIdeaDList, addIdeaDList, deleteIdeaAList, deleteIdeaMList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes D, all-account D, A and M in that order, clearing each list after its own write.
        /// </summary>
        private void TransactDeleteIdea(int accid, List<IdeaInfo> deleteIdeaDList, List<IdeaInfo> addIdeaDList, List<IdeaInfo> deleteIdeaAList, List<IdeaInfo> deleteIdeaMList)
        {
            if (deleteIdeaDList.Count > 0)//deleteIdeaDList删除创意
            {
                dao.DeleteIdeaD(accid, deleteIdeaDList);
                deleteIdeaDList.Clear();
            }
            if (addIdeaDList.Count > 0)//addIdeaDList创意
            {
                dao.AddIdeaD(accid, addIdeaDList);
                addIdeaDList.Clear();
            }
            if (deleteIdeaAList.Count > 0)//deleteIdeaAList删除创意
            {
                dao.DeleteIdeaA(accid, deleteIdeaAList);
                deleteIdeaAList.Clear();
            }
            if (deleteIdeaMList.Count > 0)//deleteIdeaMList删除创意
            {
                dao.DeleteIdeaM(accid, deleteIdeaMList);
                deleteIdeaMList.Clear();
            }
        }
        #endregion

        #region Assert
        /// <summary>
        /// Creates any per-account table in tableList that is missing. Names are compared in upper
        /// case, so "AD1_OpInfo_Add" and "ad1_opinfo_add_42" count as the same. Only the base names
        /// are passed to CreateDataTable, which receives accid separately. Errors are logged and
        /// the batch continues.
        /// </summary>
        private void AssertTableExist(int accid, List<string> tableList)
        {
            try
            {
                // One query lists every table in the database. The names are upper-cased into
                // tableNameList for the comparison.
                CommonDaoUtil dtUtil = CommonDaoUtil.GetInstance();
                DataTable dt = dtUtil.GetAllTableNamesInAgdta();
                List<string> tableNameList = new List<string>();
                List<string> unExistTableNameList = new List<string>();
                foreach (DataRow dr in dt.Rows)
                {
                    tableNameList.Add(dr["name"].ToString().ToUpper());
                }
                foreach (string baseTable in tableList)
                {
                    // For example, accid 42 and "AD1_OpInfo_Add" give "AD1_OPINFO_ADD_42".
                    string tableName = string.Format("{0}_{1}", baseTable.ToUpper(), accid);
                    if (!tableNameList.Contains(tableName))
                    {
                        // The base name is kept, not the branched one.
                        unExistTableNameList.Add(baseTable);
                    }
                }
                if (unExistTableNameList.Count > 0)
                    dtUtil.CreateDataTable(accid, unExistTableNameList);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        #endregion

        #region Sublink
        /// <summary>
        /// Writes parent-first: plans, groups, then sublink D, M, A inserts and A updates.
        /// </summary>
        private void TransactSetSublink(int accid, List<PlanInfo> deletePlanDList, List<PlanInfo> addPlanAList, List<UnitInfo> deleteUnitDList, List<UnitInfo> addUnitAList, List<SublinkInfo> deleteSublinkDList, List<SublinkInfo> addSublinkMList, List<SublinkInfo> addSublinkAList, List<SublinkInfo> updateSublinkAList)
        {

            // Plan and group records go before the sublink records; each list is cleared after its
            // own write.
            if (deletePlanDList.Count > 0)//deletePlanDList删除计划
            {
                dao.DeletePlanD(accid, deletePlanDList);
                deletePlanDList.Clear();
            }

            if (addPlanAList.Count > 0)//addPlanAList新增计划
            {
                dao.AddPlanA(accid, addPlanAList);
                addPlanAList.Clear();
            }
            if (deleteUnitDList.Count > 0)//deleteUnitDList删除组
            {
                dao.DeleteUnitD(accid, deleteUnitDList);
                deleteUnitDList.Clear();
            }
            if (addUnitAList.Count > 0)//addUnitAList新增组
            {
                dao.AddUnitA(accid, addUnitAList);
                addUnitAList.Clear();
            }
            if (deleteSublinkDList.Count > 0)
            {
                dao.DeleteSubLinkD(accid, deleteSublinkDList);
                deleteSublinkDList.Clear();
            }
            if (addSublinkMList.Count > 0)
            {
                dao.AddSubLinkM(accid, addSublinkMList);
                addSublinkMList.Clear();
            }
            if (addSublinkAList.Count > 0)
            {
                dao.AddSubLinkA(accid, addSublinkAList);
                addSublinkAList.Clear();
            }
            if (updateSublinkAList.Count > 0)
            {
                dao.UpdateSubLinkA(accid, updateSublinkAList);
                updateSublinkAList.Clear();
            }
        }

        /// <summary>
        /// Deletes a batch of sublinks by plan and group name plus (subdes1, device). Flushes every
        /// 10000 rows.
        /// </summary>
        public void DeleteSublinkList(int accid, List<DataRow> list)
        {
            try
            {
                List<String> allAccountDaoBranchedTableNameSQLList = new List<string>();
                if (list != null)
                {
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    int length = list.Count;
                    DataRow subRow = null;
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<SublinkInfo> deleteSublinkDList = new List<SublinkInfo>();
                    List<SublinkInfo> addSublinkDList = new List<SublinkInfo>();
                    List<SublinkInfo> deleteSublinkMList = new List<SublinkInfo>();
                    List<SublinkInfo> deleteSublinkAList = new List<SublinkInfo>();
                    // Counted before any lookup; no table check runs in this method.
                    for (int i = 0; i < length; i++)
                    {
                        bs.DeleteSublinkCnt++;
                        subRow = list[i];
                        // The plan, group and sublink lookups all run with the change flag false,
                        // so none of them queues D records, though unknown names still draw
                        // negative ids.
                        bool isPlanExist = this.isPlanExist(subRow, deletePlanDList, false);
                        if (isPlanExist)
                        {
                            //检查组是否存在
                            bool isGroupExist = this.isGroupExist(subRow, deleteUnitDList, false);
                            if (isGroupExist)
                            {
                                // Its errors are rethrown and end the batch in the catch below.
                                bool isSubExist = IsSublinkExist(subRow, deleteSublinkDList, false);
                                if (isSubExist)
                                {
                                    AddDeleteSublinktoList(subRow, deleteSublinkDList, addSublinkDList, deleteSublinkMList, deleteSublinkAList);
                                    bs.SuccessDeleteSublinkCnt++;
                                    // Only local-only sublinks leave sublinkTable.
                                    DeleteSublinkInTable(subRow);
                                }
                            }
                        }
                        // Chunks flush after every 10000th row.
                        if ((i + 1) % 10000 == 0)
                            TransactDeleteSublink(accid, deleteSublinkDList, addSublinkDList,
                                deleteSublinkMList, deleteSublinkAList);
                        _progressChanged(i + 1);
                    }
                    TransactDeleteSublink(accid, deleteSublinkDList, addSublinkDList,
                        deleteSublinkMList, deleteSublinkAList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes sublinks addressed by sublinkId. Rows with an empty id are skipped before any
        /// flush or progress step.
        /// </summary>
        public void DeleteSublinkListById(int accid, List<DataRow> list)
        {
            try
            {               
                if (list != null)
                {
                    List<String> allAccountDaoBranchedTableNameSQLList = new List<string>();
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    int length = list.Count;
                    DataRow subRow = null;
                   
                    List<SublinkInfo> deleteSublinkDList = new List<SublinkInfo>();
                    List<SublinkInfo> addSublinkDList = new List<SublinkInfo>();
                    List<SublinkInfo> deleteSublinkMList = new List<SublinkInfo>();
                    List<SublinkInfo> deleteSublinkAList = new List<SublinkInfo>();
                    for (int i = 0; i < length; i++)
                    {
                        // Counted even for rows that the empty-id check below skips.
                        bs.DeleteSublinkCnt++;
                        subRow = list[i];
                        //delkeyword还是带入计划、组的srcID，故无须再检验计划与否


                        if (string.IsNullOrEmpty(subRow["sublinkId"].ToString()))
                            continue;
                        long sublinkId = 0;
                        // Non-numeric ids skip the lookup, but the row still reaches the flush
                        // check and progress.
                        if (long.TryParse(subRow["sublinkId"].ToString(), out sublinkId))
                        {
                            // For example, "sublinkId = 88".
                            string filter = "sublinkId = " + sublinkId ;
                            DataRow[] finds = sublinkTable.Select(filter);
                            if (finds != null && finds.Length > 0)
                            {
                                // The cached ids replace the row's, so the records and
                                // DeleteSublinkInTable use them.
                                subRow["src1"] = finds[0]["src1"];
                                subRow["src2"] = finds[0]["src2"];
                                AddDeleteSublinktoList(subRow, deleteSublinkDList, addSublinkDList, deleteSublinkMList, deleteSublinkAList);
                                bs.SuccessDeleteSublinkCnt++;
                                DeleteSublinkInTable(subRow);
                            }

                        }
                        if ((i + 1) % 10000 == 0)
                            TransactDeleteSublink(accid, deleteSublinkDList, addSublinkDList,
                                deleteSublinkMList, deleteSublinkAList);
                        _progressChanged(i + 1);
                    }
                    TransactDeleteSublink(accid, deleteSublinkDList, addSublinkDList,
                        deleteSublinkMList, deleteSublinkAList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Removes the sublink from sublinkTable only when it is local-only (id &lt;= 0).
        /// </summary>
        private void DeleteSublinkInTable(DataRow ki)
        {
            try
            {
                DataTable tb = sublinkTable;
                // Example filter: "src1=12 and src2=15 and sublinkid=-8".
                DataRow[] deleteSublinkArr = tb.Select(string.Format("{0}={1} and {2}={3} and {4}={5}"
                    , "src1", ki["src1"].ToString(), "src2", ki["src2"].ToString(), "sublinkid", ki["sublinkId"].ToString()));
                if (deleteSublinkArr != null && deleteSublinkArr.Length > 0)
                {
                    long sublinkid = 0;
                    long.TryParse(ki["sublinkId"].ToString(), out sublinkid);
                    if (sublinkid > 0)
                    {
                    }
                    else
                    {
                        tb.Rows.Remove(deleteSublinkArr[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        private void TransactDeleteSublink(int accid, List<SublinkInfo> deleteSublinkDList, List<SublinkInfo> addSublinkDList, List<SublinkInfo> deleteSublinkMList, List<SublinkInfo> deleteSublinkAList)
        {
            // D, all-account D, M, then A; each list is cleared after its own write.
            if (deleteSublinkDList.Count > 0)
            {
                dao.DeleteSubLinkD(accid, deleteSublinkDList);
                deleteSublinkDList.Clear();
            }
            if (addSublinkDList.Count > 0)
            {
                dao.AddSubLinkD(accid, addSublinkDList);
                addSublinkDList.Clear();

            }
            if (deleteSublinkMList.Count > 0)
            {
                dao.DeleteSubLinkM(accid, deleteSublinkMList);
                deleteSublinkMList.Clear();
            }
            if (deleteSublinkAList.Count > 0)
            {
                dao.DeleteSubLinkA(accid, deleteSublinkAList);
                deleteSublinkAList.Clear();
            }
        }
        /// <summary>
        /// Queues the delete of one sublink: D records only when the id is positive, M and "A"
        /// delete records always.
        /// </summary>
        internal void AddDeleteSublinktoList(DataRow subRow, List<SublinkInfo> deleteSublinkDList,
            List<SublinkInfo> addSublinkDList, List<SublinkInfo> deleteSublinkMList, List<SublinkInfo> deleteSublinkAList)
        {
            long src1 = 0;
            long.TryParse(subRow["src1"].ToString(), out src1);
            long src2 = 0;
            long.TryParse(subRow["src2"].ToString(), out src2);
            long sublinkid = 0;
            long.TryParse(subRow["sublinkId"].ToString(), out sublinkid);

            // One SublinkInfo instance is shared by every list it is added to.
            SublinkInfo slink = new SublinkInfo();
            slink.Src1 = src1;
            slink.Src2 = src2;
            slink.SublinkId = sublinkid;

            // For example, id 88 goes to both D lists, M and A, while id -8 goes only to M and A.
            if (sublinkid > 0)
            {
                deleteSublinkDList.Add(slink);
                addSublinkDList.Add(slink);
            }
            deleteSublinkMList.Add(slink);
            deleteSublinkAList.Add(slink);
        }
        #endregion

        #region Phone
        /// <summary>
        /// Applies a batch of phone edits. A phone is matched per group by (src1, src2), so a group
        /// holds at most one phone in this lookup. Flushes every 10000 rows.
        /// </summary>
        public void SetPhoneList(int accid, List<DataRow> list)
        {
            try
            {

                if (list != null)
                {
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<PlanInfo> addPlanAList = new List<PlanInfo>();
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<UnitInfo> addUnitAList = new List<UnitInfo>();
                    List<PhoneInfo> deletePhoneDList = new List<PhoneInfo>();
                    List<PhoneInfo> addPhoneMList = new List<PhoneInfo>();
                    List<PhoneInfo> addPhoneAList = new List<PhoneInfo>();
                    List<PhoneInfo> updatePhoneAList = new List<PhoneInfo>();

                    BatchStatistics bs = BatchStatistics.GetInstance();
                    DataRow pRow = null;
                    int length = list.Count;
                    for (int i = 0; i < length; i++)
                    {
                        pRow = list[i];

                        // Invalid rows draw no ids and only raise NewPhoneCnt.
                        bool isValid = CheckPhoneValid(pRow);
                        if (isValid)
                        {
                            bool isPlanExist = this.isPlanExist(pRow, deletePlanDList, true);//检查计划是否存在
                            if (!isPlanExist)
                            {
                                DataRow pr = getDefaultPlan(pRow["src1"].ToString(), pRow["des1"].ToString());
                                ////计划下存在组、关键词，但无计划，因无计划创建默认计划
                                SetPlanAList(pr, addPlanAList);
                                ////推广下按计划筛选到的项目需与后台同步更新，所以需要新增计划
                                addPlanInTable(pr);
                                bs.NewPlanCnt++;
                                bs.SuccessNewPlanCnt++;
                            }

                            bool isGroupExist = this.isGroupExist(pRow, deleteUnitDList, true);//检查组是否存在
                            if (!isGroupExist)
                            {
                                // For a new group, the row's src2 is the negative id just drawn;
                                // des1 is copied next for the cache key.
                                DataRow ui = GetDefaultUnit(pRow["src1"].ToString(), pRow["src2"].ToString(), pRow["des2"].ToString());
                                ui["des1"] = pRow["des1"].ToString();
                                AddUnitAToList(ui, addUnitAList);
                                bs.NewGroupCnt++;
                                bs.SuccessNewGroupCnt++;
                                AddUnitInTable(ui);
                            }

                            // The two-value key must match phoneTable's primary key at this point.
                            // A different key makes Find throw, and the error is rethrown to the
                            // catch below.
                            bool isPhoneExist = IsPhoneExist(pRow, deletePhoneDList,true);
                            if (isPhoneExist)
                            {
                                // Only phonenum or pause changes are queued for an existing phone.
                                if (IsPhoneModified(pRow))
                                    AddPhoneMAList(pRow, addPhoneMList, updatePhoneAList);
                            }
                            else
                            {
                                SetDefaultPhoneValue(pRow);
                                AddPhoneAtoList(pRow, addPhoneAList);
                            }

                            long phoneId = 0;
                            // IsPhoneExist has written either the cached id or a fresh negative
                            // one.
                            long.TryParse(pRow["phoneId"].ToString(), out phoneId);
                            if (phoneId > 0 || isPhoneExist)
                            {
                                //成功更新话机
                                bs.UpdatePhoneCnt++;
                                bs.SuccessUpdatePhoneCnt++;
                            }
                            else
                            {
                                //新建话机
                                bs.NewPhoneCnt++;
                                //成功创建话机
                                bs.SuccessNewPhoneCnt++;
                                // The input row becomes the cached phone, so a second row for the
                                // same group in this batch finds it.
                                phoneTable.Rows.Add(pRow);
                            }
                        }
                        else
                        {
                            //统计失败的话机操作
                            bs.NewPhoneCnt++;
                        }
                        // Chunks flush after every 10000th row.
                        if ((i + 1) % 10000 == 0)
                        {
                            TransactSetPhone(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deletePhoneDList, addPhoneMList, addPhoneAList, updatePhoneAList);
                        }
                        _progressChanged(i + 1);
                    }
                    TransactSetPhone(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deletePhoneDList, addPhoneMList, addPhoneAList, updatePhoneAList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// A phone counts as changed when phonenum or pause is set.
        /// </summary>
        private bool IsPhoneModified(DataRow phoneRow)
        {
            bool isModified = false;
            // Either field alone marks the phone as changed.
            if (!phoneRow.IsNull("phonenum"))
                isModified = true;
            if (!phoneRow.IsNull("pause"))
                isModified = true;

            return isModified;
        }

        /// <summary>
        /// Writes parent-first: plans, groups, then phone D, M, A inserts and A updates.
        /// </summary>
        private void TransactSetPhone(int accid, List<PlanInfo> deletePlanDList, List<PlanInfo> addPlanAList, List<UnitInfo> deleteUnitDList, List<UnitInfo> addUnitAList, List<PhoneInfo> deletePhoneDList, List<PhoneInfo> addPhoneMList, List<PhoneInfo> addPhoneAList, List<PhoneInfo> updatePhoneAList)
        {

            // Plan and group records go before the phone records; each list is cleared after its
            // own write.
            if (deletePlanDList.Count > 0)//deletePlanDList删除计划
            {
                dao.DeletePlanD(accid, deletePlanDList);
                deletePlanDList.Clear();
            }
            if (addPlanAList.Count > 0)//addPlanAList新增计划
            {
                dao.AddPlanA(accid, addPlanAList);
                addPlanAList.Clear();
            }
            if (deleteUnitDList.Count > 0)//deleteUnitDList删除组
            {
                dao.DeleteUnitD(accid, deleteUnitDList);
                deleteUnitDList.Clear();
            }
            if (addUnitAList.Count > 0)//addUnitAList新增组
            {
                dao.AddUnitA(accid, addUnitAList);
                addUnitAList.Clear();
            }
            if (deletePhoneDList.Count > 0)
            {
                dao.DeletePhoneD(accid, deletePhoneDList);
                deletePhoneDList.Clear();
            }
            if (addPhoneMList.Count > 0)
            {
                dao.AddPhoneM(accid, addPhoneMList);
                addPhoneMList.Clear();
            }
            if (addPhoneAList.Count > 0)
            {
                dao.AddPhoneInfoA(accid, addPhoneAList);
                addPhoneAList.Clear();
            }
            if (updatePhoneAList.Count > 0)
            {
                dao.UpdatePhoneA(accid, updatePhoneAList);
                updatePhoneAList.Clear();
            }
        }

        /// <summary>
        /// Builds the A insert for a new phone from the ids the lookups wrote; phoneId is the
        /// negative id IsPhoneExist drew.
        /// </summary>
        private void AddPhoneAtoList(DataRow phoneRow, List<PhoneInfo> addPhoneAList)
        {
            long src1 = 0;
            long.TryParse(phoneRow["src1"].ToString(), out src1);
            long src2 = 0;
            long.TryParse(phoneRow["src2"].ToString(), out src2);
            long phoneId = 0;
            long.TryParse(phoneRow["phoneId"].ToString(), out phoneId);
            // CheckPhoneValid has rejected a null phonenum, so the number is sent as stored in the
            // row.
            String phonenum = phoneRow["phonenum"].ToString();

            PhoneInfo ph = new PhoneInfo();
            ph.Src1 = src1;
            ph.Src2 = src2;
            ph.PhoneId = phoneId;
            ph.PhoneNumber = phonenum;
            int pause = 0;
            //不推广入库时属性的Sql状态为空，故赋初值0
            if (!phoneRow.IsNull("pause")) int.TryParse(phoneRow["pause"].ToString(), out pause);
            ph.Pause = pause;
            addPhoneAList.Add(ph);
        }

        private void SetDefaultPhoneValue(DataRow phoneRow)
        {
            // Only pause has a default.
            if (phoneRow.IsNull("pause")) phoneRow["pause"] = 0;
        }

        /// <summary>
        /// Queues phone changes: one "M" record per field for a remote phone, one combined "A"
        /// update for a local-only one.
        /// </summary>
        private void AddPhoneMAList(DataRow phoneRow, List<PhoneInfo> addPhoneMList, List<PhoneInfo> updatePhoneAList)
        {
            try
            {
                long src1 = 0;
                long.TryParse(phoneRow["src1"].ToString(), out src1);
                long src2 = 0;
                long.TryParse(phoneRow["src2"].ToString(), out src2);
                long phoneid = 0;
                long.TryParse(phoneRow["phoneId"].ToString(), out phoneid);
                PhoneInfo ephAInfo;

                // Example: a remote phone with phonenum and pause set queues two M records, while
                // a local one queues one A update with both.
                if (phoneid > 0)
                {
                    if (!phoneRow.IsNull("phonenum"))
                    {

                        ephAInfo = new PhoneInfo();
                        ephAInfo.Src1 = src1;
                        ephAInfo.Src2 = src2;
                        ephAInfo.PhoneId = phoneid;
                        ephAInfo.PhoneNumber = phoneRow["phonenum"].ToString();
                        addPhoneMList.Add(ephAInfo);
                    }
                    if (!phoneRow.IsNull("pause"))
                    {
                        ephAInfo = new PhoneInfo();
                        ephAInfo.Src1 = src1;
                        ephAInfo.Src2 = src2;
                        ephAInfo.PhoneId = phoneid;
                        int pause = 0;
                        int.TryParse(phoneRow["pause"].ToString(), out pause);
                        ephAInfo.Pause = pause;
                        addPhoneMList.Add(ephAInfo);
                    }
                }
                else
                {
                    ephAInfo = new PhoneInfo();
                    ephAInfo.Src1 = src1;
                    ephAInfo.Src2 = src2;
                    ephAInfo.PhoneId = phoneid;
                    bool isModifiedFlag = false;
                    // pause is included in the local branch whatever SE is.
                    if (!phoneRow.IsNull("pause"))
                    {
                        int pause = 0;
                        int.TryParse(phoneRow["pause"].ToString(), out pause);
                        ephAInfo.Pause = pause;
                        isModifiedFlag=true;
                    }
                    if (!phoneRow.IsNull("phonenum"))
                    {
                        ephAInfo.PhoneNumber = phoneRow["phonenum"].ToString();
                        isModifiedFlag=true;
                    }
                    if(isModifiedFlag)
                    updatePhoneAList.Add(ephAInfo);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Lookup used when deleting: matches by (src1, src2, phonenum). It relies on
        /// DeletePhoneList first setting phoneTable's primary key to those three columns.
        /// </summary>
        private bool IsPhoneExist_delete(DataRow phoneRow, List<PhoneInfo> deletePhoneDList, bool p)
        {
            bool isExist = false;
            try
            {
                # region 转数据缓存
                DataTable tb = phoneTable;
                // Needs the three-column key that DeletePhoneList sets, and is called only while
                // that key is in place.
                DataRow founded = tb.Rows.Find(new object[] { phoneRow["src1"],phoneRow["src2"],phoneRow["phonenum"] });
                # endregion     
                if (founded!=null)
                {
                    //操作项存在
                    isExist = true;
                    long src1 = 0;
                    long.TryParse(founded["src1"].ToString(), out src1);
                    long src2 = 0;
                    long.TryParse(founded["src2"].ToString(), out src2);
                    long phoneid = 0;
                    long.TryParse(founded["phoneId"].ToString(), out phoneid);
                    // Copies the cached id onto the row for AddDeletePhonetoList and
                    // DeletePhoneInTable.
                    phoneRow["phoneId"] = phoneid;
                    if (p && phoneid > 0)
                    {
                        PhoneInfo ephDInfo = new PhoneInfo();
                        ephDInfo.Src1 = src1;
                        ephDInfo.Src2 = src2;
                        ephDInfo.PhoneId = phoneid;
                        deletePhoneDList.Add(ephDInfo);
                    }
                }
                else
                {
                    //操作项不存在
                    BaseGlobalData gd1 = BaseGlobalData.GetInstance();
                    gd1.CurLowestID = gd1.CurLowestID - 1;
                    // Not found: the row takes the next negative id, stored as a number.
                    phoneRow["phoneId"] = (gd1.CurLowestID);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("pid=" + phoneRow["src1"].ToString() + "\tuid=" + phoneRow["src2"].ToString() + "\tphone=" + phoneRow["phonenum"].ToString());
                CLLog.Error(ex.Message, ex);
                // Rethrown, ending DeletePhoneList's loop; its finally block still restores the
                // primary key.
                throw ex;
            }
            return isExist;
        }
        /// <summary>
        /// Lookup used when setting: matches by (src1, src2). Rows.Find must be given one value per
        /// primary-key column, so phoneTable's key must be those two columns when this runs.
        /// </summary>
        private bool IsPhoneExist(DataRow phoneRow, List<PhoneInfo> deletePhoneDList, bool p)
        {
            bool isExist = false;
            try
            {
                # region 转数据缓存
                DataTable tb = phoneTable;
                DataRow founded = tb.Rows.Find(new object[] { phoneRow["src1"], phoneRow["src2"] });
                # endregion     
                if (founded!=null)
                {
                    //操作项存在
                    isExist = true;
                    long src1 = 0;
                    long.TryParse(founded["src1"].ToString(), out src1);
                    long src2 = 0;
                    long.TryParse(founded["src2"].ToString(), out src2);
                    long phoneid = 0;
                    long.TryParse(founded["phoneId"].ToString(), out phoneid);
                    phoneRow["phoneId"] = phoneid;
                    // With p true, a remote phone queues a D record built from the cached ids.
                    if (p && phoneid > 0)
                    {
                        PhoneInfo ephDInfo = new PhoneInfo();
                        ephDInfo.Src1 = src1;
                        ephDInfo.Src2 = src2;
                        ephDInfo.PhoneId = phoneid;
                        deletePhoneDList.Add(ephDInfo);
                    }
                }
                else
                {
                    //操作项不存在
                    BaseGlobalData gd1 = BaseGlobalData.GetInstance();
                    gd1.CurLowestID = gd1.CurLowestID - 1;
                    // Not found: the next negative id is stored on the row as a number.
                    phoneRow["phoneId"] = (gd1.CurLowestID);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("pid=" + phoneRow["src1"].ToString() + "\tuid=" + phoneRow["src2"].ToString() + "\tphone=" + phoneRow["phonenum"].ToString());
                CLLog.Error(ex.Message, ex);
                throw ex;
            }
            return isExist;
        }
        /// <summary>
        /// A phone row needs plan, group and phonenum.
        /// </summary>
        private bool CheckPhoneValid(DataRow phoneRow)
        {
            bool isValid = true;
            if (phoneRow != null)
            {
                // IsNull only, so an empty phonenum passes.
                if (phoneRow.IsNull("des1") || phoneRow.IsNull("des2") || phoneRow.IsNull("phonenum"))
                    isValid = false;
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Deletes a batch of phones by plan, group and number. It first replaces phoneTable's
        /// primary key with (src1, src2, phonenum) and restores the previous key before returning.
        /// </summary>
        public void DeletePhoneList(int accid, List<DataRow> list)
        {
            try
            {
                if (list != null)
                {
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    int length = list.Count;
                    DataRow pRow = null;
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<PhoneInfo> deletePhoneDList = new List<PhoneInfo>();
                    List<PhoneInfo> addPhoneDList = new List<PhoneInfo>();
                    List<PhoneInfo> deletePhoneMList = new List<PhoneInfo>();
                    List<PhoneInfo> deletePhoneAList = new List<PhoneInfo>();
                    DataTable phoneT = phoneTable;
                    DataColumn[] cols = new DataColumn[3];
                    cols[0] = phoneTable.Columns["src1"];
                    cols[1] = phoneTable.Columns["src2"];
                    cols[2] = phoneTable.Columns["phonenum"];
                    // The previous key is kept so the finally block can restore it; IsPhoneExist
                    // in later set batches depends on the (src1, src2) key.
                    DataColumn[] oldKey = phoneT.PrimaryKey;
                    // Setting the key enforces uniqueness of the three columns on the existing
                    // rows and throws if they repeat. That happens before the inner try, so the
                    // outer catch logs it and no rows are processed.
                    phoneT.PrimaryKey = cols;
                    try
                    {
                    for (int i = 0; i < length; i++)
                    {
                        // Counted before any lookup.
                        bs.DeletePhoneCnt++;
                        pRow = list[i];
                        // The plan and group lookups queue nothing, though unknown names still
                        // draw negative ids.
                        bool isPlanExist = this.isPlanExist(pRow, deletePlanDList, false);
                        if (isPlanExist)
                        {
                            //检查组是否存在
                            bool isGroupExist = this.isGroupExist(pRow, deleteUnitDList, false);
                            if (isGroupExist)
                            {
                                // Matches by number within the group, using the temporary key.
                                bool isPhoneExist = this.IsPhoneExist_delete(pRow, deletePhoneDList, false);
                                if (isPhoneExist)
                                {
                                    AddDeletePhonetoList(pRow, deletePhoneDList, 
                                        addPhoneDList, deletePhoneMList, deletePhoneAList);
                                    //成功删除话机
                                    bs.SuccessDeletePhoneCnt++;
                                    // Only local-only phones leave phoneTable.
                                    DeletePhoneInTable(pRow);
                                }
                            }
                        }
                        // Chunks flush after every 10000th row.
                        if ((i + 1) % 10000 == 0)
                            TransactDeletePhone(accid, deletePhoneDList, addPhoneDList,
                                deletePhoneMList, deletePhoneAList);
                        _progressChanged(i + 1);
                    }
                    TransactDeletePhone(accid, deletePhoneDList, addPhoneDList,
                        deletePhoneMList, deletePhoneAList);
                    }
                    finally
                    {
                        // Runs on success and on any exception from the loop, including the
                        // rethrow from IsPhoneExist_delete.
                        phoneT.PrimaryKey = oldKey;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private void TransactDeletePhone(int accid, List<PhoneInfo> deletePhoneDList,
            List<PhoneInfo> addPhoneDList, List<PhoneInfo> deletePhoneMList,
            List<PhoneInfo> deletePhoneAList)
        {
            // D, all-account D, M, then A; each list is cleared after its own write.
            if (deletePhoneDList.Count > 0)
            {
                dao.DeletePhoneD(accid, deletePhoneDList);
                deletePhoneDList.Clear();
            }
            if (addPhoneDList.Count > 0)
            {
                dao.AddPhoneD(accid, addPhoneDList);
                addPhoneDList.Clear();
            }           
            if (deletePhoneMList.Count > 0)
            {
                dao.DeletePhoneM(accid, deletePhoneMList);
                deletePhoneMList.Clear();
            }
            if (deletePhoneAList.Count > 0)
            {
                dao.DeletePhoneA(accid, deletePhoneAList);
                deletePhoneAList.Clear();
            }
        }
        /// <summary>
        /// Removes the phone from phoneTable only when it is local-only (id &lt;= 0).
        /// </summary>
        private void DeletePhoneInTable(DataRow ki)
        {
            try
            {
                DataTable tb = phoneTable;
                // Example filter: "src1=12 and src2=15 and phoneid=-10".
                DataRow[] deletePhoneArr = tb.Select(string.Format("{0}={1} and {2}={3} and {4}={5}"
                    , "src1", ki["src1"].ToString(), "src2", ki["src2"].ToString(), "phoneid", ki["phoneId"].ToString()));
                if (deletePhoneArr != null && deletePhoneArr.Length > 0)
                {
                    long phoneid = 0;
                    long.TryParse(ki["phoneId"].ToString(), out phoneid);
                    if (phoneid > 0)
                    {
                    }
                    else
                    {
                        tb.Rows.Remove(deletePhoneArr[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Queues the delete of one phone: D records only when the id is positive, M and "A" delete
        /// records always.
        /// </summary>
        private void AddDeletePhonetoList(DataRow phoneRow, List<PhoneInfo> deletePhoneDList, List<PhoneInfo> addPhoneDList, List<PhoneInfo> deletePhoneMList, List<PhoneInfo> deletePhoneAList)
        {
            long src1 = 0;
            long.TryParse(phoneRow["src1"].ToString(), out src1);
            long src2 = 0;
            long.TryParse(phoneRow["src2"].ToString(), out src2);
            long phoneid = 0;
            long.TryParse(phoneRow["phoneId"].ToString(), out phoneid);

            // One PhoneInfo instance is shared by every list it is added to.
            PhoneInfo ph = new PhoneInfo();
            ph.Src1 = src1;
            ph.Src2 = src2;
            ph.PhoneId = phoneid;

            // For example, id 70 goes to both D lists, M and A, while id -10 goes only to M and A.
            if (phoneid > 0)
            {
                deletePhoneDList.Add(ph);
                addPhoneDList.Add(ph);
            }
            deletePhoneMList.Add(ph);
            deletePhoneAList.Add(ph);
        }
        #endregion

        #region Image
        /// <summary>
        /// Applies a batch of image edits, matched per group and device by (src1, src2, device).
        /// Flushes every 10000 rows.
        /// </summary>
        public void SetImageList(int accid, List<DataRow> list)
        {
            try
            {

                if (list != null)
                {
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<PlanInfo> addPlanAList = new List<PlanInfo>();
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<UnitInfo> addUnitAList = new List<UnitInfo>();
                    List<ImageInfo> deleteImgDList = new List<ImageInfo>();
                    List<ImageInfo> addImgMList = new List<ImageInfo>();
                    List<ImageInfo> addImgAList = new List<ImageInfo>();
                    List<ImageInfo> updateImgAList = new List<ImageInfo>();

                    BatchStatistics bs = BatchStatistics.GetInstance();
                    DataRow imgRow = null;
                    int length = list.Count;
                    for (int i = 0; i < length; i++)
                    {
                        imgRow = list[i];

                        // Invalid rows draw no ids and only raise NewImageCnt.
                        bool isValid = CheckImgValid(imgRow);
                        if (isValid)
                        {
                            bool isPlanExist = this.isPlanExist(imgRow, deletePlanDList, true);//检查计划是否存在
                            if (!isPlanExist)
                            {
                                DataRow pr = getDefaultPlan(imgRow["src1"].ToString(), imgRow["des1"].ToString());
                                ////计划下存在组、关键词，但无计划，因无计划创建默认计划
                                SetPlanAList(pr, addPlanAList);
                                ////推广下按计划筛选到的项目需与后台同步更新，所以需要新增计划
                                addPlanInTable(pr);
                                bs.NewPlanCnt++;
                                bs.SuccessNewPlanCnt++;
                            }

                            bool isGroupExist = this.isGroupExist(imgRow, deleteUnitDList, true);//检查组是否存在
                            if (!isGroupExist)
                            {
                                // A new group uses the row's fresh negative src2; des1 is copied
                                // next for the cache key.
                                DataRow ui = GetDefaultUnit(imgRow["src1"].ToString(), imgRow["src2"].ToString(), imgRow["des2"].ToString());
                                ui["des1"] = imgRow["des1"].ToString();
                                AddUnitAToList(ui, addUnitAList);
                                bs.NewGroupCnt++;
                                bs.SuccessNewGroupCnt++;
                                AddUnitInTable(ui);
                            }

                            // Matches per (src1, src2, device). Errors are rethrown and end the
                            // batch.
                            bool isImgExist = IsImgExist(imgRow, deleteImgDList,true);
                            if (isImgExist)
                            {
                                // CheckImgValid has already required imgurl and link, so this test
                                // is true for every row that reaches it.
                                if(IsImgModified(imgRow))
                                    AddImageMAList(imgRow, addImgMList, updateImgAList);
                            }
                            else
                            {
                                // Defaults come first, so AddImgAtoList reads pause 0 instead of
                                // DBNull.
                                SetDefaultImgValue(imgRow);
                                AddImgAtoList(imgRow, addImgAList);
                            }

                            long imageId = 0;
                            // IsImgExist has written either the cached id or a fresh negative one.
                            long.TryParse(imgRow["imageid"].ToString(), out imageId);
                            if (imageId > 0 || isImgExist)
                            {
                                bs.UpdateImageCnt++;
                                bs.SuccessUpdateImageCnt++;
                            }
                            else
                            {
                                bs.NewImageCnt++;
                                bs.SuccessNewImageCnt++;
                                // The input row becomes the cached image, so later rows for the
                                // same group and device find it.
                                imgTable.Rows.Add(imgRow);
                            }
                        }
                        else
                        {
                            bs.NewImageCnt++;
                        }
                        // Chunks flush after every 10000th row.
                        if ((i + 1) % 10000 == 0)
                        {
                            TransactSetImg(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteImgDList, addImgMList, addImgAList, updateImgAList);
                        }
                        _progressChanged(i + 1);

                    }
                    TransactSetImg(accid, deletePlanDList, addPlanAList, deleteUnitDList, addUnitAList, deleteImgDList, addImgMList, addImgAList, updateImgAList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes parent-first: plans, groups, then image D, M, A inserts and A updates.
        /// </summary>
        private void TransactSetImg(int accid, List<PlanInfo> deletePlanDList, List<PlanInfo> addPlanAList,
            List<UnitInfo> deleteUnitDList, List<UnitInfo> addUnitAList,
            List<ImageInfo> deleteImgDList, List<ImageInfo> addImgMList, List<ImageInfo> addImgAList, List<ImageInfo> updateImgAList)
        {

            // Plan and group records go before the image records; each list is cleared after its
            // own write.
            if (deletePlanDList.Count > 0)//deletePlanDList删除计划
            {
                dao.DeletePlanD(accid, deletePlanDList);
                deletePlanDList.Clear();
            }
            if (addPlanAList.Count > 0)//addPlanAList新增计划
            {
                dao.AddPlanA(accid, addPlanAList);
                addPlanAList.Clear();
            }
            if (deleteUnitDList.Count > 0)//deleteUnitDList删除组
            {
                dao.DeleteUnitD(accid, deleteUnitDList);
                deleteUnitDList.Clear();
            }
            if (addUnitAList.Count > 0)//addUnitAList新增组
            {
                dao.AddUnitA(accid, addUnitAList);
                addUnitAList.Clear();
            }

            if (deleteImgDList.Count > 0)
            {
                dao.DeleteImageD(accid, deleteImgDList);
                deleteImgDList.Clear();
            }
            if (addImgMList.Count > 0)
            {
                dao.AddImageM(accid, addImgMList);
                addImgMList.Clear();
            }
            if (addImgAList.Count > 0)
            {
                dao.AddImageA(accid, addImgAList);
                addImgAList.Clear();
            }
            if (updateImgAList.Count > 0)
            {
                dao.UpdateImageA(accid, updateImgAList);
                updateImgAList.Clear();
            }
        }

        /// <summary>
        /// Builds the "A" insert record for a new image; CheckImgValid has already ensured device
        /// is not null.
        /// </summary>
        private void AddImgAtoList(DataRow imgRow, List<ImageInfo> addImgAList)
        {
            long src1 = 0;
            long.TryParse(imgRow["src1"].ToString(), out src1);
            long src2 = 0;
            long.TryParse(imgRow["src2"].ToString(), out src2);
            long imgid = 0;
            // imageid is the negative id IsImgExist drew for this new image.
            long.TryParse(imgRow["imageid"].ToString(), out imgid);
            String imagUrl = imgRow["imgurl"].ToString();
            String link = imgRow["link"].ToString();

            ImageInfo ig = new ImageInfo();
            ig.Src1 = src1;
            ig.Src2 = src2;
            ig.ImageId = imgid;
            ig.ImgUrl = imagUrl;
            ig.Link = link;
            // Convert.ToInt32 throws on non-numeric device text, and since there is no catch here
            // the batch ends.
            ig.Device = Convert.ToInt32(imgRow["device"]);
            int pause = 0;
            //不推广入库时属性的Sql状态为空，故赋初值0
            if (!imgRow.IsNull("pause")) int.TryParse(imgRow["pause"].ToString(), out pause);
            ig.Pause = pause;
            addImgAList.Add(ig);
        }

        private void SetDefaultImgValue(DataRow imgRow)
        {
            // Only pause has a default.
            if (imgRow.IsNull("pause")) imgRow["pause"] = 0;
        }

        /// <summary>
        /// Queues image changes. A remote image gets one "M" record per field; a local-only one
        /// gets one combined "A" update. device is always non-null for validated rows, so it is
        /// always included.
        /// </summary>
        private void AddImageMAList(DataRow imgRow, List<ImageInfo> addImgMList, List<ImageInfo> updateImgAList)
        {
            try
            {
                long src1 = 0;
                long.TryParse(imgRow["src1"].ToString(), out src1);
                long src2 = 0;
                long.TryParse(imgRow["src2"].ToString(), out src2);
                long imageid = 0;
                long.TryParse(imgRow["imageid"].ToString(), out imageid);
                ImageInfo imginfo;
                // Example: a remote image with imgurl, link and device set queues three M records,
                // one per field, device included.
                if (imageid > 0)
                {
                    if (!imgRow.IsNull("imgurl"))
                    {
                        imginfo = new ImageInfo();
                        imginfo.Src1 = src1;
                        imginfo.Src2 = src2;
                        imginfo.ImageId = imageid;
                        imginfo.ImgUrl = imgRow["imgurl"].ToString();
                        addImgMList.Add(imginfo);
                    }
                    if (!imgRow.IsNull("link"))
                    {
                        imginfo = new ImageInfo();
                        imginfo.Src1 = src1;
                        imginfo.Src2 = src2;
                        imginfo.ImageId = imageid;
                        imginfo.Link = imgRow["link"].ToString();
                        addImgMList.Add(imginfo);
                    }
                    if (!imgRow.IsNull("pause"))
                    {
                        imginfo = new ImageInfo();
                        imginfo.Src1 = src1;
                        imginfo.Src2 = src2;
                        imginfo.ImageId = imageid;
                        int pause = 0;
                        int.TryParse(imgRow["pause"].ToString(), out pause);
                        imginfo.Pause = pause;
                        addImgMList.Add(imginfo);
                    }
                    if (!imgRow.IsNull("device"))
                    {
                        imginfo = new ImageInfo();
                        imginfo.Src1 = src1;
                        imginfo.Src2 = src2;
                        imginfo.ImageId = imageid;
                        imginfo.Device = Convert.ToInt32(imgRow["device"]);
                        addImgMList.Add(imginfo);
                    }
                }
                else
                {
                    // Local image: one A update holding every set field, with pause included
                    // whatever SE is.
                    imginfo = new ImageInfo();
                    imginfo.Src1 = src1;
                    imginfo.Src2 = src2;
                    imginfo.ImageId = imageid;
                    bool isModifiedFlag = false;
                    if (!imgRow.IsNull("pause"))
                    {
                        int pause = 0;
                        int.TryParse(imgRow["pause"].ToString(), out pause);
                        imginfo.Pause = pause;
                        isModifiedFlag = true;
                    }
                    if (!imgRow.IsNull("imgurl"))
                    {
                        imginfo.ImgUrl = imgRow["imgurl"].ToString();
                        isModifiedFlag = true;
                    }
                    if (!imgRow.IsNull("link"))
                    {
                        imginfo.Link = imgRow["link"].ToString();
                        isModifiedFlag = true;
                    }
                    if (!imgRow.IsNull("device"))
                    {
                        // Convert.ToInt32 throws on non-numeric device text, and the catch then
                        // drops the whole A update for the row.
                        imginfo.Device = Convert.ToInt32(imgRow["device"]);
                        isModifiedFlag = true;
                    }
                    if (isModifiedFlag)
                        updateImgAList.Add(imginfo);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// device is not checked here. An existing image is passed to AddImageMAList only when
        /// imgurl, link or pause is set.
        /// </summary>
        private bool IsImgModified(DataRow imgRow)
        {
            bool isModified = false;
            // Either field alone marks the image as changed.
            if (!imgRow.IsNull("imgurl"))
                isModified = true;
            if (!imgRow.IsNull("link"))
                isModified = true;
            if (!imgRow.IsNull("pause"))
                isModified = true;

            return isModified;
        }

        /// <summary>
        /// Finds the image by (src1, src2, device). A match copies its id onto the row; no match
        /// assigns a negative id. Errors are logged and rethrown.
        /// </summary>
        private bool IsImgExist(DataRow imgRow, List<ImageInfo> deleteImgDList, bool p)
        {
            bool isExist = false;
            try
            {
                # region 转数据缓存
                DataTable tb = imgTable;
                // src1 and src2 were resolved by the plan and group lookups just before this call.
                DataRow founded = tb.Rows.Find(new object[] { imgRow["src1"], imgRow["src2"], imgRow["device"] });
                # endregion     
                if (founded != null)
                {
                    //操作项存在
                    isExist = true;
                    long src1 = 0;
                    long.TryParse(founded["src1"].ToString(), out src1);
                    long src2 = 0;
                    long.TryParse(founded["src2"].ToString(), out src2);
                    long imageid = 0;
                    long.TryParse(founded["imageid"].ToString(), out imageid);
                    // Copies the cached id onto the row as a number.
                    imgRow["imageid"] = imageid;
                    // With p true, a remote image queues a D record built from the cached ids.
                    if (p && imageid > 0)
                    {
                        ImageInfo imgDInfo = new ImageInfo();
                        imgDInfo.Src1 = src1;
                        imgDInfo.Src2 = src2;
                        imgDInfo.ImageId = imageid;
                        deleteImgDList.Add(imgDInfo);
                    }
                }
                else
                {
                    //操作项不存在
                    BaseGlobalData gd1 = BaseGlobalData.GetInstance();
                    gd1.CurLowestID = gd1.CurLowestID - 1;
                    // Not found: the row takes the next negative id.
                    imgRow["imageid"] = (gd1.CurLowestID);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("pid=" + imgRow["src1"].ToString() + "\tuid=" + imgRow["src2"].ToString());
                CLLog.Error(ex.Message, ex);
                // Rethrown, so the calling batch ends in its own catch.
                throw ex;
            }
            return isExist;
        }

        /// <summary>
        /// An image row needs plan, group, imgurl, link and device.
        /// </summary>
        private bool CheckImgValid(DataRow imgRow)
        {
            bool isValid = true;
            if (imgRow != null)
            {
                // IsNull only, so empty strings pass for the names, imgurl and link.
                if (imgRow.IsNull("des1") || imgRow.IsNull("des2") || imgRow.IsNull("imgurl") || imgRow.IsNull("link")|| imgRow.IsNull("device"))
                    isValid = false;
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Deletes a batch of images resolved through plan, group and device. Flushes every 10000
        /// rows.
        /// </summary>
        public void DeleteImageList(int accid, List<DataRow> list)
        {
            try
            {
                if (list != null)
                {
                    BatchStatistics bs = BatchStatistics.GetInstance();
                    int length = list.Count;
                    DataRow imgRow = null;
                    List<PlanInfo> deletePlanDList = new List<PlanInfo>();
                    List<UnitInfo> deleteUnitDList = new List<UnitInfo>();
                    List<ImageInfo> deleteImgDList = new List<ImageInfo>();
                    List<ImageInfo> addImgDList = new List<ImageInfo>();
                    List<ImageInfo> deleteImgMList = new List<ImageInfo>();
                    List<ImageInfo> deleteImgAList = new List<ImageInfo>();
                    for (int i = 0; i < length; i++)
                    {
                        // Counted before any lookup; no table check runs in this method.
                        bs.DeleteImageCnt++;
                        imgRow = list[i];
                        // The plan, group and image lookups run with the change flag false, so
                        // none of them queues D records itself.
                        bool isPlanExist = this.isPlanExist(imgRow, deletePlanDList, false);
                        if (isPlanExist)
                        {
                            //检查组是否存在
                            bool isGroupExist = this.isGroupExist(imgRow, deleteUnitDList, false);
                            if (isGroupExist)
                            {
                                bool isImgExist = this.IsImgExist(imgRow, deleteImgDList, false);
                                if (isImgExist)
                                {
                                    AddDeleteImgtoList(imgRow, deleteImgDList, addImgDList, deleteImgMList, deleteImgAList);
                                    bs.SuccessDeleteImageCnt++;
                                    // Only local-only images leave imgTable.
                                    DeleteImageInTable(imgRow);
                                }
                            }
                        }
                        // Chunks flush after every 10000th row.
                        if ((i + 1) % 10000 == 0)
                            TransactDeleteImage(accid, deleteImgDList, addImgDList,
                                deleteImgMList, deleteImgAList);
                        _progressChanged(i + 1);
                    }
                    TransactDeleteImage(accid, deleteImgDList, addImgDList,
                        deleteImgMList, deleteImgAList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private void TransactDeleteImage(int accid, List<ImageInfo> deleteImgDList, List<ImageInfo> addImgDList, List<ImageInfo> deleteImgMList, List<ImageInfo> deleteImgAList)
        {
            // D, all-account D, M, then A; each list is cleared after its own write.
            if (deleteImgDList.Count > 0)
            {
                dao.DeleteImageD(accid, deleteImgDList);
                deleteImgDList.Clear();
            }
            if (addImgDList.Count > 0)
            {
                dao.AddImageD(accid, addImgDList);
                addImgDList.Clear();
            }
            if (deleteImgMList.Count > 0)
            {
                dao.DeleteImageM(accid, deleteImgMList);
                deleteImgMList.Clear();
            }
            if (deleteImgAList.Count > 0)
            {
                dao.DeleteImageA(accid, deleteImgAList);
                deleteImgAList.Clear();
            }
        }
        /// <summary>
        /// Selects by src1 and src2 only, so with several images in a group the first matching row
        /// is removed when the given id is not positive.
        /// </summary>
        private void DeleteImageInTable(DataRow ki)
        {
            try
            {
                DataTable tb = imgTable;
                DataRow[] deleteImgArr = tb.Select(string.Format("{0}={1} and {2}={3}"
                    , "src1", ki["src1"].ToString(), "src2", ki["src2"].ToString()));
                if (deleteImgArr != null && deleteImgArr.Length > 0)
                {
                    long imageid = 0;
                    long.TryParse(ki["imageid"].ToString(), out imageid);
                    // The id tested is the one IsImgExist copied onto the row. For example, a
                    // group with images for devices 1 and 2 and a local id -11 loses whichever of
                    // the two Select returns first.
                    if (imageid > 0)
                    {
                    }
                    else
                    {
                        tb.Rows.Remove(deleteImgArr[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Queues the delete of one image: D records only when the id is positive, M and "A" delete
        /// records always.
        /// </summary>
        private void AddDeleteImgtoList(DataRow ki, List<ImageInfo> deleteImgDList, List<ImageInfo> addImgDList, List<ImageInfo> deleteImgMList, List<ImageInfo> deleteImgAList)
        {
            long src1 = 0;
            long.TryParse(ki["src1"].ToString(), out src1);
            long src2 = 0;
            long.TryParse(ki["src2"].ToString(), out src2);
            long imageid = 0;
            long.TryParse(ki["imageid"].ToString(), out imageid);

            // One ImageInfo instance is shared by every list it is added to.
            ImageInfo img = new ImageInfo();
            img.Src1 = src1;
            img.Src2 = src2;
            img.ImageId = imageid;

            // For example, id 60 goes to both D lists, M and A, while id -11 goes only to M and A.
            if (imageid > 0)
            {
                deleteImgDList.Add(img);
                addImgDList.Add(img);
            }
            deleteImgMList.Add(img);
            deleteImgAList.Add(img);
        }
        #endregion
    }
}
