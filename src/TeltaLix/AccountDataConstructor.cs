/*
 * Builds in-memory DataTables for one account's plans, units, keywords, creatives, sublinks,
 * phones and images. Each table is filled from stored rows read through the data layer, and then
 * the pending add, modify and delete records from the local change log are laid over it. Factories
 * and constructors choose which levels to load. Every child level reads the id-to-name and
 * id-to-device maps that the plan and unit loaders leave in shared fields, so plans must load
 * first, then units, then the rest. The _DPK loaders key tables by names instead of ids and move
 * name clashes into the error tables of the DaoDt objects that the data layer returns.
 */
using TeltaLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

namespace TeltaLix
{
    /// <summary>
    /// Holds one DataTable per level, plus the private maps that let later loaders fill plan and
    /// unit names into rows they build. Every table property stays null until its loader has run.
    /// </summary>
    public class AccountDataConstructor
    {
        #region AccountDataConstructor
        /// <summary>
        /// Leaves every table, map and DaoDt field null, so the factories can fill only the levels
        /// they are asked for.
        /// </summary>
        private AccountDataConstructor()
        {
        }

        /// <summary>
        /// Builds an instance holding only the levels needed for the given level. Plan and unit are
        /// loaded before any lower level because the lower loaders read _planDic, _unitDic and
        /// _planDeviceDic to fill des1, des2 and device on added rows. Any exception is logged and
        /// swallowed, so the caller may get an instance whose later tables are still null.
        /// </summary>
        public static AccountDataConstructor GetInstance(NorraTor.Entity.ZallaBexInfo ai, Level level)
        {
            // Created before the try block so the method has an object to return even when a
            // loader throws part way through.
            AccountDataConstructor constructor = new AccountDataConstructor();
            try
            {
                // Timing covers every loader chosen by the switch; the elapsed milliseconds are
                // written below through the Error log call, whether or not anything failed.
                Stopwatch sw = Stopwatch.StartNew();
                switch (level)
                {
                    case Level.Plan:
                        // Plan alone needs no other level; this also fills _planDic and
                        // _planDeviceDic, though nothing else reads them for this level.
                        constructor.InitPlanDataTableByAccInfo(ai);
                        break;
                    case Level.Unit:
                        constructor.InitPlanDataTableByAccInfo(ai);
                        // Unit rows added from the change log take their plan name and device from
                        // the maps that the plan loader has just filled.
                        constructor.InitUnitDataTableByAccInfo(ai);
                        break;
                    case Level.Keyword:
                        constructor.InitPlanDataTableByAccInfo(ai);
                        constructor.InitUnitDataTableByAccInfo(ai);
                        // Uses the two-argument keyword loader, which adds no CheckState column
                        // and skips duplicate-name and input checks. Callers at this level must
                        // not expect Keyworddt to have CheckState.
                        constructor.InitKeywordDataTableByAccInfo(ai, false);
                        break;
                    case Level.Idea:
                        constructor.InitPlanDataTableByAccInfo(ai);
                        constructor.InitUnitDataTableByAccInfo(ai);
                        // For Idea, Sublink, Phone and Image the level's own table is loaded
                        // without the ConfigType check that the constructors apply to sublinks,
                        // phones and images.
                        constructor.InitCreativeDataTableByAccInfo(ai);
                        break;
                    case Level.Sublink:
                        constructor.InitPlanDataTableByAccInfo(ai);
                        constructor.InitUnitDataTableByAccInfo(ai);
                        constructor.InitSublinkDataTableByAccInfo(ai);
                        break;
                    case Level.Phone:
                        constructor.InitPlanDataTableByAccInfo(ai);
                        constructor.InitUnitDataTableByAccInfo(ai);
                        constructor.InitPhoneDataTableByAccInfo(ai);
                        break;
                    case Level.Image:
                        constructor.InitPlanDataTableByAccInfo(ai);
                        constructor.InitUnitDataTableByAccInfo(ai);
                        constructor.InitImageDataTableByAccInfo(ai);
                        break;
                    case Level.Account:
                        // Account discards the empty instance made above and runs the full
                        // constructor, which loads every level. Sublink, phone and image still
                        // depend on ConfigType being 10 there.
                        constructor = new AccountDataConstructor(ai, false, true);
                        break;
                }
                sw.Stop();
                NorraTor.Function.CLLog.Error(string.Format("AccountDataConstructor.GetInstance({0},{1})    elapsedTime:{2}", ai.Accname, level.ToString(), sw.ElapsedMilliseconds));
            }
            catch (Exception ex)
            {
                // Only the message and exception are logged. Tables loaded before the failure stay
                // set, and the table whose loader threw may be null or partly filled.
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
            return constructor;
        }

        /// <summary>
        /// Same cascade as GetInstance, but each loader is the _DPK variant, which keys tables by
        /// names and sets PlanDaoDt, UnitDaoDt and KeywordDaoDt where it loads them. The switch has
        /// no Account case, so for Account or any other unlisted level every table property stays
        /// null.
        /// </summary>
        public static AccountDataConstructor GetInstance_DPK(NorraTor.Entity.ZallaBexInfo ai, Level level)
        {
            // Returned as is when the switch matches no case or a loader throws.
            AccountDataConstructor constructor = new AccountDataConstructor();
            try
            {
                Stopwatch sw = Stopwatch.StartNew();
                switch (level)
                {
                    case Level.Plan:
                        constructor.InitPlanDataTableByAccInfo_DPK(ai);
                        break;
                    case Level.Unit:
                        constructor.InitPlanDataTableByAccInfo_DPK(ai);
                        constructor.InitUnitDataTableByAccInfo_DPK(ai);
                        break;
                    case Level.Keyword:
                        constructor.InitPlanDataTableByAccInfo_DPK(ai);
                        constructor.InitUnitDataTableByAccInfo_DPK(ai);
                        // The keyword _DPK loader fills KeywordDaoDt and reads ai.SE to choose how
                        // the data layer loads keywords.
                        constructor.InitKeywordDataTableByAccInfo_DPK(ai);
                        break;
                    case Level.Idea:
                        constructor.InitPlanDataTableByAccInfo_DPK(ai);
                        constructor.InitUnitDataTableByAccInfo_DPK(ai);
                        constructor.InitCreativeDataTableByAccInfo_DPK(ai);
                        break;
                    case Level.Sublink:
                        constructor.InitPlanDataTableByAccInfo_DPK(ai);
                        constructor.InitUnitDataTableByAccInfo_DPK(ai);
                        constructor.InitSublinkDataTableByAccInfo_DPK(ai);
                        break;
                    case Level.Phone:
                        constructor.InitPlanDataTableByAccInfo_DPK(ai);
                        constructor.InitUnitDataTableByAccInfo_DPK(ai);
                        constructor.InitPhoneDataTableByAccInfo_DPK(ai);
                        break;
                    case Level.Image:
                        constructor.InitPlanDataTableByAccInfo_DPK(ai);
                        constructor.InitUnitDataTableByAccInfo_DPK(ai);
                        constructor.InitImageDataTableByAccInfo_DPK(ai);
                        break;
                }
                sw.Stop();
                // Timing and account name are logged after a successful load only; an exception
                // skips this line and goes to the catch.
                NorraTor.Function.CLLog.Error(string.Format("AccountDataConstructor.GetInstance_DPK({0},{1})    elapsedTime:{2}", ai.Accname, level.ToString(), sw.ElapsedMilliseconds));
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
            return constructor;
        }

        /// <summary>
        /// Loads every level through the id-keyed loaders, with keyword rows getting CheckState
        /// from duplicate-name and input checks. Order matters: plan fills _planDic and
        /// _planDeviceDic, unit fills _unitDic, and the creative and keyword loaders read both.
        /// </summary>
        public AccountDataConstructor(NorraTor.Entity.ZallaBexInfo ai)
        {
            Stopwatch sw = Stopwatch.StartNew();
            InitPlanDataTableByAccInfo(ai);
            InitUnitDataTableByAccInfo(ai);
            InitCreativeDataTableByAccInfo(ai);
            InitKeywordDataTableByAccInfo(ai);
            // Sublinks, phones and images are loaded only when the global config type is 10;
            // otherwise Sublinkdt, Phonedt and Imagedt stay null.
            if (BaseGlobalData.GetInstance().AGUIConfig.ConfigType == 10)
            {
                InitSublinkDataTableByAccInfo(ai);
                InitPhoneDataTableByAccInfo(ai);
                InitImageDataTableByAccInfo(ai);
            }
            // Forces a garbage collection after all tables are built, so temporary tables and
            // caches from the loaders are collected before the timing is logged.
            GC.Collect();
            sw.Stop();
            NorraTor.Function.CLLog.Error(string.Format("construct AccountDataConstructor({0})  ellapsedTime:{1}", ai.Accname, sw.ElapsedMilliseconds));
        }        

        /// <summary>
        /// Same levels as the one-argument constructor, but keywords come from the two-argument
        /// loader, so Keyworddt gets no CheckState column. bForExport is not read here; GetInstance
        /// passes true for Account. No forced collection follows.
        /// </summary>
        public AccountDataConstructor(NorraTor.Entity.ZallaBexInfo ai, bool bCheckData,bool bForExport)
        {
            Stopwatch sw = Stopwatch.StartNew();
            InitPlanDataTableByAccInfo(ai);
            InitUnitDataTableByAccInfo(ai);
            // Keywords load before creatives here; the order between these two does not matter
            // because each reads only the plan and unit maps.
            InitKeywordDataTableByAccInfo(ai, bCheckData);
            InitCreativeDataTableByAccInfo(ai);
            if (BaseGlobalData.GetInstance().AGUIConfig.ConfigType == 10)
            {
                InitSublinkDataTableByAccInfo(ai);
                InitPhoneDataTableByAccInfo(ai);
                InitImageDataTableByAccInfo(ai);
            }
            sw.Stop();
            NorraTor.Function.CLLog.Error(string.Format("construct AccountDataConstructor({0})  ellapsedTime:{1}", ai.Accname, sw.ElapsedMilliseconds));
        }
        

        /// <summary>
        /// Chooses between the name-keyed _DPK loaders and the id-keyed loaders. Unlike the other
        /// constructors, nothing is timed or logged here.
        /// </summary>
        public AccountDataConstructor(NorraTor.Entity.ZallaBexInfo ai, bool isDifferentPrimaryKey)
        {
            if (isDifferentPrimaryKey)
            {
                // The _DPK plan and unit loaders also set planDaoDt and unitDaoDt, and the keyword
                // _DPK loader sets keywordDaoDt, which the public DaoDt properties expose.
                InitPlanDataTableByAccInfo_DPK(ai);
                InitUnitDataTableByAccInfo_DPK(ai);
                InitKeywordDataTableByAccInfo_DPK(ai);
                InitCreativeDataTableByAccInfo_DPK(ai);
                if (BaseGlobalData.GetInstance().AGUIConfig.ConfigType == 10)
                {
                    InitSublinkDataTableByAccInfo_DPK(ai);
                    InitPhoneDataTableByAccInfo_DPK(ai);
                    InitImageDataTableByAccInfo_DPK(ai);
                }
            }
            else
            {
                InitPlanDataTableByAccInfo(ai);
                InitUnitDataTableByAccInfo(ai);
                InitKeywordDataTableByAccInfo(ai);
                InitCreativeDataTableByAccInfo(ai);
                if (BaseGlobalData.GetInstance().AGUIConfig.ConfigType == 10)
                {
                    InitSublinkDataTableByAccInfo(ai);
                    InitPhoneDataTableByAccInfo(ai);
                    InitImageDataTableByAccInfo(ai);
                }
            }

        }        
        #endregion

        #region Properties
        /// <summary>
        /// Each table field is set to null at the start of its loader and replaced by the loaded or
        /// fallback table. Callers get these same instances through the read-only properties.
        /// </summary>
        private DataTable _plandt = null;
        private DataTable _unitdt = null;
        private DataTable _keyworddt = null;
        private DataTable _creativedt = null;
        private DataTable _sublinkdt = null;
        private DataTable _phonedt = null;
        private DataTable _imagedt = null;

        //计划名称和ID映射关系表
        private Dictionary<string,string> _planDic = null;
        //计划预算和设备对应关系
        public Dictionary<string,int> _planDeviceDic = null;
        //单元名称和ID映射关系表                                                    
        private Dictionary<string,string> _unitDic = null;                        
        //关键词名称和ID映射关系表                                              
        private Dictionary<string,string> _keywordDic = null;
        //创意名称和ID映射关系表
        private Dictionary<string,string> _ideaDic = null;
        //子链名称和ID映射关系表
        private Dictionary<string,string> _sublinkDic = null;
        //电话名称和ID映射关系表
        private Dictionary<string,string> _phoneDic = null;
        //图片名称和ID映射关系表
        private Dictionary<string,string> _imageDic = null;

        /// <summary>
        /// Returns the held instance itself, so edits a caller makes to the table are seen by every
        /// other user of this object.
        /// </summary>
        public DataTable Plandt
        {
            get { return _plandt; }
        }

        public DataTable Unitdt
        {
            get { return _unitdt; }
        }

        public DataTable Keyworddt
        {
            get { return _keyworddt; }
        }

        public DataTable Creativedt
        {
            get { return _creativedt; }
        }

        public DataTable Sublinkdt
        {
            get { return _sublinkdt; }
        }


        public DataTable Phonedt
        {
            get { return _phonedt; }
        }

        public DataTable Imagedt
        {
            get { return _imagedt; }
        }

        #endregion Apps    

        #region PlanDataTable        
        /// <summary>
        /// Fallback schema used when the data layer returns no plan table. Its column types decide
        /// how string values written later by the modify pass are converted.
        /// </summary>
        private DataTable GetDefPlanDataTable()
        {
            DataTable ret = new DataTable();
            ret.Columns.Add("src1", typeof(long));//计划id
            ret.Columns.Add("des1", typeof(string));//计划名称
            ret.Columns.Add("pause", typeof(int));
            ret.Columns.Add("budget", typeof(double));
            ret.Columns.Add("regionTarget", typeof(string));
            ret.Columns.Add("schedule", typeof(string));
            ret.Columns.Add("beginTime", typeof(DateTime));
            ret.Columns.Add("endTime", typeof(DateTime));
            ret.Columns.Add("priceRatio", typeof(double));
            ret.Columns.Add("negativeWords", typeof(string));
            ret.Columns.Add("exactNegativeWords", typeof(string));
            ret.Columns.Add("negativeWordsCount", typeof(int));
            ret.Columns.Add("exactNegativeWordsCount", typeof(int));
            ret.Columns.Add("showProb", typeof(int));
            ret.Columns.Add("device", typeof(int));
            ret.Columns.Add("searchIntention", typeof(int));
            ret.Columns.Add("extendAdType", typeof(int));
            ret.Columns.Add("excludeIp", typeof(string));
            return ret;
        }
        
        /// <summary>
        /// Loads stored plan rows, appends pending additions, applies pending column edits and
        /// marks pending deletions, then computes CheckState and rebuilds the plan maps. RowState
        /// ends as OpType_Add, OpType_Modify or OpType_Del for rows in the change log and stays
        /// DBNull for untouched stored rows.
        /// </summary>
        private void InitPlanDataTableByAccInfo(NorraTor.Entity.ZallaBexInfo ai)
        {
            // Cleared first so that a null ai leaves Plandt null rather than holding an earlier
            // table.
            _plandt = null;
            if (ai == null) return;
            AGBaseEntity.Entity.AGSmbDataTable sdt = new AGBaseEntity.Entity.AGSmbDataTable();
            _plandt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetPlanDataTable_NonEdit(ai.Accid,sdt).Table;
            sdt.ClearStringCache();
            if (_plandt == null) _plandt = GetDefPlanDataTable();
            // These columns are not part of the stored schema. Adding a name that already exists
            // would throw, so the data layer table must not already carry them.
            _plandt.Columns.Add("RowState", typeof(int));
            _plandt.Columns.Add("CheckState",typeof(string));
            _plandt.Columns.Add("ngWords", typeof(string));
            // Makes Rows.Find and Select compare strings with case, so two names that differ only
            // in case count as distinct.
            _plandt.CaseSensitive = true;
            // Marks every loaded row Unchanged, so rows appended below are the only ones whose
            // DataRowState is Added.
            _plandt.AcceptChanges();
            //初始化成功并且修改数据库，用于导出
            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid,BaseGlobalData.GetInstance().Level_Plan, BaseGlobalData.GetInstance().OpType_Add);
            // A null or empty change list leaves the stored rows as they are.
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                foreach (DataRow dr in dtAdd.Rows)
                {
                    DataRow newdr = _plandt.NewRow();
                    newdr["src1"] = dr["src1"];
                    newdr["des1"] = dr["des1"];
                    newdr["pause"] = dr["pause"];
                    newdr["budget"] = dr["budget"];
                    newdr["beginTime"] = dr["beginTime"];
                    newdr["endTime"] = dr["endTime"];
                    newdr["regionTarget"] = dr["regionTarget"];
                    newdr["schedule"] = dr["schedule"];
                    newdr["excludeIp"] = dr["excludeIp"];
                    newdr["priceRatio"] = dr["priceRatio"];
                    newdr["negativeWords"] = dr["negativeWords"];
                    newdr["exactNegativeWords"] = dr["exactNegativeWords"];
                    newdr["negativeWordsCount"] = dr["negativeWordsCount"];
                    newdr["exactNegativeWordsCount"] = dr["exactNegativeWordsCount"];
                    newdr["showProb"] = dr["showProb"];
                    // The pending operation is kept in the RowState column as well as in the
                    // DataRow state, for code that reads the column.
                    newdr["RowState"] = BaseGlobalData.GetInstance().OpType_Add;
                    newdr["device"] = dr["device"];
                    newdr["extendAdType"] = dr["extendAdType"];
                    newdr["searchIntention"] = dr["searchIntention"];
                    _plandt.Rows.Add(newdr);
                }
            }
            // The key is set only after the additions. Assigning it checks that src1 is unique
            // across stored and added rows, and throws if an addition repeats a stored id.
            // Rows.Find below needs this key and throws without it.
            _plandt.PrimaryKey = new DataColumn[1] { _plandt.Columns["src1"] };
            //Modify
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid,BaseGlobalData.GetInstance().Level_Plan, BaseGlobalData.GetInstance().OpType_Modify);
            // Each modification record names one column (opColName) and its new text (opValue);
            // several records may target the same row and are applied in list order.
            if (dtModify != null && dtModify.Rows.Count > 0)
            {
                foreach (DataRow dr in dtModify.Rows)
                {
                    // Records whose plan id is not in the table, such as plans not loaded, are
                    // skipped silently.
                    DataRow row = _plandt.Rows.Find(dr["src1"]);
                    if (row != null)
                    {
                        string opcolname = dr["opColName"].ToString();
                        string opvalue = dr["opValue"].ToString();
                        if ("budget" == opcolname)
                        {
                            double dblNewBudget = 0.0;
                            double.TryParse(opvalue, out dblNewBudget);
                            // A failed parse keeps the 0.0 default, so an opValue of "120.5" sets
                            // 120.5 while "abc" sets a budget of 0.
                            row[opcolname] = dblNewBudget;
                        }
                        else if ("beginTime" == opcolname || "endTime" == opcolname)
                        {
                            DateTime dtNewBeginTime = DateTime.MinValue;
                            DateTime.TryParse(opvalue, out dtNewBeginTime);
                            // Used for both beginTime and endTime; text that does not parse as a
                            // date stores DateTime.MinValue.
                            row[opcolname] = dtNewBeginTime;
                        }
                        else if ("showProb" == opcolname)
                        {
                            Int32 iNewShowProb = 0;
                            Int32.TryParse(opvalue, out iNewShowProb);
                            // Text that does not parse as an integer stores 0.
                            row[opcolname] = iNewShowProb;
                        }
                        else row[opcolname] = opvalue;
                        // Overrides an earlier OpType_Add, so a plan added and then edited in the
                        // log ends up marked as modified.
                        row["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                    }
                }
            }
            //del
            DataTable dtDel = basedb.GetAllAddInfo(ai.Accid,BaseGlobalData.GetInstance().Level_Plan, BaseGlobalData.GetInstance().OpType_Del);
            if (dtDel != null && dtDel.Rows.Count > 0)
            {
                foreach (DataRow dr in dtDel.Rows)
                {
                    DataRow row = _plandt.Rows.Find(dr["src1"]);
                    // Deleted plans stay in the table and are only marked; consumers must filter
                    // on RowState to drop them.
                    if (row != null) row["RowState"] = BaseGlobalData.GetInstance().OpType_Del;
                }
            }

            // Runs after all three passes so the duplicate and input checks see final names and
            // values; the maps are rebuilt last so they include added plans.
            InitPlanCheckStateColumn(_plandt);
            InitInnerPlanDic(_plandt);
        }

        /// <summary>
        /// Sets CheckState to 1 for a plan whose name repeats an earlier row or that fails
        /// CheckInputInfo_Plan, else 0. For names A, B, A in row order, only the third row is
        /// flagged as a duplicate. Empty names are never counted as duplicates.
        /// </summary>
        private void InitPlanCheckStateColumn(DataTable dt)
        {
            // An empty or null table is left untouched.
            if (dt == null || dt.Rows.Count == 0) return;
            Dictionary<string, Int32> dicNames = new Dictionary<string, int>();
            foreach (DataRow row in dt.Rows)
            {
                string strProdName = row["des1"].ToString();
                bool bRetName = false;
                if (!string.IsNullOrEmpty(strProdName))
                {
                    if (dicNames.ContainsKey(strProdName)) bRetName = true;
                    else dicNames.Add(strProdName, 1);
                }

                bool bCheckState = bRetName || !AGEditorUtility.GetInstance().CheckInputInfo_Plan(row);
                // The integer is stored in a string column, so CheckState reads back as "1" or
                // "0".
                row["CheckState"] = bCheckState ? 1 : 0;
            }
        }

        /// <summary>
        /// Rebuilds _planDic (plan id to name) and _planDeviceDic (plan id to device) from the
        /// final plan table. For a repeated id the first row wins in both maps.
        /// </summary>
        private void InitInnerPlanDic(DataTable plandt)
        {
            _planDic = null;
            // _planDeviceDic is always a new dictionary here, while _planDic stays null when the
            // table has no rows; readers null-check both.
            _planDeviceDic = new Dictionary<string, int>();
            if (plandt != null && plandt.Rows.Count > 0)
            {                
                foreach (DataRow dr in plandt.Rows)
                {
                    string key = dr["src1"].ToString();
                    string value = dr["des1"].ToString();
                    string device = dr["device"].ToString();
                    int iDevice = -1;
                    if (_planDic == null) _planDic = new Dictionary<string, string>();
                    if (!_planDic.ContainsKey(key))
                        _planDic.Add(key, value);

                    // A device value that does not parse as an integer, such as DBNull read as an
                    // empty string, leaves that plan out of _planDeviceDic.
                    if (!_planDeviceDic.ContainsKey(key) && int.TryParse(device, out iDevice)) _planDeviceDic.Add(key, iDevice);
                }
            }
        }

        #endregion

        #region Unit
        
        /// <summary>
        /// Fallback unit schema; src1 is the plan id and src2 the unit id, which later form the
        /// two-column key.
        /// </summary>
        private DataTable GetDefUnitDataTable()
        {
            DataTable ret = new DataTable();

            ret.Columns.Add("src1", typeof(long));
            ret.Columns.Add("src2", typeof(long));
            ret.Columns.Add("des1", typeof(string));
            ret.Columns.Add("des2", typeof(string));
            ret.Columns.Add("pause", typeof(int));
            ret.Columns.Add("status", typeof(string));
            ret.Columns.Add("maxPrice", typeof(double));
            ret.Columns.Add("negativeWords", typeof(string));
            ret.Columns.Add("negativeWordsCount", typeof(int));
            ret.Columns.Add("exactNegativeWords", typeof(string));
            ret.Columns.Add("exactNegativeWordsCount", typeof(int));
            ret.Columns.Add("device", typeof(int));
            return ret;
        }

        /// <summary>
        /// Same load, add, modify and delete sequence as the plan loader, for units. Relies on the
        /// plan loader having run first so added units can take their plan name and device.
        /// </summary>
        private void InitUnitDataTableByAccInfo(NorraTor.Entity.ZallaBexInfo ai)
        {
            _unitdt = null;            
            if (ai == null) return;
            AGBaseEntity.Entity.AGSmbDataTable sdt = new AGBaseEntity.Entity.AGSmbDataTable();
            _unitdt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetUnitDataTable_NonEdit(ai.Accid, sdt).Table;
            sdt.ClearStringCache();
            if (_unitdt == null) _unitdt = GetDefUnitDataTable();
            _unitdt.Columns.Add("RowState", typeof(int));
            _unitdt.Columns.Add("CheckState", typeof(string));
            _unitdt.Columns.Add("ngWords", typeof(string));
            _unitdt.CaseSensitive = true;
            _unitdt.AcceptChanges();
            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Group, BaseGlobalData.GetInstance().OpType_Add);
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                foreach (DataRow dr in dtAdd.Rows)
                {
                    DataRow row = _unitdt.NewRow();
                    string key = dr["src1"].ToString();   
                    row["src1"] = key;
                    if(_planDic!=null && _planDic.ContainsKey(key))
                            row["des1"] = _planDic[key];
                    row["src2"] = dr["src2"];
                    row["des2"] = dr["des2"];
                    row["pause"] = dr["pause"];
                    row["maxPrice"] = dr["maxPrice"];
                    row["negativeWords"] = dr["negativeWords"];
                    row["negativeWordsCount"] = dr["negativeWordsCount"];
                    row["exactNegativeWords"] = dr["exactNegativeWords"];
                    row["exactNegativeWordsCount"] = dr["exactNegativeWordsCount"];
                    if (_planDeviceDic != null && _planDeviceDic.ContainsKey(key))
                    {
                        // Added units have no device of their own in the change log; they inherit
                        // the device of their plan, or stay DBNull when the plan has none.
                        row["device"] = _planDeviceDic[key];
                    }
                    row["RowState"] = BaseGlobalData.GetInstance().OpType_Add;
                    _unitdt.Rows.Add(row);
                }
            }
            // Two-column key (plan id, unit id), set after additions; assigning it throws if an
            // added unit repeats a stored pair.
            _unitdt.PrimaryKey = new DataColumn[2] { _unitdt.Columns["src1"], _unitdt.Columns["src2"] };
            //modify
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid,BaseGlobalData.GetInstance().Level_Group, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {
                foreach (DataRow dr in dtModify.Rows)
                {
                    // The lookup passes both ids in key order; records for unknown pairs are
                    // skipped.
                    DataRow row = _unitdt.Rows.Find(new object[] { dr["src1"], dr["src2"] });
                    if (row != null)
                    {
                        string opcolname = dr["opColName"].ToString();
                        string opvalue = dr["opValue"].ToString();
                        if ("maxPrice" == opcolname)
                        {
                            double dblMaxPrice = 0.0;
                            double.TryParse(opvalue, out dblMaxPrice);
                            // Unparsable maxPrice text stores 0.0.
                            row[opcolname] = dblMaxPrice;
                        }
                        else
                        {
                            // Any other column receives the raw text, which the DataTable converts
                            // to the column type; text that cannot convert raises an exception
                            // that ends the loader.
                            row[opcolname] = opvalue;
                        }
                        row["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                    }
                }
            }
            //del
            DataTable dtDel = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Group, BaseGlobalData.GetInstance().OpType_Del);
            if (dtDel != null && dtDel.Rows.Count > 0)
            {
                foreach (DataRow dr in dtDel.Rows)
                {
                    DataRow row = _unitdt.Rows.Find(new object[] { dr["src1"], dr["src2"] });
                    // Marked only, not removed, as with plans.
                    if (row != null) row["RowState"] = BaseGlobalData.GetInstance().OpType_Del;
                }
            }

            // CheckState is computed before the unit map is rebuilt; both run after deletions are
            // marked, so deleted units still take part in duplicate checks.
            InitUnitCheckStateColumn(_unitdt);
            InitInnerUnitDic(_unitdt);
        }

