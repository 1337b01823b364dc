/*
 * Exports an advertising account's plans, units, keywords and creatives to a file on a background
 * thread. Prepare_Export picks the source tables, either the editor's global ones for the current
 * account or ones built for another account, wraps them in DataViews, and starts an STA worker
 * that runs Export. Export dispatches on ExportLevel. The account level writes one tab-separated
 * text file whose lines nest each plan's units, creatives and keywords. Each other level fills a
 * DataTable and copies it into a single SpreadsheetGear worksheet saved as .xlsx or .xls.
 * Afterwards the views are dropped and ExportCompleted is raised.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using SpreadsheetGear.Data;
using NorraTor.Entity;
using NorraTor.Function;
using AGBidHelper;
using System.IO;

namespace TeltaLix.Editor
{

    /// <summary>
    /// Settings and the four views live in instance fields that the worker thread reads, so they
    /// are set by the properties and Prepare_Export before the worker starts and reset by Export
    /// when it ends.
    /// </summary>
    public class AccDataExportController
    {
        #region 变量定义
        /// <summary>
        /// Raised with no arguments at the end of every Export run, including after an export error
        /// that was logged. It runs on the worker thread, so a Windows Forms handler has to marshal
        /// to the UI thread before touching controls.
        /// </summary>
        public event ExportCompletedDelegate ExportCompleted;

        /// <summary>
        /// Views over the plan, unit, keyword and creative tables. Only each view's Table is read,
        /// so view filters play no part, and all four are null outside an export run.
        /// </summary>
        private DataView planDataView = null;
        private DataView groupDataView = null;
        private DataView keywordDataView = null;
        private DataView ideaDataView = null;
        private DataTable groupDataTable = null;
        private DataTable planDataTable = null;
        private DataTable keywordDataTable = null;
        private DataTable ideaDataTable = null;
        /// <summary>
        /// When false, rows whose RowState equals BaseGlobalData's OpType_Del are skipped at every
        /// level; when true they are exported like any other row.
        /// </summary>
        private bool isContainLocalDelData = false;
        /// <summary>
        /// Written only into the account column of the tab-separated account export; the
        /// spreadsheet exports don't use it.
        /// </summary>
        private string accName = "";

        private Thread thread=null;
        private Thread prepareThread = null;

        private bool isUserCancel=true;
        private string saveFileName = "";
        private Level exportLevel = Level.Account;
        /// <summary>
        /// True when the export reads BaseGlobalData's tables; Export uses it to decide whether the
        /// source tables may be cleared afterwards.
        /// </summary>
        private bool bCurAccount = true;

        public enum AccountType { Baidu, Qihoo };
        private AccountType accType = AccountType.Baidu;
        double totalItemCount2Export = 0;

        /// <summary>
        /// Carries the current plan's and unit's formatted values down the nested account export,
        /// so each unit, creative and keyword line can repeat its parent columns. ExportPlanData
        /// fills the p fields and ExportUnitData the u fields before each calls the next level
        /// down.
        /// </summary>
        private class AccountExportData
        {
            public string a1 = ""; //账户名
 
            //计划属性
            public string p1 = ""; //计划名
            public string p2 = ""; //计划状态
            public string p3 = ""; //计划暂停信息
            public string p4 = ""; //计划预算
            public string p5 = ""; //计划创意展现方式
            public string p6 = ""; //计划停止展现的时间段
            public string p7 = ""; //计划推广地域
            public string p8 = ""; //计划否定关键词
            public string p9 = ""; //计划精确否定关键词
            public string p10 = ""; //计划IP排除
            public string p11 = ""; //计划移动出价比例 

            //单元属性
            public string u1 = ""; //单元名
            public string u2 = ""; //单元状态
            public string u3 = ""; //单元暂停信息
            public string u4 = ""; //单元出价
            public string u5 = ""; //单位否定关键词
            public string u6 = ""; //单元精确否定关键词
 
            //关键词 属性
            public string k1 = ""; //关键词
            public string k2 = ""; //关键词状态
            public string k3 = ""; //关键词暂停信息
            public string k4 = ""; //关键词出价
            public string k5 = ""; //关键词PC端质量度
            public string k6 = ""; //关键词移动端质量度
            public string k7 = ""; //关键词匹配方式
            public string k8 = ""; //关键词PC端访问URL
            public string k9 = ""; //关键词移动端访问URL
            public string k10 = "";

            //创意 属性
            public string i1 = ""; //创意标题
            public string i2 = ""; //描述1
            public string i3 = ""; //描述2
            public string i4 = ""; //默认访问URL
            public string i5 = ""; //默认显示URL
            public string i6 = ""; //移动访问URL
            public string i7 = ""; //移动显示URL
            public string i8 = ""; //状态
            public string i9 = ""; //暂停信息
            public string i10 = ""; //设备偏好
        }

        /// <summary>
        /// One instance per controller, overwritten line by line; its contents only hold for the
        /// plan and unit currently being written.
        /// </summary>
        private AccountExportData aed = new AccountExportData();
        #endregion

        #region 属性
        public AccountType AccType { set { accType = value; } }
        /// <summary>
        /// Must be set before Prepare_Export. It is passed to AccountDataConstructor when another
        /// account is exported, and Export uses it to choose the output routine; a value outside
        /// the five handled levels writes nothing but still raises ExportCompleted.
        /// </summary>
        public Level ExportLevel
        {
            get { return exportLevel; }
            set { exportLevel = value; }
        }
        /// <summary>
        /// Sets isContainLocalDelData, which IsContainLocalDelData reads for every row it checks.
        /// </summary>
        public bool IsContainLocDelData
        {
            get { return isContainLocalDelData; }
            set { isContainLocalDelData = value; }
        }
        /// <summary>
        /// For the account level '.csv' is appended to this name, so it is given without extension
        /// there. For every other level it is used as-is, and its extension picks the workbook
        /// format.
        /// </summary>
        public string SaveFileName
        {
            get { return saveFileName; }
            set { saveFileName = value; }
        }

        /// <summary>
        /// Account name written in the first column of every line of the account-level text export.
        /// </summary>
        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }
        #endregion

        #region 方法处理
        /// <summary>
        /// Takes the account as object and casts it to ZallaBexInfo, so a wrong type throws inside
        /// the try and is only logged. It builds the four views, starts the worker and returns at
        /// once. An exception here is logged, and ExportCompleted is not raised because Export
        /// never runs.
        /// </summary>
        public void Prepare_Export(object oAccInfo)
        {
            try
            {
                ZallaBexInfo accInfo = (ZallaBexInfo)oAccInfo;
                DataTable prepareTable = null;
                // Names are compared, not objects. An account whose Accname matches the current
                // one uses the editor's live PlanTable, UnitTable, KeywordTable and CreativeTable
                // directly instead of a separately built set.
                if (accInfo.Accname == BaseGlobalData.GetInstance().CurrentAccountInfo.Accname) //当前账户数据的导出
                {
                    bCurAccount = true;
                    prepareTable = BaseGlobalData.GetInstance().PlanTable;
                    planDataView = new DataView(prepareTable);

                    prepareTable = BaseGlobalData.GetInstance().UnitTable;
                    groupDataView = new DataView(prepareTable);

                    prepareTable = BaseGlobalData.GetInstance().KeywordTable;
                    keywordDataView = new DataView(prepareTable);

                    prepareTable = BaseGlobalData.GetInstance().CreativeTable;
                    ideaDataView = new DataView(prepareTable);
                }
                else
                {
                    bCurAccount = false;
                    // For any other account the four tables come from AccountDataConstructor,
                    // built for exportLevel, which is why ExportLevel has to be set first.
                    AccountDataConstructor adc = AccountDataConstructor.GetInstance(accInfo, exportLevel);

                    prepareTable = adc.Plandt;
                    planDataView = new DataView(prepareTable);

                    prepareTable = adc.Unitdt;
                    groupDataView = new DataView(prepareTable);

                    prepareTable = adc.Keyworddt;
                    keywordDataView = new DataView(prepareTable);

                    prepareTable = adc.Creativedt;
                    ideaDataView = new DataView(prepareTable);

                    // Only the constructor reference is dropped; the views still hold its tables
                    // until Export clears them.
                    adc = null;
                    System.GC.Collect();
                }

                // The apartment state is set before Start, as SetApartmentState requires. The
                // spreadsheet exports create a SpreadsheetGear WorkbookView, a Windows Forms
                // control, on this thread.
                thread = new Thread(new ThreadStart(Export));
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
            catch (Exception e) {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Runs on the worker thread. Exceptions from any level are caught and logged, and the
        /// cleanup and completion event below still run, so ExportCompleted is raised whether the
        /// export succeeded or failed.
        /// </summary>
        private void Export()
        {
            try
            {
            switch (exportLevel)
            {   
                case Level.Account:
                    ExportAccount();
                    break;
                case Level.Plan:
                    ExportPlan();
                    break;
                case Level.Unit:
                    ExportUnit();
                    break;
                case Level.Keyword:
                    ExportKeyword();
                    break;
                case Level.Idea:
                    ExportIdea();
                    break;
                default:
                    break;
            }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            // Tables built for another account are emptied to free their rows. The current
            // account's tables belong to BaseGlobalData and are left intact; only the views over
            // them are dropped.
            if (!bCurAccount)
            {
                if (planDataView != null && planDataView.Table != null)
                { planDataView.Table.Clear(); }
                if (groupDataView != null && groupDataView.Table != null)
                { groupDataView.Table.Clear(); }
                if (ideaDataView != null && ideaDataView.Table != null)
                { ideaDataView.Table.Clear(); }
                if (keywordDataView != null && keywordDataView.Table != null)
                { keywordDataView.Table.Clear(); }
            }
            planDataView = null;
            groupDataView = null;
            ideaDataView = null;
            keywordDataView = null;
            GC.Collect();

            // The null check skips raising the event when nobody subscribed.
            if (ExportCompleted != null)
                ExportCompleted();
        }

        /// <summary>
        /// Writes the whole account as one text file: a header line, then for each plan a plan line
        /// followed by its units, and under each unit first its creatives and then its keywords.
        /// Every line has the same 37 columns, with lower-level columns left blank, so a line's
        /// level shows in which block is filled.
        /// </summary>
        private void ExportAccount()
        {
            // A verbatim string whose placeholders are separated by literal tab characters, so
            // despite the .csv extension each line is tab-separated with 37 fields, {0} to {36}.
            // The same string is passed down to every level so all lines stay aligned.
            string format = @"{0}	{1}	{2}	{3}	{4}	{5}	{6}	{7}	{8}	{9}	{10}	{11}	{12}	{13}	{14}	{15}	{16}	{17}	{18}	{19}	{20}	{21}	{22}	{23}	{24}	{25}	{26}	{27}	{28}	{29}	{30}	{31}	{32}	{33}	{34}	{35}	{36}";

            string strLine = string.Format(format, "推广账户",                  //账户名称
                                                   "推广计划名称",
                                                   "推广计划状态",
                                                   "推广计划启用/暂停信息",
                                                   "推广计划每日预算",
                                                   "推广计划创意展示方式",
                                                   "推广计划暂停推广时段",
                                                   "推广计划推广地域",
                                                   "推广计划否定关键词",
                                                   "推广计划精确否定关键词",
                                                   "推广计划IP排除",
                                                   "推广计划移动出价比例",
                                                   "推广单元名称",              //单元
                                                   "推广单元状态",
                                                   "推广单元启用/暂停信息",
                                                   "推广单元出价",
                                                   "推广单元否定关键词",
                                                   "推广单元精确否定关键词",
                                                   "关键词名称",                //关键词
                                                   "关键词状态",
                                                   "关键词启用/暂停信息",
                                                   "关键词出价",
                                                   "关键词计算机质量度",
                                                   "关键词移动质量度",
                                                   "关键词匹配模式",
                                                   "关键词访问URL",
                                                   "关键词移动访问URL",
                                                   "创意标题",                  //创意
                                                   "创意描述1",
                                                   "创意描述2",
                                                   "创意默认访问URL",
                                                   "创意默认显示URL",
                                                   "创意移动访问URL",
                                                   "创意移动显示URL",
                                                   "创意状态",
                                                   "创意启用/暂停信息",
                                                   "创意设备偏好");

            // Creates or replaces saveFileName plus '.csv', since append is false, encoded through
            // Encoding.Unicode as UTF-16 little-endian with a byte-order mark.
            TextWriter tw = new StreamWriter(this.saveFileName + ".csv", false, Encoding.Unicode);
            tw.WriteLine(strLine);

            // The account name is stored once in aed.a1 and repeated as the first field of every
            // following line.
            aed.a1 = accName;

            ExportPlanData(tw, format);

            // Closing flushes the writer; every line of the export goes through this one writer.
            tw.Close();
        }

        /// <summary>
        /// Walks every plan row in table order, writes its line, caches its formatted values in
        /// aed, then exports its units. The plan's src1 is the key that unit, creative and keyword
        /// rows carry in their own src1.
        /// </summary>
        private void ExportPlanData(TextWriter tw, string format)
        {
            string strLine = "";
            string pname = null;
            string pbudget = null;
            string ppause = null;
            string pNegWord = "";
            string pExactNegWord = "";
            string pNegWordCount = "";
            string pExactNegWordCount = "";
            string excludeIp = "";
            string pProvince = "";
            string pPauseTime = null;
            string pBeginTime = "";
            string pEndTime="";
            string pDevice = "";
            string pPriceRatio = "";
            string pShowProb = "";
            string planID = "";
            string pStatus = "";

            foreach (System.Data.DataRow dr in planDataView.Table.Rows)
            {
                // Locally deleted plans are skipped unless IsContainLocDelData is set. This also
                // hides all of their units, creatives and keywords, since those are only reached
                // through this loop.
                if (!IsContainLocalDelData(dr))
                    continue;
                //变量赋值
                pname = dr["des1"].ToString();
                pbudget = dr["budget"].ToString();
                // A pause value of exactly '1' shows as 暂停; anything else, including empty or
                // DBNull, shows as 启用.
                ppause = dr["pause"].ToString() == "1" ? "暂停" : "启用";
                pNegWord = dr["negativeWords"].ToString();
                pExactNegWord = dr["exactNegativeWords"].ToString();
                pNegWordCount = dr["negativeWordsCount"].ToString();
                pExactNegWordCount = dr["exactNegativeWordsCount"].ToString();
                excludeIp = dr["excludeIp"].ToString();
                // Region codes and the schedule string are turned into readable text by the
                // helpers below before they go into the line and into aed.
                pProvince = TransAreaCode2Name(dr["regionTarget"].ToString());
                pPauseTime = Convert2PauseSchedule(dr["schedule"].ToString());
                pBeginTime = dr["beginTime"].ToString();
                pEndTime = dr["endTime"].ToString();
                pDevice = dr["device"].ToString();
                pPriceRatio = dr["priceRatio"].ToString();
                pShowProb = dr["showProb"].ToString();

                planID = dr["src1"].ToString();

                pStatus = dr["status"].ToString();
                // Plan line: account and plan fields, every other column blank. Only placeholders
                // {0} to {36} are filled, and string.Format ignores any surplus trailing
                // arguments.
                strLine = string.Format(format, aed.a1,            //账户名称
                                                pname,             //计划名称
                                                pStatus,           //计划状态
                                                ppause,            //计划暂停信息
                                                pbudget,           //计划预算
                                                pShowProb,         //创意展现方式
                                                pPauseTime,        //暂停展现时段
                                                pProvince,         //推广地域
                                                pNegWord,          //计划否定关键词
                                                pExactNegWord,     //计划精确否定关键词
                                                excludeIp,         //IP排除
                                                pPriceRatio,
                                                "",                //单元
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",                //关键词
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",                //创意
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "");
                //导出行写入文本
                tw.WriteLine(strLine);

                //变量赋值
                aed.p1 = pname;
                // The cache is filled after the plan line is written and before ExportUnitData
                // runs, because every unit, creative and keyword line below this plan copies these
                // fields.
                aed.p2 = pStatus;
                aed.p3 = ppause;
                aed.p4 = pbudget; 
                aed.p5 = pShowProb;
                aed.p6 = pPauseTime;
                aed.p7 = pProvince;
                aed.p8 = pNegWord;
                aed.p9 = pExactNegWord;
                aed.p10 = excludeIp;
                aed.p11 = pPriceRatio;

                ExportUnitData(tw, pname, planID, format);
            }
        }

        /// <summary>
        /// Scans the whole unit table for each plan and keeps rows whose src1 equals the plan key,
        /// so the work grows with plans times units. pName is only forwarded to the creative and
        /// keyword exports.
        /// </summary>
        private void ExportUnitData(TextWriter tw, string pName, string pID, string format)
        {
            string curID = "";
            string strLine = "";
            string uname = null;
            string uprice = null;
            string uppause = null;
            string uNegWord = "";
            string uExactNegWord = "";
            string uNegWordCount = "";
            string uExactNegWordCount = "";
            string uStatus = "";
            string uNPhrase = "";

            // Skipped units and units of other plans leave aed untouched, so the u fields only
            // change for units of the current plan.
            foreach (System.Data.DataRow dr in groupDataView.Table.Rows)
            {
                if (!IsContainLocalDelData(dr))
                    continue;
                curID = dr["src1"].ToString();

                // A plain string comparison: a plan key of '' matches units whose src1 is empty or
                // DBNull.
                if (curID != pID)
                    continue;//非当前计划

                // src2 is the unit key handed to ExportIdeaData and ExportKwData, which match
                // creative and keyword rows on both src1 and src2. des2 is what fills the
                // unit-name column.
                uname = dr["src2"].ToString();
                uprice = dr["des2"].ToString();
                // maxPrice is what goes into the unit bid column of the line.
                uppause = dr["maxPrice"].ToString();
                uNPhrase = dr["pause"].ToString() == "1" ? "暂停" : "启用";
                uNegWord = dr["negativeWords"].ToString();
                uExactNegWord = dr["exactNegativeWords"].ToString();
                uNegWordCount = dr["negativeWordsCount"].ToString();
                uExactNegWordCount = dr["exactNegativeWordsCount"].ToString();
                uStatus = dr["status"].ToString();
                // Unit line: plan fields repeated from aed, then the unit's own six fields, with
                // keyword and creative columns blank.
                strLine = string.Format(format, aed.a1,            //账户名称
                                                aed.p1,             //计划名称
                                                aed.p2,             //计划状态
                                                aed.p3,            //计划暂停信息
                                                aed.p4,           //计划预算
                                                aed.p5,         //创意展现方式
                                                aed.p6,        //暂停展现时段
                                                aed.p7,         //推广地域
                                                aed.p8,          //计划否定关键词
                                                aed.p9,     //计划精确否定关键词
                                                aed.p10,         //IP排除
                                                aed.p11,//移动出价比例
                                                uprice,              //单元名
                                                uStatus,
                                                uNPhrase,
                                                uppause,
                                                uNegWord,
                                                uExactNegWord,
                                                "",                //关键词
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",                //创意
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "");
                //导出行写入文本
                tw.WriteLine(strLine);

                //变量赋值
                aed.u1 = uprice;
                // The u fields are set before descending, so each creative and keyword line under
                // this unit repeats them.
                aed.u2 = uStatus; 
                aed.u3 = uNPhrase;
                aed.u4 = uppause;
                aed.u5 = uNegWord;
                aed.u6 = uExactNegWord;

                // Creatives are written before keywords, so within a unit all creative lines come
                // first.
                ExportIdeaData(tw, pName, pID, uprice, uname, uppause, format);
                ExportKwData(tw, pName, pID, uprice, uname, uppause, format);
            }
        }

        private void ExportNegativeData(TextWriter tw, 
                                        string pName, string uName, string budget,
                                        string[] negativeWords, string[] exactNegativeWords)
        {//“计划”“单元”“否定关键词类型”“否定关键词”
            string format = @"{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}";
            string strLine = null;
 
            if (exactNegativeWords != null && exactNegativeWords.Length > 0)
            {
                foreach (string kw in exactNegativeWords)
                {
                    if (!string.IsNullOrEmpty(kw))
                    {
                        strLine = string.Format(format, this.accName, pName, "", "", uName, budget, "", "", "精确", "", "", kw);
                        tw.WriteLine(strLine);
                    }
                }
            }

            if (negativeWords != null && negativeWords.Length > 0)
            {
                foreach (string kw in negativeWords)
                {
                    if (!string.IsNullOrEmpty(kw))
                    {
                        strLine = string.Format(format, this.accName, pName, "", "", uName, budget, "", "", "短语", "", "", kw);
                        tw.WriteLine(strLine);
                    }
                }
            }
        }
 
        /// <summary>
        /// Writes one line per creative of the given unit, found by a full scan of the creative
        /// table for each unit. Parent columns come from aed rather than from the parameters, and
        /// the keyword block and the device-preference column stay empty.
        /// </summary>
        private void ExportIdeaData(TextWriter tw, string pName, string pID, string uName, string uID, string budget, string format)
        {//“计划”“单元”
            string curID = "";
            string curUID = "";
            string strLine = "";

            string title = null;
            string desc1 = null;
            string desc2 = null;
            string accLinkUrl = null;
            string accShowUrl = null;
            string mobileLinkUrl = null;
            string mobileShowUrl = null;
            string pause = null;
            string status = "";

            foreach (System.Data.DataRow dr in ideaDataView.Table.Rows)
            {
                if (!IsContainLocalDelData(dr))
                    continue;
                curID = dr["src1"].ToString();
                curUID = dr["src2"].ToString();

                // Requiring both keys keeps units that share a src2 under different plans apart.
                if (curID != pID || curUID != uID)
                    continue;//非当前单元

                pName = dr["des1"].ToString();
                uName = dr["des2"].ToString();
                title = dr["des3"].ToString(); 
                desc1 = dr["des4"].ToString(); 
                desc2 = dr["des5"].ToString(); 
                accLinkUrl = dr["url"].ToString(); 
                accShowUrl = dr["displayUrl"].ToString(); 
                mobileLinkUrl = dr["mobileDestinationUrl"].ToString(); 
                mobileShowUrl = dr["mobileDisplayUrl"].ToString();
                // Same pause rule as elsewhere: only '1' reads as 暂停.
                pause = dr["pause"].ToString()=="1"?"暂停":"启用";
                status = dr["status"].ToString();

                strLine = string.Format(format, aed.a1,            //账户名称
                                                aed.p1,             //计划名称 
                                                aed.p2,             //计划状态
                                                aed.p3,            //计划暂停信息
                                                aed.p4,           //计划预算  
                                                aed.p5,         //创意展现方式 
                                                aed.p6,        //暂停展现时段 
                                                aed.p7,         //推广地域
                                                aed.p8,          //计划否定关键词
                                                aed.p9,     //计划精确否定关键词
                                                aed.p10,         //IP排除  
                                                aed.p11, //移动出价比例
                                                aed.u1,              //单元名
                                                aed.u2,             //单元状态
                                                aed.u3,            //单元暂停信息
                                                aed.u4,               //单元出价
                                                aed.u5,           //单元否定关键词
                                                aed.u6,       //单元精确关键词
                                                "",                //关键词
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                title,                //创意
                                                desc1,
                                                desc2,
                                                accLinkUrl,
                                                accShowUrl,
                                                mobileLinkUrl,
                                                mobileShowUrl,
                                                status,
                                                pause,
                                                "");
                tw.WriteLine(strLine);
            }
        }

        private void ExportKwData(TextWriter tw, string pName, string pID, string uName, string uID, string budget, string format)
        {//“计划”“单元”
            // The match-type translator is looked up from the current account's SE on every call,
            // that is once per unit.
            TeltaLix.Interface.IInfo keywordAPIObj = AppCommonSettingsHelper.GetInstance().GetInfoService(BaseGlobalData.GetInstance().CurrentAccountInfo.SE);
            string curID = "";
            string curUID = "";
            string strLine = "";

            string status = "";

            string kw = null;
            string matchWay = null;
            string price = null;
            string pcUrl = "";
            string mobileUrl = null;
            string kwStatus = null;
            string pcQuality = "";
            string mobileQuality = "";

            foreach (System.Data.DataRow dr in keywordDataView.Table.Rows)
            {
                if (!IsContainLocalDelData(dr))
                    continue;
                curID = dr["src1"].ToString();
                curUID = dr["src2"].ToString();

                if (curID != pID || curUID != uID)
                    continue;//非当前单元

                pName = dr["des1"].ToString();
                uName = dr["des2"].ToString();
                kw = dr["des3"].ToString();
                // TransMatchToCHS turns the stored matchType into the Chinese label written in the
                // match-mode column.
                matchWay = keywordAPIObj.TransMatchToCHS(dr["matchType"].ToString());
                price = dr["price"].ToString(); 
                pcUrl = dr["trackingUrl"].ToString();
                mobileUrl = dr["mobileDestinationUrl"].ToString();
                kwStatus = dr["pause"].ToString()=="1"?"暂停":"启用";
                pcQuality = dr["quality"].ToString();
                mobileQuality = dr["mobilequality"].ToString();
                status = dr["status"].ToString();

                // Keyword line: plan and unit fields from aed, the nine keyword fields in header
                // order, creative columns blank.
                strLine = string.Format(format, aed.a1,            //账户名称
                                                aed.p1,             //计划名称
                                                aed.p2,             //计划状态
                                                aed.p3,            //计划暂停信息
                                                aed.p4,           //计划预算
                                                aed.p5,         //创意展现方式
                                                aed.p6,        //暂停展现时段
                                                aed.p7,         //推广地域
                                                aed.p8,          //计划否定关键词
                                                aed.p9,     //计划精确否定关键词
                                                aed.p10,         //IP排除
                                                aed.p11, //移动出价比例
                                                aed.u1,              //单元名
                                                aed.u2,
                                                aed.u3,
                                                aed.u4,
                                                aed.u5,
                                                aed.u6,
                                                kw,                //关键词
                                                status,
                                                kwStatus,
                                                price,
                                                pcQuality,
                                                mobileQuality,
                                                matchWay,
                                                pcUrl,
                                                mobileUrl,
                                                "",                //创意
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "");

                tw.WriteLine(strLine);
            }
        }
        /// <summary>
        /// Returns false only for a row whose RowState parses to OpType_Del while deleted rows are
        /// excluded. Every other row is kept.
        /// </summary>
        private bool IsContainLocalDelData(System.Data.DataRow dr)
        {
            bool retBool = true;
            int cid = -1;

            // If RowState does not parse, TryParse sets cid to 0, not the initial -1, so such a
            // row is dropped only when OpType_Del is 0.
            int.TryParse(dr["RowState"].ToString(), out cid);
            if (cid == BaseGlobalData.GetInstance().OpType_Del && !isContainLocalDelData)
            {
                retBool = false;
            }

            return retBool;
        }

        //获取暂停时段字符串
        private string Convert2PauseSchedule(string schedule)
        {
            // Turns '|'-separated ranges, each 'weekday**from**end', into text grouped by weekday
            // from Monday to Sunday. Example: '3**9**12||1**14**18||1**20**22' gives
            // '星期一14-18;20-22;|星期三9-12;'. Each range ends with ';' and days are joined by '|'. An
            // empty schedule gives ''.
            string retStr = "";
            // Keys 1 to 7 are created up front so the output loop can index every day without a
            // check; 1 is rendered as 星期一 and 7 as 星期日.
            Dictionary<int, List<strFromEnd>> weekDayDic = new Dictionary<int, List<strFromEnd>>();
            weekDayDic.Add(1, new List<strFromEnd>());
            weekDayDic.Add(2, new List<strFromEnd>());
            weekDayDic.Add(3, new List<strFromEnd>());
            weekDayDic.Add(4, new List<strFromEnd>());
            weekDayDic.Add(5, new List<strFromEnd>());
            weekDayDic.Add(6, new List<strFromEnd>());
            weekDayDic.Add(7, new List<strFromEnd>());

            if (!string.IsNullOrEmpty(schedule))
            {
                // ToCharArray yields two '|' characters, and Split on a char array cuts at each
                // single '|'. A '||' separator therefore leaves an empty piece, which
                // RemoveEmptyEntries discards.
                string[] weekDays = schedule.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                char[] seperator = "**".ToCharArray();
                foreach (string w in weekDays)
                {
                    // The same applies to '**': '1**9**12' becomes '1', '9' and '12'.
                    string[] timeRanges = w.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                    // A range that doesn't split into exactly three parts is skipped without
                    // notice.
                    if (timeRanges == null || timeRanges.Length != 3)
                    { continue; }
                    // Convert.ToInt32 throws on a non-numeric part, and nothing here catches it,
                    // so one malformed range stops the whole export; Export logs the error and
                    // still raises ExportCompleted.
                    int wd = Convert.ToInt32(timeRanges[0]);
                    int from = Convert.ToInt32(timeRanges[1]);
                    int end = Convert.ToInt32(timeRanges[2]);
                    // Weekday numbers outside 1 to 7 are dropped. Ranges are kept in input order,
                    // duplicates included, and are neither sorted nor merged.
                    if (weekDayDic.ContainsKey(wd))
                    {
                        strFromEnd fe;
                        fe.from = from;
                        fe.end = end;
                        weekDayDic[wd].Add(fe);
                    }
                }
            }

            //处理结果
            int wTimes = 0;
            // Only days with at least one range appear. wTimes counts days already written, so '|'
            // goes between days and never before the first.
            for (int i = 1; i < 8; i++)
            {
                if (weekDayDic[i].Count > 0)
                {
                    if (wTimes > 0)
                    { retStr += "|"; }
                    wTimes++;
                    switch (i)
                    {
                        case 1:
                            retStr += "星期一";
                            break;
                        case 2:
                            retStr += "星期二";
                            break;
                        case 3:
                            retStr += "星期三";
                            break;
                        case 4:
                            retStr += "星期四";
                            break;
                        case 5:
                            retStr += "星期五";
                            break;
                        case 6:
                            retStr += "星期六";
                            break;
                        case 7:
                            retStr += "星期日";
                            break;
                    }


                    // from and end are written as plain integers, so the text shows whatever
                    // values the stored schedule holds.
                    for (int j = 0; j < weekDayDic[i].Count; j++)
                    {
                        retStr += weekDayDic[i][j].from; retStr += "-"; retStr += weekDayDic[i][j].end; retStr += ";";
                    }
                }
            }
            return retStr;
        }

        //将地域码转换为名称
        private string TransAreaCode2Name(string areaCode)
        {
            // Maps '|'-separated region ids to names joined by '|'. An empty code yields the 账户地域
            // label and the single value 9999999 yields 全部地域. Ids that don't parse or aren't found
            // are left out, so a code whose ids are all unknown gives ''.
            string retStr = "";
            if (string.IsNullOrEmpty(areaCode))
            { retStr = "账户地域"; }   //账户地域
            else if (areaCode == "9999999") //全部地域
            { retStr = "全部地域"; }
            else
            {
                //获取省份
                Dictionary<int, Dictionary<int, string>> aData = AGEditorUtility.GetInstance().AreaData;
                int ri = 0;
                // This Split has no RemoveEmptyEntries, so '||' leaves empty pieces; they fail
                // TryParse and are skipped. Example: with ids A and B both present in AreaData,
                // 'A||B' gives 'nameA|nameB'.
                string[] provinceArr = areaCode.Split("||".ToCharArray());
                foreach (string p in provinceArr)
                {
                    int pid = 0;
                    if (int.TryParse(p, out pid))
                    {
                        // Every group of AreaData is searched in key order; the first group
                        // holding the id supplies the name, and the search for that id stops.
                        foreach (int fId in aData.Keys)
                        {
                            Dictionary<int, string> arItem = aData[fId];
                            if (arItem.ContainsKey(pid))
                            {
                                if (ri > 0)
                                { retStr += "|"; }
                                retStr += arItem[pid];
                                ri++;
                                break;
                            }
                        }
                    }
                }
            }

            return retStr;
        }

        /// <summary>
        /// The first data row holds the Chinese headers. CopyFromDataTable also writes the column
        /// names above it, and that extra row is deleted after the copy.
        /// </summary>
        /// <summary>
        /// Hooks for cost columns beside a level's columns: the first adds them (with their titles
        /// in the header row), the second copies a row's values; the Baidu export has none.
        /// </summary>
        protected virtual void AddCostColumns(DataTable table) { }

        /// <summary>
        /// Called once per exported row, after the level's own columns are set and before the row
        /// is added to the table; source is the row from the view.
        /// </summary>
        protected virtual void SetCostData(DataRow source, DataRow target) { }

        /// <summary>
        /// Columns are keyed by these English names, which ExportPlan uses to fill rows. Their
        /// order is the sheet's column order, with any cost columns appended after status.
        /// </summary>
        private DataTable getPlanTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("plan");
            dt.Columns.Add("pause");
            dt.Columns.Add("budget");
            dt.Columns.Add("negativeWords");
            dt.Columns.Add("exactNegativeWords");
            dt.Columns.Add("negativeWordsCount");
            dt.Columns.Add("exactNegativeWordsCount");
            dt.Columns.Add("excludeIp");
            dt.Columns.Add("regionTarget");
            dt.Columns.Add("schedule");
            dt.Columns.Add("beginTime");
            dt.Columns.Add("endTime");
            dt.Columns.Add("device");
            dt.Columns.Add("priceRatio");
            dt.Columns.Add("showProb");

            dt.Columns.Add("status");

            // This row carries the visible Chinese titles and must be the table's first row,
            // because ExportPlan deletes only the single sheet row above it.
            DataRow dr = dt.NewRow();
            dr["plan"] = "推广计划";
            dr["pause"] = "启用/暂停";
            dr["budget"] = "每日预算";
            dr["negativeWords"] = "否定关键词";
            dr["exactNegativeWords"] = "精确否定关键词";
            dr["negativeWordsCount"] = "否定关键词数量";
            dr["exactNegativeWordsCount"] = "精确否定关键词数量";

            dr["excludeIp"] = "IP排除";
            dr["regionTarget"] = "推广地域";
            dr["schedule"] = "暂停推广时段";

            dr["beginTime"] = "开始时间";
            dr["endTime"] = "结束时间";
            dr["device"] = "投放设备";
            dr["priceRatio"] = "移动出价比例";
            dr["showProb"] = "创意展现方式";

            dr["status"] = "状态";

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Builds an in-memory table of every kept plan row and copies it into the first worksheet
        /// of a new workbook, renamed 推广计划. It then saves that workbook to saveFileName.
        /// </summary>
        private void ExportPlan()//导出Excel文件
        {
            WorkbookView wv = new WorkbookView();

            string planName = null;
            string pause = null;
            string budget = null;
            string negativeWords = "";
            string exactNegativeWords = "";
            string negativeWordsCount = "";
            string exactNegativeWordsCount = "";

            string excludeIp = "";
            string regionTarget = "";
            string schedule = "";
            string beginTime = "";
            string endTime = "";
            string device = "";
            string priceRatio = "";
            string showProb = "";
            string status = "";

            // The title row is already in the table, so AddCostColumns runs after it exists and an
            // override has to put its own titles into that row.
            DataTable planDataTable = getPlanTable();
            AddCostColumns(planDataTable);
            DataRow newRow = null;

            foreach (System.Data.DataRow dr in planDataView.Table.Rows)
            { 
                if (!IsContainLocalDelData(dr))
                    continue;
                //变量赋值
                planName = dr["des1"].ToString();
                budget = dr["budget"].ToString();
                pause = dr["pause"].ToString() == "1" ? "暂停" : "启用";
                negativeWords = dr["negativeWords"].ToString();
                exactNegativeWords = dr["exactNegativeWords"].ToString();
                negativeWordsCount = dr["negativeWordsCount"].ToString();
                exactNegativeWordsCount = dr["exactNegativeWordsCount"].ToString();
                excludeIp = dr["excludeIp"].ToString();
                regionTarget = TransAreaCode2Name(dr["regionTarget"].ToString());
                schedule = Convert2PauseSchedule(dr["schedule"].ToString()); 
                beginTime = dr["beginTime"].ToString();
                endTime = dr["endTime"].ToString();
                device = dr["device"].ToString();
                // Device '0' is shown as 全部(PC+移动); any other value is written unchanged.
                device = device.Equals("0") ? "全部(PC+移动)" : device; 
                priceRatio = dr["priceRatio"].ToString();
                // showProb '2' reads as 轮替; every other value, including empty, reads as 优选. The
                // account-level export writes the raw value instead.
                showProb = dr["showProb"].ToString().Equals("2") ? "轮替" : "优选";
                status = dr["status"].ToString();

                newRow = planDataTable.NewRow();
                newRow["plan"] = planName;
                newRow["pause"] = pause;
                // An empty budget is written as '0', whereas the account-level text export keeps
                // the raw value.
                newRow["budget"] = string.IsNullOrEmpty(budget) ? "0" : budget;
                newRow["negativeWords"] = negativeWords;
                newRow["exactNegativeWords"] = exactNegativeWords;
                newRow["negativeWordsCount"] = negativeWordsCount;
                newRow["exactNegativeWordsCount"] = exactNegativeWordsCount;
                newRow["excludeIp"] = excludeIp;
                newRow["regionTarget"] = regionTarget;
                newRow["schedule"] = schedule;
                newRow["beginTime"] = beginTime;
                newRow["endTime"] = endTime;
                newRow["device"] = device;
                newRow["priceRatio"] = priceRatio;
                newRow["showProb"] = showProb;

                newRow["status"] = status;

                SetCostData(dr, newRow);
                planDataTable.Rows.Add(newRow);
            }

            // The workbook lock is held for the rename, the copy, the header-row delete and the
            // save, then released.
            wv.GetLock();
            wv.ActiveWorkbook.Worksheets[0].Name = "推广计划";
            // The sheet is looked up by the name just assigned, so the rename has to come first.
            wv.ActiveWorkbook.Worksheets["推广计划"].Cells["A1"].CopyFromDataTable(planDataTable, SetDataFlags.None);

            // Delete new sheet first row 
            ((SpreadsheetGear.IRange)wv.ActiveWorkbook.Worksheets["推广计划"].Cells[0, 0]).EntireRow.Delete();
            
            // The extension comparison is case-sensitive. Only '.xlsx' exactly gives the Open XML
            // format; any other extension, '.XLSX' included, is saved as Excel8, the older .xls
            // format.
            if (Path.GetExtension(this.saveFileName) == ".xlsx")
            { wv.ActiveWorkbook.SaveAs(this.saveFileName, FileFormat.OpenXMLWorkbook); }
            else　//xls
            {
                wv.ActiveWorkbook.SaveAs(this.saveFileName, FileFormat.Excel8);
            }
            wv.ReleaseLock();
        }


        /// <summary>
        /// Same pattern as getPlanTable: fixed English column keys, then one row of Chinese titles
        /// that ends up as the sheet's header line.
        /// </summary>
        private DataTable getUnitTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("plan");
            dt.Columns.Add("unit");
            dt.Columns.Add("price");
            dt.Columns.Add("pause");
            dt.Columns.Add("negativeWords");
            dt.Columns.Add("exactNegativeWords");
            dt.Columns.Add("negativeWordsCount");
            dt.Columns.Add("exactNegativeWordsCount");
            dt.Columns.Add("status");

            DataRow dr = dt.NewRow();
            dr["plan"] = "推广计划";
            dr["unit"] = "推广单元";
            dr["price"] = "出价";
            dr["pause"] = "启用/暂停";
            dr["negativeWords"] = "否定关键词";
            dr["exactNegativeWords"] = "精确否定关键词";
            dr["negativeWordsCount"] = "否定关键词数量";
            dr["exactNegativeWordsCount"] = "精确否定关键词数量";
            dr["status"] = "状态";

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Exports every kept unit whose plan is also kept to a single 推广单元 sheet, using the same
        /// copy, header-delete and save steps as ExportPlan.
        /// </summary>
        private void ExportUnit()
        {
            string unitPlanID = null;
            string unitPlanName = null;
            string unitName = null;
            string unitMaxPrice = null;
            string unitPause =null;
            string unitNegativeWords = "";
            string unitExactNegativeWords = "";
            string unitNegativeWordsCount = "";
            string unitExactNegativeWordsCount = "";
            string unitStatus = "";

            DataTable dt = getUnitTable();
            AddCostColumns(dt);
            DataRow newRow = null;

            WorkbookView wv = new WorkbookView();

            // GetPIDAndName lists only plans that pass the deleted-row check, so units of an
            // excluded plan are dropped too.
            Dictionary<string, string> pidAndName = GetPIDAndName(); 

            foreach (System.Data.DataRow dr in groupDataView.Table.Rows)
            {
                unitPlanID = dr["src1"].ToString();
                // src1 is read before the check because the plan lookup needs it.
                if (!IsContainLocalDelData(dr)||!pidAndName.ContainsKey(unitPlanID))
                    continue; 
                unitPlanName = dr["des1"].ToString();
                unitName = dr["des2"].ToString();
                unitMaxPrice = dr["maxPrice"].ToString();
                unitPause = dr["pause"].ToString() == "1" ? "暂停" : "启用";
                unitNegativeWords = dr["negativeWords"].ToString(); 
                unitExactNegativeWords = dr["exactNegativeWords"].ToString(); 
                unitNegativeWordsCount = dr["negativeWordsCount"].ToString(); 
                unitExactNegativeWordsCount = dr["exactNegativeWordsCount"].ToString(); 
                unitStatus = dr["status"].ToString(); 
                newRow = dt.NewRow();
                newRow["plan"] = unitPlanName; //推广计划
                newRow["unit"] = unitName;
                newRow["price"] = unitMaxPrice; //PC端出价
                newRow["pause"] = unitPause; //启用/暂停
                newRow["negativeWords"] = unitNegativeWords; //推广单元否定关键词
                newRow["exactNegativeWords"] = unitExactNegativeWords; //推广单元精确否定关键词
                newRow["negativeWordsCount"] = unitNegativeWordsCount; //否定关键词数量
                newRow["exactNegativeWordsCount"] = unitExactNegativeWordsCount; //精确否定关键词数量
                newRow["status"] = unitStatus; //状态

                SetCostData(dr, newRow);
                dt.Rows.Add(newRow);
            }

            // Same sequence as ExportPlan: rename, copy with column names, delete the top row,
            // save by extension, release the lock.
            wv.GetLock();
            wv.ActiveWorkbook.Worksheets[0].Name = "推广单元";
            wv.ActiveWorkbook.Worksheets["推广单元"].Cells["A1"].CopyFromDataTable(dt, SetDataFlags.None);
            // Delete new sheet first row 
            ((SpreadsheetGear.IRange)wv.ActiveWorkbook.Worksheets["推广单元"].Cells[0, 0]).EntireRow.Delete();

            if (Path.GetExtension(this.saveFileName) == ".xlsx")
            { wv.ActiveWorkbook.SaveAs(this.saveFileName, FileFormat.OpenXMLWorkbook); }
            else　//xls
            {
                wv.ActiveWorkbook.SaveAs(this.saveFileName, FileFormat.Excel8);
            }
            wv.ReleaseLock();

        }

        /// <summary>
        /// Maps each kept plan's src1 to its des1; when two rows share a src1, the first one wins.
        /// </summary>
        private Dictionary<string, string> GetPIDAndName()
        {
            string pid = null;
            string pName = null;
            Dictionary<string, string> retDic = new Dictionary<string, string>();

            foreach (System.Data.DataRow dr in planDataView.Table.Rows)
            {
                if (!IsContainLocalDelData(dr))
                    continue;
                pid = dr["src1"].ToString();
                pName = dr["des1"].ToString();

                // Skipping keys already present avoids the exception Dictionary.Add throws on a
                // duplicate.
                if (!retDic.ContainsKey(pid))
                {
                    retDic.Add(pid, pName);
                }
            }

            return retDic;
        }

        /// <summary>
        /// Maps unit key src2 to des2 for kept units whose plan key is in pIDAndNameDic. Entries
        /// are keyed by unit key alone, so two units with the same src2 under different plans
        /// collapse into the first one seen.
        /// </summary>
        private Dictionary<string, string> GetUIDAndName(Dictionary<string, string> pIDAndNameDic)
        {
            string pid = null;
            string uID = null;
            string uName = null;
            Dictionary<string, string> retDic = new Dictionary<string, string>();

            foreach (System.Data.DataRow dr in groupDataView.Table.Rows)
            {
                pid = dr["src1"].ToString();
                if (!IsContainLocalDelData(dr) || !pIDAndNameDic.ContainsKey(pid))
                    continue;
                uID = dr["src2"].ToString();
                uName = dr["des2"].ToString();

                if (!retDic.ContainsKey(uID))
                {
                    retDic.Add(uID, uName);
                }
            }

            return retDic;
        }

        /// <summary>
        /// Unlike the plan and unit tables, this one has no title row; ExportIdea adds it itself.
        /// </summary>
        private DataTable getIdeaTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("plan");
            dt.Columns.Add("unit");
            dt.Columns.Add("title");
            dt.Columns.Add("des");
            dt.Columns.Add("des2");
            dt.Columns.Add("linkURL");
            dt.Columns.Add("displayURL");
            dt.Columns.Add("mobileDestinationUrl");
            dt.Columns.Add("mobileDisplayUrl");
            dt.Columns.Add("pause");
            dt.Columns.Add("status");
            return dt;
        }

        /// <summary>
        /// Writes creatives to sheet 创意 in batches so the DataTable never holds more than 10,000
        /// rows. The title row is copied first, then each full batch is copied below the rows
        /// already written, and the table is cleared and reused.
        /// </summary>
        private void ExportIdea()
        {
            string ideaUnitID = null;
            string ideaPlanName = null;
            string ideaUnitName = null;
            string ideaTitle = null;
            string ideaDesc = null; string ideaDesc2 = null;
            string ideaLinkUrl = null; string ideaDisplayUrl = null;
            string ideaMobileLinkUrl = null; string ideaMobileDisplayUrl = null;
            string ideaPause = null;
            string ideaStatus = "";

            int rowCount = 0;
            int baseRowIndex = 0;

            WorkbookView wv = new WorkbookView();
            DataTable dt = getIdeaTable();
            // The title row sets displayURL before linkURL, but columns follow getIdeaTable's
            // order, so the link URL still comes before the display URL in the sheet.
            DataRow firstRow = dt.NewRow();
            firstRow["plan"] = "推广计划";
            firstRow["unit"] = "推广单元";
            firstRow["title"] = "创意标题";
            firstRow["des"] = "创意描述1";
            firstRow["des2"] = "创意描述2";
            firstRow["displayURL"] = "显示URL-PC端";
            firstRow["linkURL"] = "访问URL-PC端";
            firstRow["mobileDestinationUrl"] = "访问URL-移动端";
            firstRow["mobileDisplayUrl"] = "显示URL-移动端";
            firstRow["pause"] = "启用/暂停";
            firstRow["status"] = "状态";
            dt.Rows.Add(firstRow);
            // AddCostColumns runs after the title row is added and before that row is copied, so
            // any cost titles must be set in that row by the override.
            AddCostColumns(dt);
            wv.GetLock();
            wv.ActiveWorkbook.Worksheets[0].Name = "创意";
            // NoColumnHeaders writes no row of column names, so unlike the plan and unit sheets
            // nothing has to be deleted afterwards.
            wv.ActiveWorkbook.Worksheets[0].Cells[baseRowIndex, 0].CopyFromDataTable(dt, SetDataFlags.NoColumnHeaders);
            wv.ReleaseLock();
            // baseRowIndex is the next free 0-based sheet row; after the title row it is 1.
            baseRowIndex += dt.Rows.Count;
            dt.Rows.Clear();

            rowCount = 0;
            Dictionary<string, string> pidAndName = GetPIDAndName();
            Dictionary<string, string> uidAndName = GetUIDAndName(pidAndName);
            foreach (System.Data.DataRow dr in ideaDataView.Table.Rows)
            {
                ideaUnitID = dr["src2"].ToString();
                // Only creatives whose src2 is a kept unit of a kept plan are exported. The lookup
                // uses src2 alone, not src1.
                if (!IsContainLocalDelData(dr) || !uidAndName.ContainsKey(ideaUnitID))
                    continue; 
                ideaPlanName = dr["des1"].ToString();
                ideaUnitName = dr["des2"].ToString();
                ideaTitle = dr["des3"].ToString();
                ideaDesc = dr["des4"].ToString();
                ideaDesc2 = dr["des5"].ToString();
                ideaLinkUrl = dr["url"].ToString();
                ideaDisplayUrl = dr["displayUrl"].ToString();
                ideaMobileLinkUrl = dr["mobileDestinationUrl"].ToString();
                ideaMobileDisplayUrl = dr["mobileDisplayUrl"].ToString();
                ideaPause = dr["pause"].ToString() == "1" ? "暂停" : "启用";
                ideaStatus = dr["status"].ToString();
                DataRow newRow = dt.NewRow();
                newRow["plan"] = ideaPlanName;
                newRow["unit"] = ideaUnitName;
                newRow["title"] = ideaTitle;
                newRow["des"] = ideaDesc;
                newRow["des2"] = ideaDesc2;
                newRow["linkURL"] = ideaLinkUrl;
                newRow["displayURL"] = ideaDisplayUrl;
                newRow["mobileDestinationUrl"] = ideaMobileLinkUrl;
                newRow["mobileDisplayUrl"] = ideaMobileDisplayUrl;
                newRow["pause"] = ideaPause;
                newRow["status"] = ideaStatus;
                SetCostData(dr, newRow);
                dt.Rows.Add(newRow);
                rowCount++;

                // Example: 25,000 creatives give two full batches of 10,000 rows, copied at rows 1
                // and 10,001, and the final 5,000 are copied at row 20,001 after the loop.
                if (rowCount >= 10000)
                {
                    wv.GetLock();
                    wv.ActiveWorkbook.Worksheets[0].Cells[baseRowIndex, 0].CopyFromDataTable(dt, SetDataFlags.NoColumnHeaders);
                    wv.ReleaseLock();
                    rowCount = 0;
                    // The index advances by the rows just copied before the table is cleared, so
                    // the next batch starts directly below.
                    baseRowIndex += dt.Rows.Count;
                    dt.Rows.Clear();
                    GC.Collect();
                }
            }
             
            wv.GetLock();
            // When the total is a multiple of 10,000, nothing is left to copy and only the save
            // runs. With no creatives at all, the sheet holds just the title row.
            if(rowCount > 0)  
                wv.ActiveWorkbook.Worksheets["创意"].Cells[baseRowIndex, 0].CopyFromDataTable(dt, SetDataFlags.NoColumnHeaders);

            // Same extension rule as the plan export; the lock taken above is released only after
            // the save.
            if (Path.GetExtension(this.saveFileName) == ".xlsx")
            { wv.ActiveWorkbook.SaveAs(this.saveFileName, FileFormat.OpenXMLWorkbook); }
            else　//xls
            {
                wv.ActiveWorkbook.SaveAs(this.saveFileName, FileFormat.Excel8);
            }
            wv.ReleaseLock();
        }


        /// <summary>
        /// Column keys for the keyword sheet; as with creatives, the title row is added by
        /// ExportKeyword.
        /// </summary>
        private DataTable getKeywordTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("plan");
            dt.Columns.Add("unit");
            dt.Columns.Add("keyword");
            dt.Columns.Add("matchType");
            dt.Columns.Add("price");
            dt.Columns.Add("trackingUrl");
            dt.Columns.Add("mobileDestinationUrl");
            dt.Columns.Add("pause");
            dt.Columns.Add("quality");
            dt.Columns.Add("mobilequality");
            dt.Columns.Add("status");
            return dt;
        }

        /// <summary>
        /// Same batched pattern as ExportIdea, for keywords on sheet 关键词, with match types
        /// translated through the current account's SE info service.
        /// </summary>
        private void ExportKeyword()
        {
            TeltaLix.Interface.IInfo keywordAPIObj = null;
            string kwUnitID = null;
            string kwPlanName = null;
            string kwUnitName = null;
            string kw = null;
            string kwMatchWay = null;
            string kwPrice = null;
            string kwPCUrl = "";
            string kwMobileUrl = "";
            string kwPause = null; 
            string kwStatus = "";

            string kwPCQuality = "";
            string kwMobileQuality = "";

            int rowCount = 0;
            int baseRowIndex = 0;

            WorkbookView wv = new WorkbookView();
            DataTable dt = getKeywordTable();
            DataRow firstRow = dt.NewRow();
            firstRow["plan"] = "推广计划";
            firstRow["unit"] = "推广单元";
            firstRow["keyword"] = "关键词";
            firstRow["matchType"] = "匹配方式";
            firstRow["price"] = "出价";
            // The key is written 'trackingURL' while the column is 'trackingUrl'. DataTable column
            // lookup falls back to a case-insensitive match, so the title lands in that column.
            firstRow["trackingURL"] = "访问URL-PC端";
            firstRow["mobileDestinationUrl"] = "访问URL-移动端";
            firstRow["pause"] = "启用/暂停";
            firstRow["quality"] = "质量度-PC端";
            firstRow["mobilequality"] = "质量度-移动端";
            firstRow["status"] = "状态";
            dt.Rows.Add(firstRow);
            // As in ExportIdea, cost columns are added after the title row exists, so the override
            // has to fill their titles there.
            AddCostColumns(dt);

            wv.GetLock();
            wv.ActiveWorkbook.Worksheets[0].Name = "关键词";
            wv.ActiveWorkbook.Worksheets[0].Cells[baseRowIndex, 0].CopyFromDataTable(dt, SetDataFlags.NoColumnHeaders);
            wv.ReleaseLock(); 

            baseRowIndex += dt.Rows.Count;
            dt.Rows.Clear();

            rowCount = 0;
            // Fetched once per export here, whereas the account-level path asks for it once per
            // unit.
            keywordAPIObj = AppCommonSettingsHelper.GetInstance().GetInfoService(BaseGlobalData.GetInstance().CurrentAccountInfo.SE);
            DataRow newRow = null;
            Dictionary<string, string> pidAndName = GetPIDAndName();
            Dictionary<string, string> uidAndName = GetUIDAndName(pidAndName);
            foreach (System.Data.DataRow dr in keywordDataView.Table.Rows)
            {
                kwUnitID = dr["src2"].ToString();
                // Same filter as the creative export: kept rows of kept units only, matched on
                // src2.
                if (!IsContainLocalDelData(dr) || !uidAndName.ContainsKey(kwUnitID))
                    continue; 
                kwPlanName = dr["des1"].ToString();
                kwUnitName = dr["des2"].ToString();
                kw = dr["des3"].ToString();
                kwMatchWay = keywordAPIObj.TransMatchToCHS(dr["matchType"].ToString());
                kwPrice = dr["price"].ToString(); 
                kwPCUrl = dr["trackingUrl"].ToString();
                kwMobileUrl = dr["mobileDestinationUrl"].ToString();
                kwPause = dr["pause"].ToString() == "1" ? "暂停" : "启用";
                kwPCQuality = dr["quality"].ToString();
                kwMobileQuality = dr["mobilequality"].ToString();
                kwStatus = dr["status"].ToString(); 
                newRow = dt.NewRow();
                newRow["plan"] = kwPlanName;
                newRow["unit"] = kwUnitName;
                newRow["keyword"] = kw;
                newRow["matchType"] = kwMatchWay;
                newRow["price"] = kwPrice;
                newRow["trackingUrl"] = kwPCUrl;
                newRow["mobileDestinationUrl"] = kwMobileUrl;
                newRow["pause"] = kwPause;
                newRow["quality"] = kwPCQuality;
                newRow["mobilequality"] = kwMobileQuality;
                newRow["status"] = kwStatus;
                //添加行到表格
                SetCostData(dr, newRow);
                dt.Rows.Add(newRow);
                rowCount++;

                // At 10,000 buffered rows the batch is copied at baseRowIndex, the index advances
                // and the table is emptied before the next row is read.
                if (rowCount >= 10000)
                {
                    wv.GetLock();
                    wv.ActiveWorkbook.Worksheets[0].Cells[baseRowIndex, 0].CopyFromDataTable(dt, SetDataFlags.NoColumnHeaders);
                    wv.ReleaseLock();
                    rowCount = 0;
                    baseRowIndex += dt.Rows.Count;
                    dt.Rows.Clear();
                    GC.Collect();
                }
            }
            // Leftover rows, fewer than 10,000, are copied under the last batch, and then the
            // workbook is saved by the same extension rule.
            wv.GetLock();
            if (rowCount > 0)
                wv.ActiveWorkbook.Worksheets["关键词"].Cells[baseRowIndex, 0].CopyFromDataTable(dt, SetDataFlags.NoColumnHeaders);

            if (Path.GetExtension(this.saveFileName) == ".xlsx")
            { wv.ActiveWorkbook.SaveAs(this.saveFileName, FileFormat.OpenXMLWorkbook); }
            else　//xls
            {
                wv.ActiveWorkbook.SaveAs(this.saveFileName, FileFormat.Excel8);
            }
            wv.ReleaseLock();
        }

        #endregion

        #region 内部变量
        /// <summary>
        /// One pause range of a weekday, built in Convert2PauseSchedule and printed as 'from-end;'.
        /// </summary>
        struct strFromEnd
        {
            public int from;
            public int end;
        }
        #endregion
    }
}