        /// <summary>
        /// Flags a unit as 1 when its name repeats within the same plan id or CheckInputInfo_Group
        /// rejects it. Units named X under plans 1 and 2 are not duplicates; a second X under plan
        /// 1 is.
        /// </summary>
        private void InitUnitCheckStateColumn(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0) return;
            Dictionary<string, Dictionary<string, Int32>> dicNames = new Dictionary<string, Dictionary<string, int>>();
            foreach (DataRow row in dt.Rows)
            {
                string strSrc1 = row["src1"].ToString();
                string strProdName = row["des2"].ToString();
                bool bRetName = false;
                if (!string.IsNullOrEmpty(strProdName))
                {
                    Dictionary<string, Int32> dicInternal = null;
                    // The outer map is keyed by plan id text and the inner map by unit name; only
                    // presence matters, the stored 1 is never read.
                    if (dicNames.TryGetValue(strSrc1, out dicInternal))
                    {
                        if (dicInternal.ContainsKey(strProdName)) bRetName = true;
                        else dicInternal.Add(strProdName, 1);
                    }
                    else
                    {
                        dicInternal = new Dictionary<string, Int32>();
                        dicInternal.Add(strProdName, 1);
                        dicNames.Add(strSrc1, dicInternal);
                    }

                }

                bool bCheckState = bRetName || !AGEditorUtility.GetInstance().CheckInputInfo_Group(row);
                row["CheckState"] = bCheckState ? 1 : 0;
            }
        }

        /// <summary>
        /// Maps unit id to unit name. Keys are unit ids alone, so this assumes unit ids are unique
        /// across plans; for a repeated id the first row wins.
        /// </summary>
        private void InitInnerUnitDic(DataTable unitdt)
        {
            _unitDic = null;
            if (unitdt != null && unitdt.Rows.Count > 0)
            {                
                foreach (DataRow dr in unitdt.Rows)
                {
                    string key = dr["src2"].ToString();
                    string value = dr["des2"].ToString();
                    if (_unitDic == null) _unitDic = new Dictionary<string, string>();
                    if (!_unitDic.ContainsKey(key))
                        _unitDic.Add(key, value);
                }
            }
            
        }

        #endregion        

        #region KeywordDataTable
        /// <summary>
        /// Fallback keyword schema; src1, src2 and src3 are the plan, unit and keyword ids forming
        /// the key set after additions.
        /// </summary>
        private DataTable GetDefKeywordDataTable()
        {
            DataTable ret = new DataTable();

            ret.Columns.Add("src1", typeof(long));
            ret.Columns.Add("src2", typeof(long));
            ret.Columns.Add("src3", typeof(long));
            ret.Columns.Add("des1", typeof(string));
            ret.Columns.Add("des2", typeof(string));
            ret.Columns.Add("des3", typeof(string));
            ret.Columns.Add("matchType", typeof(string));
            ret.Columns.Add("status", typeof(string));
            ret.Columns.Add("pause", typeof(int));
            ret.Columns.Add("price", typeof(double));
            ret.Columns.Add("quality", typeof(int));
            ret.Columns.Add("device", typeof(int));
            ret.Columns.Add("mobilequality", typeof(string));
            ret.Columns.Add("trackingUrl", typeof(string));
            ret.Columns.Add("mobileDestinationUrl", typeof(string));
            ret.Columns.Add("mobileStatus", typeof(string));

            return ret;
        }
        /// <summary>
        /// Keyword loader with CheckState. Stored rows are flagged when their keyword text repeats
        /// within the same plan and unit; added rows are flagged on a repeat or a failed input
        /// check; modifications of price or URLs are checked again.
        /// </summary>
        private void InitKeywordDataTableByAccInfo(NorraTor.Entity.ZallaBexInfo ai)
        {
            _keyworddt = null;
            if (ai == null) return;
            AGBaseEntity.Entity.AGSmbDataTable sdt = new AGBaseEntity.Entity.AGSmbDataTable();
            _keyworddt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetKeywordDataTable_NonEdit(ai.Accid, sdt).Table;
            sdt.ClearStringCache();
            if (_keyworddt == null) _keyworddt = GetDefKeywordDataTable();

            _keyworddt.Columns.Add("RowState", typeof(int));
            _keyworddt.Columns.Add("CheckState", typeof(string));

            // Counts every keyword text per plan and unit pair over the stored rows only.
            Dictionary<string, Dictionary<string, Int32>> dicPlanGroupKeywordNames = InitKeywordNameDic(_keyworddt);

            foreach(DataRow rowTemp in _keyworddt.Rows)
            {
                // The pair key is "plan_unit", so plan 12 with unit 34 gives "12_34".
                string strSrc = string.Format("{0}_{1}", rowTemp["src1"], rowTemp["src2"]);
                if (dicPlanGroupKeywordNames.ContainsKey(strSrc) && 
                    dicPlanGroupKeywordNames[strSrc].ContainsKey(rowTemp["des3"].ToString()) &&
                    dicPlanGroupKeywordNames[strSrc][rowTemp["des3"].ToString()] > 1)
                {
                    // Every stored row in a duplicated group gets 1, including the first. Stored
                    // rows that are not duplicates keep CheckState as DBNull, not 0.
                    rowTemp["CheckState"] = 1; 
                }
            }

            _keyworddt.CaseSensitive = true;
            // Applied after the duplicate flags are written, so those flags count as part of the
            // accepted original data.
            _keyworddt.AcceptChanges();
            //初始化成功并且修改数据库，用于导出
            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid,BaseGlobalData.GetInstance().Level_Keyword, BaseGlobalData.GetInstance().OpType_Add);
            #region Added
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                foreach (DataRow dr in dtAdd.Rows)
                {
                    DataRow newdr = _keyworddt.NewRow();
                    string src1 = dr["src1"].ToString();
                    string src2 = dr["src2"].ToString();
                    // Keyword text of the added row; it drives the duplicate check below and is
                    // written as des3.
                    string deskeyword = dr["des3"].ToString();
                    newdr["src1"] = src1;
                    newdr["src2"] = src2;
                    if (_planDic != null && _planDic.ContainsKey(src1))
                        newdr["des1"] = _planDic[src1];
                    if (_unitDic != null && _unitDic.ContainsKey(src2))
                        newdr["des2"] = _unitDic[src2];
                    newdr["src3"] = dr["src3"];
                    newdr["des3"] = deskeyword;                    
                    
                    newdr["matchType"] = dr["matchType"];
                    newdr["pause"] = dr["pause"];
                    newdr["price"] = dr["price"];
                    newdr["trackingUrl"] = dr["trackingUrl"];
                    newdr["quality"] = 0;
                    // New keywords have no quality figures yet, so both are set to 0.
                    newdr["mobilequality"] = 0;
                    newdr["mobileDestinationUrl"] = dr["mobileDestinationUrl"];
                    if (_planDeviceDic != null && _planDeviceDic.ContainsKey(src1))
                    {
                        // Added keywords inherit the device of their plan, like added units.
                        newdr["device"] = _planDeviceDic[src1];
                    }
                    newdr["RowState"] = BaseGlobalData.GetInstance().OpType_Add;
                    bool bHasRepeatNameForAdd = false;
                    // Empty keyword text skips the duplicate check, and the row is judged only by
                    // CheckInputInfo_Keyword.
                    if (!string.IsNullOrEmpty(deskeyword))
                    {
                        string strSrc = string.Format("{0}_{1}", src1, src2);
                        Dictionary<string, Int32> dicInternalNames = null;
                        if (dicPlanGroupKeywordNames.TryGetValue(strSrc, out dicInternalNames))
                        {
                            // The name map already holds the stored counts, and each added keyword
                            // is recorded with count 1, so a second addition of the same text in
                            // the same pair is flagged as well. Only the added row is flagged; the
                            // stored row it repeats keeps its earlier state.
                            if (dicInternalNames.ContainsKey(deskeyword)) bHasRepeatNameForAdd = true;
                            else dicInternalNames.Add(deskeyword, 1);
                        }
                        else
                        {
                            dicInternalNames = new Dictionary<string, Int32>();
                            dicInternalNames.Add(deskeyword, 1);
                            dicPlanGroupKeywordNames.Add(strSrc, dicInternalNames);
                        }

                    }

                    bool bKeyCheckStateAdd = bHasRepeatNameForAdd || !AGEditorUtility.GetInstance().CheckInputInfo_Keyword(newdr);
                    newdr["CheckState"] = bKeyCheckStateAdd ? 1 : 0;
                    _keyworddt.Rows.Add(newdr);
                }
            }
            #endregion Added
            // Three-column key of plan, unit and keyword id, set after additions; assigning it
            // throws if an added keyword repeats a stored id triple.
            _keyworddt.PrimaryKey = new DataColumn[3] { _keyworddt.Columns["src1"], _keyworddt.Columns["src2"], _keyworddt.Columns["src3"] };
            #region Modified
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid,BaseGlobalData.GetInstance().Level_Keyword, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {
                foreach (DataRow dr in dtModify.Rows)
                {                                        
                    // Records whose id triple is not present are ignored.
                    DataRow row = _keyworddt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["src3"] });
                    if (row != null)
                    {
                        string opcolname = dr["opColName"].ToString();
                        string opvalue = dr["opValue"].ToString();
                        if ("price" == opcolname)
                        {
                            double keywordprice = 0.0;
                            double.TryParse(opvalue, out keywordprice);
                            // Unparsable price text stores 0.0.
                            row[opcolname] = keywordprice;
                        }
                        else
                        {
                            row[opcolname] = opvalue;
                        }
                        // Only price, trackingUrl and mobileDestinationUrl edits re-run the input
                        // check; edits to other columns keep the CheckState the row already has.
                        if ("price" == opcolname || "trackingUrl" == opcolname || "mobileDestinationUrl" == opcolname) row["CheckState"] = AGEditorUtility.GetInstance().CheckInputInfo_Keyword(row) ? 0 : 1;
                        row["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                    }
                }
            }
            #endregion Modified
            #region Deleted
            DataTable dtDel = basedb.GetAllAddInfo(ai.Accid,BaseGlobalData.GetInstance().Level_Keyword, BaseGlobalData.GetInstance().OpType_Del);
            if (dtDel != null && dtDel.Rows.Count > 0)
            {
                foreach (DataRow dr in dtDel.Rows)
                {
                    DataRow row = _keyworddt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["src3"] });
                    // Deleted keywords stay in the table, marked by RowState only.
                    if (row != null) row["RowState"] = BaseGlobalData.GetInstance().OpType_Del;
                }
            }
            #endregion Deleted
        }
        /// <summary>
        /// 全量初始化时注意不要给主表设RowState列的默认值，不要执行ModifyList、DelList，保证edittingList是干净的
        /// </summary>
        /// <param name="ai"></param>
        private void InitKeywordDataTableByAccInfo(NorraTor.Entity.ZallaBexInfo ai, bool bCheckData)
        {
            _keyworddt = null;
            if (ai == null) return;
            // Uses the data layer overload that returns the keyword table directly. Unlike the
            // other keyword loader, no CheckState or ngWords column is added and CaseSensitive is
            // left at its default.
            _keyworddt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetKeywordDataTable_NonEdit(ai.Accid);
            if (_keyworddt == null) _keyworddt = GetDefKeywordDataTable();
            // Only RowState is added, so every pass below writes plan and unit names, device and
            // state but never a check flag.
            _keyworddt.Columns.Add("RowState", typeof(int));            
            _keyworddt.AcceptChanges();
            //初始化成功并且修改数据库，用于导出
            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid,BaseGlobalData.GetInstance().Level_Keyword, BaseGlobalData.GetInstance().OpType_Add);
            #region Added
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                foreach (DataRow dr in dtAdd.Rows)
                {
                    DataRow newdr = _keyworddt.NewRow();
                    string src1 = dr["src1"].ToString();
                    string src2 = dr["src2"].ToString();
                    string deskeyword = dr["des3"].ToString();
                    newdr["src1"] = src1;
                    newdr["src2"] = src2;
                    if (_planDic != null && _planDic.ContainsKey(src1))
                        newdr["des1"] = _planDic[src1];
                    if (_unitDic != null && _unitDic.ContainsKey(src2))
                        newdr["des2"] = _unitDic[src2];
                    newdr["src3"] = dr["src3"];
                    newdr["des3"] = deskeyword;
                    newdr["matchType"] = dr["matchType"];
                    newdr["pause"] = dr["pause"];
                    newdr["price"] = dr["price"];
                    newdr["trackingUrl"] = dr["trackingUrl"];
                    newdr["quality"] = 0;
                    newdr["mobilequality"] = 0;

                    if (_planDeviceDic != null && _planDeviceDic.ContainsKey(src1))
                    {
                        newdr["device"] = _planDeviceDic[src1];
                    }
                    newdr["mobileDestinationUrl"] = dr["mobileDestinationUrl"];                    
                    newdr["RowState"] = BaseGlobalData.GetInstance().OpType_Add;
                    
                    // Added keywords are appended without any duplicate or input check; a repeated
                    // id triple makes the key assignment below throw.
                    _keyworddt.Rows.Add(newdr);
                }
            }
            #endregion Added
            // Key set after additions so that Rows.Find works for the modify and delete passes.
            _keyworddt.PrimaryKey = new DataColumn[3] { _keyworddt.Columns["src1"], _keyworddt.Columns["src2"], _keyworddt.Columns["src3"] };           
            #region Modified
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid,BaseGlobalData.GetInstance().Level_Keyword, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {
                foreach (DataRow dr in dtModify.Rows)
                {                    
                    // Looked up by the three ids; unknown triples are skipped.
                    DataRow row = _keyworddt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["src3"] });
                    if (row != null)
                    {
                        string opcolname = dr["opColName"].ToString();
                        string opvalue = dr["opValue"].ToString();                       
                        if ("price" == opcolname)
                        {
                            double keywordprice = 0.0;
                            double.TryParse(opvalue, out keywordprice);
                            row[opcolname] = keywordprice;
                        }
                        else
                        {
                            row[opcolname] = opvalue;
                        }
                        // Set whatever column was edited, replacing an earlier OpType_Add on the
                        // same row.
                        row["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;                        
                    }
                }
            }
            #endregion Modified
            #region Deleted
            DataTable dtDel = basedb.GetAllAddInfo(ai.Accid,BaseGlobalData.GetInstance().Level_Keyword, BaseGlobalData.GetInstance().OpType_Del);
            if (dtDel != null && dtDel.Rows.Count > 0)
            {
                foreach (DataRow dr in dtDel.Rows)
                {
                    DataRow row = _keyworddt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["src3"] });
                    // Marked only; the row remains for consumers to filter.
                    if (row != null) row["RowState"] = BaseGlobalData.GetInstance().OpType_Del;
                }
            }
            #endregion Deleted
        }

        /// <summary>
        /// Counts how often each keyword text occurs under each "plan_unit" pair. For rows
        /// (1,2,"shoe"), (1,2,"shoe") and (1,3,"shoe") the result is {"1_2": {"shoe": 2}, "1_3":
        /// {"shoe": 1}}. Rows with empty text are not counted; a null or empty table gives an empty
        /// map, never null.
        /// </summary>
        public Dictionary<string, Dictionary<string, Int32>> InitKeywordNameDic(DataTable dt)
        {
            Dictionary<string, Dictionary<string, Int32>> planGroupAllKeywordNames = new Dictionary<string,Dictionary<string,int>>();
            if (dt != null && dt.Rows.Count > 0)
            {                
                foreach (DataRow row in dt.Rows)
                {
                    string strSrc1 = row["src1"].ToString();
                    string strSrc2 = row["src2"].ToString();
                    string strProdName = row["des3"].ToString();
                    if (!string.IsNullOrEmpty(strProdName))
                    {
                        string strSrc = string.Format("{0}_{1}", strSrc1, strSrc2);
                        Dictionary<string, Int32> dicInternal = null;
                        if (planGroupAllKeywordNames.TryGetValue(strSrc, out dicInternal))
                        {
                            if (!dicInternal.ContainsKey(strProdName))
                                dicInternal.Add(strProdName, 1);
                            else dicInternal[strProdName] = dicInternal[strProdName] + 1;
                        }
                        else
                        {
                            dicInternal = new Dictionary<string, Int32>();
                            dicInternal.Add(strProdName, 1);
                            planGroupAllKeywordNames.Add(strSrc, dicInternal);
                        }
                    }
                }
            }
            return planGroupAllKeywordNames;
        }

        #endregion KeywordDataTable

        #region IdeaDataTable
        /// <summary>
        /// Fallback creative schema; des3, des4 and des5 hold the creative's text fields, and src3
        /// is the creative id in the three-column key.
        /// </summary>
        private DataTable GetDefCreativeDataTable()
        {
            DataTable ret = new DataTable();
            ret.Columns.Add("src1", typeof(long));
            ret.Columns.Add("src2", typeof(long));
            ret.Columns.Add("src3", typeof(long));
            ret.Columns.Add("des1", typeof(string));
            ret.Columns.Add("des2", typeof(string));
            ret.Columns.Add("des3", typeof(string));
            ret.Columns.Add("des4", typeof(string));
            ret.Columns.Add("des5", typeof(string));
            ret.Columns.Add("url", typeof(string));
            ret.Columns.Add("displayUrl", typeof(string));
            ret.Columns.Add("pause", typeof(int));
            ret.Columns.Add("device", typeof(int));
            ret.Columns.Add("status", typeof(string));
            ret.Columns.Add("mobileDestinationUrl", typeof(string));
            ret.Columns.Add("mobileDisplayUrl", typeof(string));
            ret.Columns.Add("mobileStatus", typeof(string));            
            return ret;
        }
        
        /// <summary>
        /// Creative loader. Added rows get CheckState from CheckInputInfo_Idea alone, with no
        /// duplicate-name check. Stored rows keep CheckState as DBNull unless a later text or URL
        /// edit re-runs the check.
        /// </summary>
        private void InitCreativeDataTableByAccInfo(NorraTor.Entity.ZallaBexInfo ai)
        {
            _creativedt = null;
            if (ai == null) return;
            AGBaseEntity.Entity.AGSmbDataTable sdt = new AGBaseEntity.Entity.AGSmbDataTable();
            _creativedt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetIdeaDataTable_NonEdit(ai.Accid,sdt).Table;
            sdt.ClearStringCache();
            if (_creativedt == null) _creativedt = GetDefCreativeDataTable();
            _creativedt.Columns.Add("RowState", typeof(int));
            _creativedt.Columns.Add("CheckState", typeof(string));            
            _creativedt.CaseSensitive = true;
            _creativedt.AcceptChanges();
            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid,BaseGlobalData.GetInstance().Level_Idea, BaseGlobalData.GetInstance().OpType_Add);
            #region Added
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                foreach (DataRow dr in dtAdd.Rows)
                {
                    DataRow row = _creativedt.NewRow();
                    string src1 = dr["src1"].ToString();
                    string src2 = dr["src2"].ToString();
                    row["src1"] = src1;
                    row["src2"] = src2;
                    if (_planDic != null && _planDic.ContainsKey(src1))
                        row["des1"] = _planDic[src1];
                    if (_unitDic != null && _unitDic.ContainsKey(src2))
                        row["des2"] = _unitDic[src2];
                    row["src3"] = dr["src3"];
                    row["des3"] = dr["des3"];
                    row["des4"] = dr["des4"];
                    row["des5"] = dr["des5"];
                    row["url"] = dr["url"];                    
                    row["displayUrl"] = dr["displayUrl"];
                    row["mobileDestinationUrl"] = dr["mobileDestinationUrl"];
                    row["mobileDisplayUrl"] = dr["mobileDisplayUrl"];
                    row["pause"] = dr["pause"];                    
                    if (_planDeviceDic != null && _planDeviceDic.ContainsKey(src1))
                    {
                        row["device"] = _planDeviceDic[src1];
                    }
                    row["RowState"] = BaseGlobalData.GetInstance().OpType_Add;
                    // Written before the row is added, so the check sees every copied column; 0
                    // means the input passed and 1 that it failed.
                    row["CheckState"] = AGEditorUtility.GetInstance().CheckInputInfo_Idea(row) ? 0 : 1;
                    _creativedt.Rows.Add(row);
                }
            }
            #endregion Add
            // Key of plan, unit and creative id; assigning it after additions throws if an added
            // creative repeats a stored triple.
            _creativedt.PrimaryKey = new DataColumn[3] { _creativedt.Columns["src1"], _creativedt.Columns["src2"],_creativedt.Columns["src3"] };
            
            #region Modified
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Idea, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {
                foreach (DataRow dr in dtModify.Rows)
                {
                    DataRow row = _creativedt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["src3"] });
                    if (row != null)
                    {
                        string opcolname = dr["opColName"].ToString();
                        string opvalue = dr["opValue"].ToString();
                        // All creative edits are written as raw text and converted by the
                        // DataTable to the column type.
                        row[opcolname] = opvalue;
                        // Only edits to the text, URL or display URL columns re-run the input
                        // check.
                        if ("des3" == opcolname || "des4" == opcolname || "des5" == opcolname || "url" == opcolname || "displayUrl" == opcolname || "mobileDisplayUrl" == opcolname || "mobileDestinationUrl" == opcolname) row["CheckState"] = AGEditorUtility.GetInstance().CheckInputInfo_Idea(row) ? 0 : 1;
                        row["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                    }
                }
            }
            #endregion Modifed
            #region Deleted
            DataTable dtDel = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Idea, BaseGlobalData.GetInstance().OpType_Del);
            if (dtDel != null && dtDel.Rows.Count > 0)
            {
                foreach (DataRow dr in dtDel.Rows)
                {
                    DataRow row = _creativedt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["src3"] });
                    // Deleted creatives remain in the table, marked only.
                    if (row != null) row["RowState"] = BaseGlobalData.GetInstance().OpType_Del;
                }
            }
            #endregion Deleted
        }
        #endregion IdeaDataTable

        #region SublinkDataTable
        /// <summary>
        /// Fallback sublink schema with four link/description pairs; the key uses src1, src2 and
        /// sublinkId.
        /// </summary>
        private DataTable GetDefSublinkDataTable()
        {
            DataTable ret = new DataTable();

            ret.Columns.Add("src1", typeof(long));
            ret.Columns.Add("src2", typeof(long));
            ret.Columns.Add("des1", typeof(string));
            ret.Columns.Add("des2", typeof(string));
            ret.Columns.Add("sublinkId", typeof(long));
            ret.Columns.Add("sublink1", typeof(string));
            ret.Columns.Add("sublink2", typeof(string));
            ret.Columns.Add("sublink3", typeof(string));
            ret.Columns.Add("sublink4", typeof(string));
            ret.Columns.Add("subdes1", typeof(string));
            ret.Columns.Add("subdes2", typeof(string));
            ret.Columns.Add("subdes3", typeof(string));
            ret.Columns.Add("subdes4", typeof(string));
            ret.Columns.Add("device", typeof(int));
            ret.Columns.Add("pause", typeof(int));
            ret.Columns.Add("status", typeof(string));

            return ret;
        }
        /// <summary>
        /// Sublink loader. Added rows are flagged when their sublink id repeats within the same
        /// plan and unit or fails CheckInputInfo_Sublink; edits to any sublink or subdes column
        /// re-run the input check.
        /// </summary>
        private void InitSublinkDataTableByAccInfo(NorraTor.Entity.ZallaBexInfo ai)
        {
            _sublinkdt = null;
            if (ai == null) return;
            AGBaseEntity.Entity.AGSmbDataTable sdt = new AGBaseEntity.Entity.AGSmbDataTable();
            _sublinkdt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetSublinkDataTable_NonEdit(ai.Accid, sdt).Table;
            sdt.ClearStringCache();
            if (_sublinkdt == null) _sublinkdt = GetDefSublinkDataTable();
            _sublinkdt.Columns.Add("RowState", typeof(int));
            _sublinkdt.Columns.Add("CheckState", typeof(string));

            _sublinkdt.AcceptChanges();

            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Sublink, BaseGlobalData.GetInstance().OpType_Add);
            #region Added
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {                
                // Built only when there are additions, and from stored rows alone, so the repeat
                // check covers stored ids plus those added earlier in this loop.
                Dictionary<string, Dictionary<string, int>> dicPlanGroupSublinkNames = InitSublinkNameDic(_sublinkdt);
                foreach (DataRow dr in dtAdd.Rows)
                {
                    DataRow row = _sublinkdt.NewRow();
                    string src1 = dr["src1"].ToString();
                    string src2 = dr["src2"].ToString();
                    string sublinkid = dr["sublinkid"].ToString();
                    row["src1"] = src1;
                    row["src2"] = src2;

                    if (_planDic != null && _planDic.ContainsKey(src1))
                    {
                        row["des1"] = _planDic[src1];
                    }
                    if (_unitDic != null && _unitDic.ContainsKey(src2))
                    {
                        row["des2"] = _unitDic[src2];
                    }
                    // The column is named sublinkId; the DataRow indexer falls back to a
                    // case-insensitive column match, so "sublinkid" reaches the same column.
                    row["sublinkid"] = dr["sublinkid"];
                    row["sublink1"] = dr["sublink1"];
                    row["sublink2"] = dr["sublink2"];
                    row["sublink3"] = dr["sublink3"];
                    row["sublink4"] = dr["sublink4"];
                    row["subdes1"] = dr["subdes1"];
                    row["subdes2"] = dr["subdes2"];
                    row["subdes3"] = dr["subdes3"];
                    row["subdes4"] = dr["subdes4"];
                    // Unlike units and keywords, an added sublink keeps the device from its own
                    // change record instead of inheriting its plan's.
                    row["device"] = dr["device"];
                    row["pause"] = dr["pause"];

                    row["RowState"] = BaseGlobalData.GetInstance().OpType_Add;
                    bool bHasRepeatNameForAdd = false;

                    string strSrc = string.Format("{0}_{1}", src1, src2);
                    Dictionary<string, Int32> dicInternalNames = null;
                    if (dicPlanGroupSublinkNames.TryGetValue(strSrc, out dicInternalNames))
                    {
                        // Uses the sublink id, not its text, as the repeat key within a plan and
                        // unit pair.
                        if (dicInternalNames.ContainsKey(sublinkid)) bHasRepeatNameForAdd = true;
                        else dicInternalNames.Add(sublinkid, 1);
                    }
                    else
                    {
                        dicInternalNames = new Dictionary<string, Int32>();
                        dicInternalNames.Add(sublinkid, 1);
                        dicPlanGroupSublinkNames.Add(strSrc, dicInternalNames);
                    }

                    // Flag is 1 on a repeated id or a failed input check, else 0.
                    bool bKeyCheckStateAdd = bHasRepeatNameForAdd || !AGEditorUtility.GetInstance().CheckInputInfo_Sublink(row);
                    row["CheckState"] = bKeyCheckStateAdd ? 1 : 0;
                    _sublinkdt.Rows.Add(row);
                }
            }
            #endregion

            // Key of plan, unit and sublink id, set after additions; a repeated triple makes the
            // assignment throw.
            _sublinkdt.PrimaryKey = new DataColumn[3] { _sublinkdt.Columns["src1"], _sublinkdt.Columns["src2"] ,_sublinkdt.Columns["sublinkId"]};
            
            #region Modifed
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Sublink, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {                
                foreach (DataRow dr in dtModify.Rows)
                {
                    // Looked up by plan, unit and sublink id; unknown triples are skipped.
                    DataRow row = _sublinkdt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["sublinkid"] });
                    if (row != null)
                    {
                        string opcolname = dr["opColName"].ToString();
                        string opvalue = dr["opValue"].ToString();
                        // The edit is written before the check below so the check sees the new
                        // value.
                        row[opcolname] = opvalue ; 
                        // Tries subdes1/sublink1 through subdes4/sublink4; an edit of "subdes3"
                        // matches when i is 3 and re-runs the check once, while an edit of pause
                        // matches nothing and keeps CheckState.
                        for (int i = 1; i < 5; ++i)
                        {
                            if ("subdes" + i.ToString() == opcolname || "sublink" + i.ToString() == opcolname)
                            {
                                row["CheckState"] = AGEditorUtility.GetInstance().CheckInputInfo_Sublink(row) ? 0: 1;
                                break;
                            }
                        }
                        
                        row["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                    }
                }
            }
            #endregion Modifed
            #region Deleted
            DataTable dtDel = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Sublink, BaseGlobalData.GetInstance().OpType_Del);
            if (dtDel != null && dtDel.Rows.Count > 0)
            {
                foreach (DataRow dr in dtDel.Rows)
                {
                    DataRow row = _sublinkdt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["sublinkId"] });
                    // Deleted sublinks are marked, not removed.
                    if (row != null) row["RowState"] = BaseGlobalData.GetInstance().OpType_Del;
                }
            }
            #endregion Deleted
        }

        /// <summary>
        /// Records which sublink ids exist under each "plan_unit" pair; unlike the keyword counter
        /// the inner value stays 1, since only presence is used. Empty ids are recorded too.
        /// </summary>
        private Dictionary<string, Dictionary<string, Int32>> InitSublinkNameDic(DataTable dt)
        {
            Dictionary<string, Dictionary<string, Int32>> planGroupAllSublinkNames = new Dictionary<string, Dictionary<string, int>>();
            if (dt != null && dt.Rows.Count > 0)
            {                
                foreach (DataRow row in dt.Rows)
                {
                    string strSrc1 = row["src1"].ToString();
                    string strSrc2 = row["src2"].ToString();
                    string sublinkId = row["sublinkId"].ToString();
                    string strSrc = string.Format("{0}_{1}", strSrc1, strSrc2);
                    Dictionary<string, Int32> dicInternal = null;
                    if (planGroupAllSublinkNames.TryGetValue(strSrc, out dicInternal))
                    {
                        if (!dicInternal.ContainsKey(sublinkId)) dicInternal.Add(sublinkId, 1);
                    }
                    else
                    {
                        dicInternal = new Dictionary<string, Int32>();
                        dicInternal.Add(sublinkId, 1);
                        planGroupAllSublinkNames.Add(strSrc, dicInternal);
                    }
                   
                }
            }
            return planGroupAllSublinkNames;
        }
        #endregion SublinkDataTable

        #region PhoneDataTable

        /// <summary>
        /// Fallback phone schema; it has no des1 or des2 columns.
        /// </summary>
        private DataTable GetDefPhoneDataTable()
        {
            DataTable ret = new DataTable();
            ret.Columns.Add("src1", typeof(long));
            ret.Columns.Add("src2", typeof(long));
            ret.Columns.Add("phoneId", typeof(long));
            ret.Columns.Add("phonenum", typeof(string));
            ret.Columns.Add("pause", typeof(int));
            ret.Columns.Add("device", typeof(int));
            ret.Columns.Add("status", typeof(string));
            return ret;
        }

        /// <summary>
        /// Phone loader. Added rows are flagged on a repeated phone id within the same plan and
        /// unit or a failed CheckInputInfo_Phone; only phonenum edits re-run the check.
        /// </summary>
        private void InitPhoneDataTableByAccInfo(NorraTor.Entity.ZallaBexInfo ai)
        {
            _phonedt = null;
            if (ai == null) return;
            AGBaseEntity.Entity.AGSmbDataTable sdt = new AGBaseEntity.Entity.AGSmbDataTable();
            _phonedt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetPhoneDataTable_NonEdit(ai.Accid, sdt).Table;
            sdt.ClearStringCache();
            if (_phonedt == null) _phonedt = GetDefPhoneDataTable();
            _phonedt.Columns.Add("RowState", typeof(int));
            _phonedt.Columns.Add("CheckState", typeof(string));

            _phonedt.AcceptChanges();

            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Phone, BaseGlobalData.GetInstance().OpType_Add);
            #region Added
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                // Built from stored phones only, and only when additions exist.
                Dictionary<string, Dictionary<string, int>> dicPlanGroupPhoneNames = InitPhoneNameDic(_phonedt);
                foreach (DataRow dr in dtAdd.Rows)
                {
                    DataRow row = _phonedt.NewRow();
                    string src1 = dr["src1"].ToString();
                    string src2 = dr["src2"].ToString();
                    string phoneid = dr["phoneid"].ToString();
                    row["src1"] = src1;
                    row["src2"] = src2;

                    if (_planDic != null && _planDic.ContainsKey(src1) && _phonedt.Columns.Contains("des1"))
                    {
                        // des1 and des2 are not columns of the fallback schema, so they are
                        // written only when the table has them.
                        row["des1"] = _planDic[src1];
                    }
                    if (_unitDic != null && _unitDic.ContainsKey(src2) && _phonedt.Columns.Contains("des2"))
                    {
                        row["des2"] = _unitDic[src2];
                    }
                    row["phoneid"] = dr["phoneid"];
                    row["phonenum"] = dr["phonenum"];
                    row["pause"] = dr["pause"];
                    // Added phones get device 1 regardless of their change record or their plan.
                    row["device"] = 1;
                    row["RowState"] = BaseGlobalData.GetInstance().OpType_Add;
                    bool bHasRepeatNameForAdd = false;

                    string strSrc = string.Format("{0}_{1}", src1, src2);
                    Dictionary<string, Int32> dicInternalNames = null;
                    if (dicPlanGroupPhoneNames.TryGetValue(strSrc, out dicInternalNames))
                    {
                        // A phone id already present under the same plan and unit, stored or added
                        // earlier, flags the row.
                        if (dicInternalNames.ContainsKey(phoneid)) bHasRepeatNameForAdd = true;
                        else dicInternalNames.Add(phoneid, 1);
                    }
                    else
                    {
                        dicInternalNames = new Dictionary<string, Int32>();
                        dicInternalNames.Add(phoneid, 1);
                        dicPlanGroupPhoneNames.Add(strSrc, dicInternalNames);
                    }

                    bool bKeyCheckStateAdd = bHasRepeatNameForAdd || !AGEditorUtility.GetInstance().CheckInputInfo_Phone(row);
                    row["CheckState"] = bKeyCheckStateAdd ? 1 : 0;
                    _phonedt.Rows.Add(row);
                }
            }
            #endregion

            // Key of plan, unit and phone id, set after additions; assigning it throws if an added
            // phone repeats a stored triple.
            _phonedt.PrimaryKey = new DataColumn[3] { _phonedt.Columns["src1"], _phonedt.Columns["src2"], _phonedt.Columns["phoneId"] };

            #region Modifed
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Phone, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {                
                foreach (DataRow dr in dtModify.Rows)
                {
                    // Looked up by the three ids; unknown triples are skipped.
                    DataRow row = _phonedt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["phoneid"] });
                    if (row != null)
                    {
                        string opcolname = dr["opColName"].ToString();
                        string opvalue = dr["opValue"].ToString();
                        row[opcolname] = opvalue;
                        if (opcolname == "phonenum")
                        {
                            // Only a change of the phone number re-runs the input check; other
                            // edits keep the row's CheckState.
                            row["CheckState"] = AGEditorUtility.GetInstance().CheckInputInfo_Phone(row) ? 0 : 1;
                        }
                        row["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                    }
                }
            }
            #endregion Modifed
            #region Deleted
            DataTable dtDel = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Phone, BaseGlobalData.GetInstance().OpType_Del);
            if (dtDel != null && dtDel.Rows.Count > 0)
            {
                foreach (DataRow dr in dtDel.Rows)
                {
                    DataRow row = _phonedt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["phoneId"] });
                    // Deleted phones stay in the table, marked only.
                    if (row != null) row["RowState"] = BaseGlobalData.GetInstance().OpType_Del;
                }
            }
            #endregion Deleted
        }

        /// <summary>
        /// Records the phone ids present under each "plan_unit" pair; only presence is used by the
        /// phone loader.
        /// </summary>
        private Dictionary<string, Dictionary<string, Int32>> InitPhoneNameDic(DataTable dt)
        {
            Dictionary<string, Dictionary<string, Int32>> planGroupAllPhoneNames = new Dictionary<string, Dictionary<string, int>>();
            if (dt != null && dt.Rows.Count > 0)
            {                
                foreach (DataRow row in dt.Rows)
                {
                    string strSrc1 = row["src1"].ToString();
                    string strSrc2 = row["src2"].ToString();
                    string phoneId = row["phoneId"].ToString();
                    string strSrc = string.Format("{0}_{1}", strSrc1, strSrc2);
                    Dictionary<string, Int32> dicInternal = null;
                    if (planGroupAllPhoneNames.TryGetValue(strSrc, out dicInternal))
                    {
                        if (!dicInternal.ContainsKey(phoneId)) dicInternal.Add(phoneId, 1);
                    }
                    else
                    {
                        dicInternal = new Dictionary<string, Int32>();
                        dicInternal.Add(phoneId, 1);
                        planGroupAllPhoneNames.Add(strSrc, dicInternal);
                    }

                }
            }
            return planGroupAllPhoneNames;
        }
        #endregion PhoneDataTable

        #region Image
        /// <summary>
        /// Fallback image schema; device is a string column here, while the other levels use an
        /// integer.
        /// </summary>
        private DataTable GetDefImageDataTable()
        {
            DataTable ret = new DataTable();
            ret.Columns.Add("src1", typeof(long));
            ret.Columns.Add("src2", typeof(long));
            ret.Columns.Add("imageid", typeof(long));
            ret.Columns.Add("link", typeof(string));
            ret.Columns.Add("imgurl", typeof(string));
            ret.Columns.Add("device", typeof(string));
            ret.Columns.Add("pause", typeof(int));
            ret.Columns.Add("status", typeof(string));

            return ret;
        }

        /// <summary>
        /// Image loader. Added rows are flagged on a repeated image id within the same plan and
        /// unit or a failed CheckInputInfo_Image.
        /// </summary>
        private void InitImageDataTableByAccInfo(NorraTor.Entity.ZallaBexInfo ai)
        {
            _imagedt = null;
            if (ai == null) return;
            AGBaseEntity.Entity.AGSmbDataTable sdt = new AGBaseEntity.Entity.AGSmbDataTable();
            _imagedt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetImageDataTable_NonEdit(ai.Accid, sdt).Table;
            sdt.ClearStringCache();
            if (_imagedt == null) _imagedt = GetDefImageDataTable();
            _imagedt.Columns.Add("RowState", typeof(int));
            _imagedt.Columns.Add("CheckState", typeof(string));

            _imagedt.AcceptChanges();

            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Image, BaseGlobalData.GetInstance().OpType_Add);
            #region Added
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                // Built from stored images only, and only when additions exist.
                Dictionary<string, Dictionary<string, int>> dicPlanGroupImageNames = InitImageNameDic(_imagedt);

                foreach (DataRow dr in dtAdd.Rows)
                {
                    DataRow row = _imagedt.NewRow();
                    string src1 = dr["src1"].ToString();
                    string src2 = dr["src2"].ToString();
                    string imageid = dr["imageid"].ToString();
                    row["src1"] = src1;
                    row["src2"] = src2;

                    if (_planDic != null && _planDic.ContainsKey(src1))
                    {
                        row["des1"] = _planDic[src1];
                    }
                    if (_unitDic != null && _unitDic.ContainsKey(src2))
                    {
                        row["des2"] = _unitDic[src2];
                    }
                    row["imageid"] = dr["imageid"];
                    row["link"] = dr["link"];
                    row["imgurl"] = dr["imgurl"];
                    // Added images keep the device from their own change record.
                    row["device"] = dr["device"];
                    row["pause"] = dr["pause"];

                    row["RowState"] = BaseGlobalData.GetInstance().OpType_Add;
                    bool bHasRepeatNameForAdd = false;

                    // The pair key is "plan_unit", as in the other name maps; the image id is the
                    // inner key.
                    string strSrc = string.Format("{0}_{1}", src1, src2);
                    Dictionary<string, Int32> dicInternalNames = null;
                    if (dicPlanGroupImageNames.TryGetValue(strSrc, out dicInternalNames))
                    {
                        if (dicInternalNames.ContainsKey(imageid)) bHasRepeatNameForAdd = true;
                        else dicInternalNames.Add(imageid, 1);
                    }
                    else
                    {
                        dicInternalNames = new Dictionary<string, Int32>();
                        dicInternalNames.Add(imageid, 1);
                        dicPlanGroupImageNames.Add(strSrc, dicInternalNames);
                    }

                    bool bKeyCheckStateAdd = bHasRepeatNameForAdd || !AGEditorUtility.GetInstance().CheckInputInfo_Image(row);
                    row["CheckState"] = bKeyCheckStateAdd ? 1 : 0;
                    _imagedt.Rows.Add(row);
                }
            }
            #endregion

            // Key of plan, unit and image id, set after additions; a repeated triple makes the
            // assignment throw.
            _imagedt.PrimaryKey = new DataColumn[3] { _imagedt.Columns["src1"], _imagedt.Columns["src2"], _imagedt.Columns["imageid"] };

            #region Modifed
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Image, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {                
                foreach (DataRow dr in dtModify.Rows)
                {
                    DataRow row = _imagedt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["imageid"] });
                    if (row != null)
                    {
                        string opcolname = dr["opColName"].ToString();
                        string opvalue = dr["opValue"].ToString();
                        row[opcolname] = opvalue;
                        // Any image edit sets CheckState to 0 without running
                        // CheckInputInfo_Image, which clears a flag set earlier for that row.
                        row["CheckState"] = 0;
                        row["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;
                    }
                }
            }
            #endregion Modifed
            #region Deleted
            DataTable dtDel = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Image, BaseGlobalData.GetInstance().OpType_Del);
            if (dtDel != null && dtDel.Rows.Count > 0)
            {
                foreach (DataRow dr in dtDel.Rows)
                {
                    DataRow row = _imagedt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["imageid"] });
                    // Deleted images are marked, not removed.
                    if (row != null) row["RowState"] = BaseGlobalData.GetInstance().OpType_Del;
                }
            }
            #endregion Deleted
        }

        /// <summary>
        /// Records the image ids present under each "plan_unit" pair for the repeat check in the
        /// image loader.
        /// </summary>
        private Dictionary<string, Dictionary<string, Int32>> InitImageNameDic(DataTable dt)
        {
            Dictionary<string, Dictionary<string, Int32>> planGroupAllImageNames = new Dictionary<string, Dictionary<string, int>>();
            if (dt != null && dt.Rows.Count > 0)
            {                
                foreach (DataRow row in dt.Rows)
                {
                    string strSrc1 = row["src1"].ToString();
                    string strSrc2 = row["src2"].ToString();
                    string imageId = row["imageid"].ToString();
                    string strSrc = string.Format("{0}_{1}", strSrc1, strSrc2);
                    Dictionary<string, Int32> dicInternal = null;
                    if (planGroupAllImageNames.TryGetValue(strSrc, out dicInternal))
                    {
                        if (!dicInternal.ContainsKey(imageId)) dicInternal.Add(imageId, 1);
                    }
                    else
                    {
                        dicInternal = new Dictionary<string, Int32>();
                        dicInternal.Add(imageId, 1);
                        planGroupAllImageNames.Add(strSrc, dicInternal);
                    }

                }
            }
            return planGroupAllImageNames;
        }
        #endregion Image

        #region UI对照重构
        #region Member
        /// <summary>
        /// Set only by the plan _DPK loader; it stays null when the id-keyed loaders are used.
        /// </summary>
        private AGBaseDao.Entity.DaoDt planDaoDt = null;

        /// <summary>
        /// Exposes the data layer's plan result, error table and name cache after a _DPK load, or
        /// null otherwise.
        /// </summary>
        public AGBaseDao.Entity.DaoDt PlanDaoDt
        {
            get { return planDaoDt; }
        }
        /// <summary>
        /// Set only by the unit _DPK loader.
        /// </summary>
        private AGBaseDao.Entity.DaoDt unitDaoDt = null;

        public AGBaseDao.Entity.DaoDt UnitDaoDt
        {
            get { return unitDaoDt; }
        }
        /// <summary>
        /// Set only by the keyword _DPK loader.
        /// </summary>
        private AGBaseDao.Entity.DaoDt keywordDaoDt = null;

        public AGBaseDao.Entity.DaoDt KeywordDaoDt
        {
            get { return keywordDaoDt; }
        }
        private AGBaseDao.Entity.DaoDt ideaDaoDt = null;
        private AGBaseDao.Entity.DaoDt sublinkDaoDt = null;
        private AGBaseDao.Entity.DaoDt phoneDaoDt = null;
        private AGBaseDao.Entity.DaoDt imageDaoDt = null;
        #endregion Member

        #region DPK
        /// <summary>
        /// Name-keyed plan loader. Stored plans come from a DaoDt whose ResultTable becomes Plandt.
        /// Pending additions are merged unless their name clashes, ignoring case, with a plan
        /// already present; clashing rows go to the error table. Modifications are applied through
        /// the plan id to name map. No RowState or CheckState columns are added.
        /// </summary>
        private void InitPlanDataTableByAccInfo_DPK(NorraTor.Entity.ZallaBexInfo ai)
        {
            _plandt = null;
            if (ai == null) return;
            planDaoDt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetPlanDt(ai.Accid);
            // _plandt is the same object as planDaoDt.ResultTable, so the rows removed below
            // through ResultTable also leave Plandt.
            _plandt = planDaoDt.ResultTable;
            if (_plandt == null) _plandt = GetDefPlanDataTable();
            _plandt.CaseSensitive = true;
            // The plan name is the key, so plans are found by name instead of id from here on.
            _plandt.PrimaryKey = new DataColumn[1] { _plandt.Columns["des1"] };
            //初始化成功并且修改数据库，用于导出
            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Plan, BaseGlobalData.GetInstance().OpType_Add);
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                List<DataRow> dtDel = new List<DataRow>();
                foreach (DataRow dr in dtAdd.Rows)
                {
                    // An addition whose exact name is already present is skipped without any note,
                    // keeping the stored row.
                    DataRow row = _plandt.Rows.Find(dr["des1"].ToString());
                    if (row != null)
                    {
                    }
                    else
                    {
                        DataRow newdr = _plandt.NewRow();
                        newdr["src1"] = dr["src1"];
                        newdr["des1"] = dr["des1"];
                        newdr["pause"] = dr["pause"];
                        newdr["budget"] = dr["budget"];
                        newdr["beginTime"] = dr["beginTime"];
                        newdr["endTime"] = dr["endTime"];                        
                        newdr["regionTarget"] = dr["regionTarget"];
                        newdr["schedule"] = dr["schedule"];
                        newdr["excludeIp"] = dr["excludeIp"];
                        newdr["priceRatio"] = dr["priceRatio"];
                        newdr["negativeWords"] = dr["negativeWords"];
                        newdr["exactNegativeWords"] = dr["exactNegativeWords"];
                        newdr["negativeWordsCount"] = dr["negativeWordsCount"];
                        newdr["exactNegativeWordsCount"] = dr["exactNegativeWordsCount"];
                        newdr["showProb"] = dr["showProb"];

                        string src1 = Convert.ToString(newdr["des1"]);
                        string src1temp = src1.ToLower();
                        // PlanCache holds lower-cased names, so "Brand" stored and "brand" added
                        // are a clash even though the case-sensitive Find above did not match
                        // them.
                        if (!planDaoDt.PlanCache.ContainsKey(src1temp))
                        {
                            planDaoDt.PlanCache.Add(src1temp, src1);                        
                            _plandt.Rows.Add(newdr);
                        }
                        else
                        {
                            NorraTor.Function.CLLog.Error(string.Format("增加表中有重复的计划:{0}", src1));
                            // On a clash the added plan and the existing plan both go to ErrTable,
                            // and the existing plan is queued for removal. For stored "Brand" and
                            // added "brand", neither ends up in the result table.
                            planDaoDt.ErrTable.Rows.Add(newdr.ItemArray);
                            DataRow deldr = planDaoDt.ResultTable.Rows.Find(new object[] { planDaoDt.PlanCache[src1temp] });
                            if(deldr != null)
                            {
                                if (!dtDel.Contains(deldr)) dtDel.Add(deldr);
                                planDaoDt.ErrTable.Rows.Add(deldr.ItemArray);
                            }
                            else
                                NorraTor.Function.CLLog.Error(string.Format("在本地库里重复计划:{0}", planDaoDt.PlanCache[src1temp]));
                        }
                    }
                }
                // Removal happens after the loop so the rows being enumerated are not changed
                // during iteration; each queued row is copied to ErrTable again before it is
                // removed.
                foreach(DataRow row in dtDel)
                {
                    planDaoDt.ErrTable.Rows.Add(row.ItemArray);
                    planDaoDt.ResultTable.Rows.Remove(row);
                }
            }
            // Rebuilt after additions and removals but before modifications, so edit records can
            // turn a plan id into the name that is the table's key.
            InitInnerPlanDic(_plandt);
            //Modify
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid,BaseGlobalData.GetInstance().Level_Plan, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {
                foreach (DataRow dr in dtModify.Rows)
                {
                    string src1 = dr["src1"].ToString();
                    string src1key = null;
                    // Modification records carry the plan id; the map gives the current name,
                    // which is the key used for Find.
                    if (_planDic.TryGetValue(src1, out src1key))
                    {
                        DataRow row = _plandt.Rows.Find(new object[] { src1key });
                        if (row != null)
                        {
                            string opcolname = dr["opColName"].ToString();
                            string opvalue = dr["opValue"].ToString();
                            if ("budget" == opcolname)
                            {
                                double dblNewBudget = 0.0;
                                double.TryParse(opvalue, out dblNewBudget);
                                row[opcolname] = dblNewBudget;
                            }
                            else if ("beginTime" == opcolname || "endTime" == opcolname)
                            {
                                DateTime dtNewBeginTime = DateTime.MinValue;
                                DateTime.TryParse(opvalue, out dtNewBeginTime);
                                row[opcolname] = dtNewBeginTime;
                            }
                            else if ("showProb" == opcolname)
                            {
                                Int32 iNewShowProb = 0;
                                Int32.TryParse(opvalue, out iNewShowProb);
                                row[opcolname] = iNewShowProb;
                            }
                            else
                            {
                                row[opcolname] = opvalue;
                                // After a rename the map is updated so later records for the same
                                // id find the row under its new name.
                                if ("des1" == opcolname) _planDic[src1] = opvalue;                                
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Name-keyed unit loader. Units are keyed by plan id plus unit name. An addition clashing,
        /// ignoring case, with a unit of the same plan name goes to the error table together with
        /// the unit it clashes with, which is then removed.
        /// </summary>
        private void InitUnitDataTableByAccInfo_DPK(NorraTor.Entity.ZallaBexInfo ai)
        {
            _unitdt = null;
            if (ai == null) return;
            unitDaoDt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetUnitDt(ai.Accid);
            _unitdt = unitDaoDt.ResultTable;            
            if (_unitdt == null) _unitdt = GetDefUnitDataTable();
            _unitdt.CaseSensitive = true;
            // Two-column key of plan id and unit name; Find below passes them in that order.
            _unitdt.PrimaryKey = new DataColumn[2] { _unitdt.Columns["src1"] , _unitdt.Columns["des2"]};
            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Group, BaseGlobalData.GetInstance().OpType_Add);
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                List<DataRow> unitErrlist = new List<DataRow>();
                foreach (DataRow dr in dtAdd.Rows)
                {
                    // An addition whose plan id and exact name already exist is skipped without
                    // any note.
                    DataRow row = _unitdt.Rows.Find(new object[]{dr["src1"],dr["des2"]});
                    if (row != null)
                    {
                    }
                    else
                    {
                        DataRow newdr = _unitdt.NewRow();
                        string src1 = dr["src1"].ToString();
                        newdr["src1"] = src1;
                        if (_planDic != null && _planDic.ContainsKey(src1))
                            newdr["des1"] = _planDic[src1];
                        newdr["src2"] = dr["src2"];
                        newdr["des2"] = dr["des2"];
                        newdr["pause"] = dr["pause"];
                        newdr["maxPrice"] = dr["maxPrice"];
                        newdr["negativeWords"] = dr["negativeWords"];
                        newdr["negativeWordsCount"] = dr["negativeWordsCount"];
                        newdr["exactNegativeWords"] = dr["exactNegativeWords"];
                        newdr["exactNegativeWordsCount"] = dr["exactNegativeWordsCount"];

                        string src1Temp = Convert.ToString(newdr["des1"]);
                        string src1key = src1Temp.ToLower();
                        string src2 = Convert.ToString(newdr["des2"]);
                        string src2key = src2.ToLower();
                        // UnitCache is nested: lower-cased plan name, then lower-cased unit name,
                        // mapping to the stored unit name. With plan "Shoes" holding unit "Kids",
                        // an added "kids" under the same plan is a clash.
                        if (!unitDaoDt.UnitCache.ContainsKey(src1key) ||
                            !unitDaoDt.UnitCache[src1key].ContainsKey(src2key))
                        {
                            if (!unitDaoDt.UnitCache.ContainsKey(src1key)) unitDaoDt.UnitCache.Add(src1key, new Dictionary<string, string>());
                            // The outer entry is created on first use, then the new unit's name is
                            // recorded so later additions in this loop clash with it too.
                            unitDaoDt.UnitCache[src1key].Add(src2key, src2);
                            _unitdt.Rows.Add(newdr);
                        }
                        else
                        {
                            NorraTor.Function.CLLog.Error(string.Format("增加表中有重复的单元:{0}\t{1}", src1Temp, src2));
                            unitDaoDt.ErrTable.Rows.Add(newdr.ItemArray);

                            // The clashing existing row is looked up with the plan ID held in the
                            // key's first column. The log below records the case where no row is
                            // found.
                            DataRow deldr = _unitdt.Rows.Find(new object[]{newdr["src1"], unitDaoDt.UnitCache[src1key][src2key]});
                            if(deldr != null)
                            {
                                if (!unitErrlist.Contains(deldr)) unitErrlist.Add(deldr);
                                unitDaoDt.ErrTable.Rows.Add(deldr.ItemArray);
                            }
                            else
                            {
                                NorraTor.Function.CLLog.Error(string.Format("在本地库里重复单元:{0}\t{1}", src1Temp, src2));
                            }                            
                        }
                    }
                }

                // Clashing stored units are removed after the loop, each copied to ErrTable again
                // first.
                foreach(DataRow row in unitErrlist)
                {
                    unitDaoDt.ErrTable.Rows.Add(row.ItemArray);
                    unitDaoDt.ResultTable.Rows.Remove(row);
                }
            }
            // Rebuilt before the modify pass so unit ids can be turned into the name that forms
            // part of the key.
            InitInnerUnitDic(_unitdt);
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Group, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {
                foreach (DataRow dr in dtModify.Rows)
                {
                    string src2 = dr["src2"].ToString();
                    string src2key = null;                    
                    if (_unitDic.TryGetValue(src2, out src2key))
                    {
                        // The row is found by plan id from the record and the unit name from the
                        // map.
                        DataRow row = _unitdt.Rows.Find(new object[] { dr["src1"], src2key });
                        if (row != null)
                        {
                            string opcolname = dr["opColName"].ToString();
                            string opvalue = dr["opValue"].ToString();
                            if ("maxPrice" == opcolname)
                            {
                                double dblMaxPrice = 0.0;
                                double.TryParse(opvalue, out dblMaxPrice);
                                row[opcolname] = dblMaxPrice;
                            }
                            else
                            {
                                row[opcolname] = opvalue;
                                // Renames update the map so later edits of the same unit id still
                                // find it.
                                if ("des2" == opcolname) _unitDic[src2] = opvalue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Name-keyed keyword loader. Keywords are keyed by plan id, unit id and keyword text. An
        /// addition matching a row already present sends that row to the error table and removes
        /// it, and the addition itself is dropped. Modifications are applied through the keyword id
        /// to text map.
        /// </summary>
        private void InitKeywordDataTableByAccInfo_DPK(NorraTor.Entity.ZallaBexInfo ai)
        {
            _keyworddt = null;
            if (ai == null) return;
            Stopwatch sw = Stopwatch.StartNew();
            // bSe is false when ai.SE equals 1 and true for any other value; it is passed on to
            // the data layer load.
            bool bSe = ai.SE == 1 ? false : true;
            keywordDaoDt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetKeywordDt(ai.Accid, bSe);
            _keyworddt = keywordDaoDt.ResultTable;
            sw.Stop();
            NorraTor.Function.CLLog.Error("InitKeywordDataTableByAccInfo_DPK:" + sw.Elapsed.TotalSeconds);
            if (_keyworddt == null) _keyworddt = GetDefKeywordDataTable();
            // Key is plan id, unit id and keyword text; unlike the other _DPK loaders
            // CaseSensitive is not set here.
            _keyworddt.PrimaryKey = new DataColumn[3] { _keyworddt.Columns["src1"], _keyworddt.Columns["src2"] , _keyworddt.Columns["des3"]};
            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Keyword, BaseGlobalData.GetInstance().OpType_Add);
            #region Added
            // Rows are removed only after the addition loop. A stored row matched by several
            // pending additions is queued only once, because removing a row that is already gone
            // throws.
            List<DataRow> delList = new List<DataRow>();
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                foreach (DataRow dr in dtAdd.Rows)
                {
                    DataRow row = _keyworddt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["des3"] });
                    if (row != null)
                    {
                        keywordDaoDt.ErrTable.Rows.Add(row.ItemArray);
                        // The matched row's values go to ErrTable and the row is queued for
                        // removal. The pending addition is not added anywhere, so after the loop
                        // neither copy remains in Keyworddt.
                        if (!delList.Contains(row)) delList.Add(row);
                    }
                    else
                    {
                        DataRow newdr = _keyworddt.NewRow();
                        string src1 = Convert.ToString(dr["src1"]);
                        string src2 = Convert.ToString(dr["src2"]);
                        newdr["src1"] = src1;
                        newdr["src2"] = src2;
                        if (_planDic != null && _planDic.ContainsKey(src1))
                            newdr["des1"] = _planDic[src1];
                        if (_unitDic != null && _unitDic.ContainsKey(src2))
                            newdr["des2"] = _unitDic[src2];
                        newdr["src3"] = dr["src3"];
                        newdr["des3"] = dr["des3"];
                        newdr["matchType"] = dr["matchType"];
                        newdr["pause"] = dr["pause"];
                        newdr["price"] = dr["price"];
                        newdr["trackingUrl"] = dr["trackingUrl"];
                        newdr["quality"] = 0;
                        newdr["mobilequality"] = 0;
                        newdr["mobileDestinationUrl"] = dr["mobileDestinationUrl"];

                        string des3 = newdr["des3"].ToString();
                        // Quotes in the keyword are doubled for the filter expression, so "kid's"
                        // becomes 'kid''s'. src1 and src2 are written without quotes and must be
                        // numeric for the expression to parse.
                        DataRow[] rows = keywordDaoDt.ErrTable.Select(string.Format("src1={0} and src2={1} and des3='{2}'", src1, src2, des3.Replace("'", "''")));
                        if (rows != null && rows.Length > 0)
                        {
                            // An addition matching a row already sent to ErrTable goes to ErrTable
                            // as well instead of into the result table.
                            keywordDaoDt.ErrTable.Rows.Add(newdr.ItemArray);
                        }
                        else
                        {
                            _keyworddt.Rows.Add(newdr);
                        }
                    }
                }
                foreach (DataRow row in delList)
                {
                    // Removed after the loop so the rows being enumerated are not changed during
                    // iteration.
                    _keyworddt.Rows.Remove(row);
                }
            }
            #endregion Added
            // Rebuilt before the modify pass so keyword ids can be turned into the text that forms
            // part of the key.
            InitInnerKeywordDic(_keyworddt);
            #region Modified
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid,BaseGlobalData.GetInstance().Level_Keyword, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {
                foreach (DataRow dr in dtModify.Rows)
                {
                    string src3 = dr["src3"].ToString();
                    string src3key = null;
                    if (_keywordDic.TryGetValue(src3, out src3key))
                    {
                        // Found by plan and unit id from the record and the keyword text from the
                        // map.
                        DataRow row = _keyworddt.Rows.Find(new object[] { dr["src1"], dr["src2"], src3key });
                        if (row != null)
                        {
                            string opcolname = dr["opColName"].ToString();
                            string opvalue = dr["opValue"].ToString();
                            if ("price" == opcolname)
                            {
                                double keywordprice = 0.0;
                                double.TryParse(opvalue, out keywordprice);
                                row[opcolname] = keywordprice;
                            }
                            else
                            {
                                row[opcolname] = opvalue;
                                // Keeps the map in step with a text change so later edits to the
                                // same keyword id find the row.
                                if ("des3" == opcolname) _keywordDic[src3] = opvalue;
                            }
                        }
                    }
                }
            }
            #endregion Modified
        }
        
        /// <summary>
        /// Maps keyword id to keyword text from the final table; for a repeated id the first row
        /// wins, and the map stays null when the table is empty.
        /// </summary>
        private void InitInnerKeywordDic(DataTable keyworddt)
        {
            _keywordDic = null;
            if(keyworddt != null && keyworddt.Rows.Count > 0)
            {
                foreach(DataRow dr in keyworddt.Rows)
                {
                    string key = dr["src3"].ToString();
                    string value = dr["des3"].ToString();
                    if (_keywordDic == null) _keywordDic = new Dictionary<string, string>();
                    if (!_keywordDic.ContainsKey(key))
                        _keywordDic.Add(key, value);
                }
            }
        }

        /// <summary>
        /// Creative loader used with the name-keyed path, yet keyed by plan, unit and creative id.
        /// Additions with a key already present are skipped; modifications are applied only for
        /// creative ids found in _ideaDic.
        /// </summary>
        private void InitCreativeDataTableByAccInfo_DPK(NorraTor.Entity.ZallaBexInfo ai)
        {
            _creativedt = null;
            if (ai == null) return;
            // Uses the overload that returns the table directly; no RowState or CheckState columns
            // are added.
            _creativedt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetIdeaDataTable_NonEdit(ai.Accid);
            if (_creativedt == null) _creativedt = GetDefCreativeDataTable();
            _creativedt.CaseSensitive = true;
            // Set before the additions here, so Find can skip an added creative whose ids are
            // already present.
            _creativedt.PrimaryKey = new DataColumn[3] { _creativedt.Columns["src1"], _creativedt.Columns["src2"], _creativedt.Columns["src3"] };
            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Idea, BaseGlobalData.GetInstance().OpType_Add);
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                foreach (DataRow dr in dtAdd.Rows)
                {
                    DataRow row = _creativedt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["src3"] });
                    if(row != null)
                    {
                    }
                    else
                    {
                        DataRow newdr = _creativedt.NewRow();
                        string src1 = dr["src1"].ToString();
                        string src2 = dr["src2"].ToString();
                        newdr["src1"] = src1;
                        newdr["src2"] = src2;
                        if (_planDic != null && _planDic.ContainsKey(src1))
                            newdr["des1"] = _planDic[src1];
                        if (_unitDic != null && _unitDic.ContainsKey(src2))
                            newdr["des2"] = _unitDic[src2];
                        newdr["src3"] = dr["src3"];
                        newdr["des3"] = dr["des3"];
                        newdr["des4"] = dr["des4"];
                        newdr["des5"] = dr["des5"];
                        newdr["url"] = dr["url"];
                        newdr["displayUrl"] = dr["displayUrl"];
                        newdr["mobileDestinationUrl"] = dr["mobileDestinationUrl"];
                        newdr["mobileDisplayUrl"] = dr["mobileDisplayUrl"];
                        newdr["pause"] = dr["pause"];
                        _creativedt.Rows.Add(newdr);
                    }
                }
            }
            // Built after additions so creatives added from the change log can be edited too.
            InitInnerIdeaDic(_creativedt);
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Idea, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {
                foreach (DataRow dr in dtModify.Rows)
                {
                    string src3 = dr["src3"].ToString();
                    string src3key = null;
                    if (_ideaDic.TryGetValue(src3, out src3key))
                    {
                        // The map only decides whether the record is applied; the row itself is
                        // found by the record's three ids.
                        DataRow row = _creativedt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["src3"] });
                        if (row != null)
                        {
                            string opcolname = dr["opColName"].ToString();
                            string opvalue = dr["opValue"].ToString();
                            row[opcolname] = opvalue;
                            // A change of des3 is mirrored in the map, although lookups here use
                            // ids.
                            if ("des3" == opcolname)  _ideaDic[src3] = opvalue;                            
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Maps creative id to des3 from the final table; the first row wins for a repeated id, and
        /// the map stays null for an empty table.
        /// </summary>
        private void InitInnerIdeaDic(DataTable ideadt)
        {
            _ideaDic = null;
            if (ideadt != null && ideadt.Rows.Count > 0)
            {
                foreach (DataRow dr in ideadt.Rows)
                {
                    string key = dr["src3"].ToString();
                    string value = dr["des3"].ToString();
                    if (_ideaDic == null) _ideaDic = new Dictionary<string, string>();
                    if (!_ideaDic.ContainsKey(key))
                        _ideaDic.Add(key, value);
                }
            }
        }
        /// <summary>
        /// Sublink loader for the name-keyed path. Added rows carry only the first link and
        /// description with ids, pause and device, without names or RowState. Edits are matched by
        /// plan, unit and sublink id, then the table is re-keyed by plan, unit, first description
        /// and device.
        /// </summary>
        private void InitSublinkDataTableByAccInfo_DPK(NorraTor.Entity.ZallaBexInfo ai)
        {
            _sublinkdt = null;
            if (ai == null) return;
            AGBaseEntity.Entity.AGSmbDataTable sdt = new AGBaseEntity.Entity.AGSmbDataTable();
            _sublinkdt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetSublinkDataTable_NonEdit(ai.Accid, sdt).Table;
            sdt.ClearStringCache();
            if (_sublinkdt == null) _sublinkdt = GetDefSublinkDataTable();            
            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Sublink, BaseGlobalData.GetInstance().OpType_Add);
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                foreach (DataRow dr in dtAdd.Rows)
                {
                    DataRow row = _sublinkdt.NewRow();
                    string src1 = dr["src1"].ToString();
                    string src2 = dr["src2"].ToString();
                    string sublinkid = dr["sublinkid"].ToString();
                    row["src1"] = src1;
                    row["src2"] = src2;
                    row["sublinkid"] = dr["sublinkid"];
                    row["sublink1"] = dr["sublink1"];
                    row["subdes1"] = dr["subdes1"];
                    row["pause"] = dr["pause"];                                       
                    row["device"] = dr["device"];
                    _sublinkdt.Rows.Add(row);
                }
            }
            // This id key exists only so the modify pass can use Rows.Find; it is replaced at the
            // end of the method.
            _sublinkdt.PrimaryKey = new DataColumn[3] { _sublinkdt.Columns["src1"],  _sublinkdt.Columns["src2"],_sublinkdt.Columns["sublinkId"] };
            //Modified
            #region Modifed
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Sublink, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {
                foreach (DataRow dr in dtModify.Rows)
                {
                    DataRow row = _sublinkdt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["sublinkid"] });
                    if (row != null)
                    {
                        string opcolname = dr["opColName"].ToString();
                        string opvalue = dr["opValue"].ToString();
                        // Edits are written as raw text with no input check.
                        row[opcolname] = opvalue;                        
                    }
                }
            }
            #endregion Modifed
            // Re-keying requires each plan, unit, first description and device combination to be
            // unique over all rows, or the assignment throws; later callers find sublinks by these
            // four values.
            _sublinkdt.PrimaryKey = new DataColumn[4] { _sublinkdt.Columns["src1"], _sublinkdt.Columns["src2"], _sublinkdt.Columns["subdes1"] ,_sublinkdt.Columns["device"]};
           
        }
        /// <summary>
        /// Phone loader for the name-keyed path. Additions are appended with names, number and
        /// pause, edits are matched by plan, unit and phone id, then the table is re-keyed by plan
        /// and unit alone.
        /// </summary>
        private void InitPhoneDataTableByAccInfo_DPK(NorraTor.Entity.ZallaBexInfo ai)
        {
            _phonedt = null;
            if (ai == null) return;
            AGBaseEntity.Entity.AGSmbDataTable sdt = new AGBaseEntity.Entity.AGSmbDataTable();
            _phonedt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetPhoneDataTable_NonEdit(ai.Accid, sdt).Table;
            sdt.ClearStringCache();
            if (_phonedt == null) _phonedt = GetDefPhoneDataTable();            
            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Phone, BaseGlobalData.GetInstance().OpType_Add);
            #region Added
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
               Dictionary<string, Dictionary<string, int>> dicPlanGroupPhoneNames = InitPhoneNameDic(_phonedt);
                foreach (DataRow dr in dtAdd.Rows)
                {
                    DataRow row = _phonedt.NewRow();
                    string src1 = dr["src1"].ToString();
                    string src2 = dr["src2"].ToString();
                    string phoneid = dr["phoneid"].ToString();
                    row["src1"] = src1;
                    row["src2"] = src2;

                    if (_planDic != null && _planDic.ContainsKey(src1))
                    {
                        row["des1"] = _planDic[src1];
                    }
                    if (_unitDic != null && _unitDic.ContainsKey(src2))
                    {
                        row["des2"] = _unitDic[src2];
                    }
                    row["phoneid"] = dr["phoneid"];
                    row["phonenum"] = dr["phonenum"];
                    row["pause"] = dr["pause"];
                    
                    _phonedt.Rows.Add(row);
                }
            }
            #endregion
            // Temporary id key that lets the modify pass find rows; it is replaced below.
            _phonedt.PrimaryKey = new DataColumn[3] { _phonedt.Columns["src1"], _phonedt.Columns["src2"], _phonedt.Columns["phoneId"] };
            #region Modifed
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Phone, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {
                foreach (DataRow dr in dtModify.Rows)
                {
                    DataRow row = _phonedt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["phoneid"] });
                    if (row != null)
                    {
                        string opcolname = dr["opColName"].ToString();
                        string opvalue = dr["opValue"].ToString();
                        row[opcolname] = opvalue;                        
                    }
                }
            }
            #endregion Modifed
            // Final key of plan and unit id only, so each plan and unit pair may hold one phone; a
            // second phone in the same pair makes the assignment throw.
            _phonedt.PrimaryKey = new DataColumn[2] { _phonedt.Columns["src1"], _phonedt.Columns["src2"] };
        }
        /// <summary>
        /// Image loader for the name-keyed path. Additions keep their own device, edits are matched
        /// by plan, unit and image id, then the table is re-keyed with device in place of the image
        /// id.
        /// </summary>
        private void InitImageDataTableByAccInfo_DPK(NorraTor.Entity.ZallaBexInfo ai)
        {
            _imagedt = null;
            if (ai == null) return;
            AGBaseEntity.Entity.AGSmbDataTable sdt = new AGBaseEntity.Entity.AGSmbDataTable();
            _imagedt = AGBaseDao.Utils.CommonDaoUtil.GetInstance().GetImageDataTable_NonEdit(ai.Accid, sdt).Table;
            sdt.ClearStringCache();
            if (_imagedt == null) _imagedt = GetDefImageDataTable();            
            AGBaseDao.BaseDBCommand basedb = new AGBaseDao.BaseDBCommand();
            DataTable dtAdd = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Image, BaseGlobalData.GetInstance().OpType_Add);
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                foreach (DataRow dr in dtAdd.Rows)
                {
                    DataRow row = _imagedt.NewRow();
                    string src1 = dr["src1"].ToString();
                    string src2 = dr["src2"].ToString();
                    string imageid = dr["imageid"].ToString();
                    row["src1"] = src1;
                    row["src2"] = src2;

                    if (_planDic != null && _planDic.ContainsKey(src1))
                    {
                        row["des1"] = _planDic[src1];
                    }
                    if (_unitDic != null && _unitDic.ContainsKey(src2))
                    {
                        row["des2"] = _unitDic[src2];
                    }
                    row["imageid"] = dr["imageid"];
                    row["link"] = dr["link"];
                    row["imgurl"] = dr["imgurl"];
                    row["device"] = dr["device"];
                    row["pause"] = dr["pause"];
                    
                    _imagedt.Rows.Add(row);
                }
            }
            // Temporary id key used only by the modify pass below.
            _imagedt.PrimaryKey = new DataColumn[3] { _imagedt.Columns["src1"], _imagedt.Columns["src2"], _imagedt.Columns["imageid"] };
            #region Modifed
            DataTable dtModify = basedb.GetAllAddInfo(ai.Accid, BaseGlobalData.GetInstance().Level_Image, BaseGlobalData.GetInstance().OpType_Modify);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {
                foreach (DataRow dr in dtModify.Rows)
                {
                    DataRow row = _imagedt.Rows.Find(new object[] { dr["src1"], dr["src2"], dr["imageid"] });
                    if (row != null)
                    {
                        string opcolname = dr["opColName"].ToString();
                        string opvalue = dr["opValue"].ToString();
                        row[opcolname] = opvalue;                        
                    }
                }
            }
            #endregion Modifed
            // Final key of plan, unit and device, so each plan and unit pair may hold one image
            // per device value; a repeat makes the assignment throw.
            _imagedt.PrimaryKey = new DataColumn[3] { _imagedt.Columns["src1"], _imagedt.Columns["src2"], _imagedt.Columns["device"] };
        }
        #endregion
        #endregion 
    }
}
