/*
 * Downloads status-report files for a search-engine advertising account and loads them into the
 * local account database. The download methods look up an API object from the cache by the SE
 * value and the trimmed account name, then ask its service for the report files. Each
 * *DataToDataBase method reads one tab-separated GB2312 report (plans, units, keywords or
 * creatives). It maps the header row to column indexes, turns each data row into an entity, and
 * hands the entities to accDBCommand. The loaders find a file only when given the same downDate,
 * formatted to the second, that named it at download time. createDBCommand must run before
 * accDBCommand is used, so every loader calls it first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SQLite;
using NorraTor.Entity;
using NorraTor.DDL;
using NorraTor.RES;
using Newtonsoft.Json.Linq;
using SEAPICommons.common;


namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// 百度账户对象
    /// </summary>
    class BaiduAccData: BaseAccData, NorraTor.Interface.IAccountTreeData 
    {
        /// <summary>
        /// Shared status and type mapper used by every Trans* method to turn raw report codes into
        /// the program's status, match-type and quality-reason strings.
        /// </summary>
        private SEAPICommons.API.baiduV3.BaiduV3APIInfoService seService = null;
        /// <summary>
        /// Holds whatever is assigned through the SE setter; lookups, cache keys and the MediaID of
        /// every built entity read the SE getter instead.
        /// </summary>
        private int se = -1;
        public BaiduAccData()
        {
            seService = new SEAPICommons.API.baiduV3.BaiduV3APIInfoService();
        }
        /// <summary>
        /// Media identifier passed to AGAPICache lookups, UpdateDownLoadInfo, AddAccNameToDic and
        /// written as MediaID on each entity this class builds.
        /// </summary>
        public int SE
        {
            get
            {
                    return 1;
            }
            set
            {
                se = value;
            }

        }

        #region 下载数据
        /// <summary>
        /// 异步下载
        /// </summary>
        /// <param name="errMsg">出错信息</param>
        /// <param name="urls"></param>
        /// <param name="curAccname">账户名</param>
        /// <param name="downDate">日期</param>
        /// <returns></returns>
        public bool DownLoad(ref  string[] urls, ref string errMsg, string curAccname, DateTime downDate)
        {
            // Cleared first so that on failure errMsg holds only this call's messages, or whatever
            // GetAPIPro writes into it.
            errMsg = string.Empty;
            // The API object is cached per media and account name; the name is trimmed so padded
            // input still matches the cache key.
            NorraTor.RENTETIX.AGAPI api = NorraTor.RENTETIX.AGAPICache.GetAPIPro(SE, curAccname.Trim(), ref errMsg);
            if (api == null)
            {
                return false;
            }
            // urls is passed by ref, so the service can fill in the report file locations that
            // this method's caller gets back.
            SEAPICommons.common.OperResult result = api.clService.GetAllStatusReportFile(ref urls, System.DateTime.Now, System.DateTime.Now);
            if (result.Code != SEAPICommons.common.Entity.AGSTATUS.SUCCESS)
            {

                // Each failure message ends with CRLF; for two failures "A" and "B", errMsg
                // becomes "A\r\nB\r\n".
                if (result.FailureCollection.Count > 0)
                {
                    foreach (SEAPICommons.common.Entity.OperFailure detail in result.FailureCollection)
                    {
                        errMsg += detail.FailureMessage + "\r\n";
                    }
                }
                // Returns false on any non-SUCCESS code, even when FailureCollection is empty and
                // errMsg stays empty.
                return false;
            }
            return true;

        }
        /// <summary>
        /// 异步下载
        /// </summary>
        /// <param name="errMsg">出错信息</param>
        /// <param name="urls"></param>
        /// <param name="curAccname">账户名</param>
        /// <param name="downDate">日期</param>
        /// <returns></returns>
        public bool DownLoad(ref  string[] urls, ref string errMsg, string curAccname, DateTime downDate, long[] planIds)
        {
            // Same flow as the overload above; this one also passes planIds so the service can
            // narrow the report to those plans.
            errMsg = string.Empty;
            NorraTor.RENTETIX.AGAPI api = NorraTor.RENTETIX.AGAPICache.GetAPIPro(SE, curAccname.Trim(), ref errMsg);
            if (api == null)
            {
                return false;
            }
            // The planIds array goes to the service unchanged; nothing here checks it for null or
            // empty.
            SEAPICommons.common.OperResult result = api.clService.GetAllStatusReportFile(ref urls, System.DateTime.Now, System.DateTime.Now,planIds);
            if (result.Code != SEAPICommons.common.Entity.AGSTATUS.SUCCESS)
            {

                if (result.FailureCollection.Count > 0)
                {
                    foreach (SEAPICommons.common.Entity.OperFailure detail in result.FailureCollection)
                    {
                        errMsg += detail.FailureMessage + "\r\n";
                    }
                }
                return false;
            }
            return true;

        }

        /// <summary>
        /// Returns the string status code from getAllStatusReport rather than a bool, so callers
        /// compare against "1", "-1", "-2", "-3" or an exception message.
        /// </summary>
        public string DownLoad(string curAccname, string filepath, DateTime downDate, ref string errMsg)
        {
            return getAllStatusReport(curAccname, filepath, downDate);


        }

        /// <summary>
        /// 重置下载数据源
        /// </summary>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        private DataTable reinitDT(string curAccname)
        {
            // Builds a fresh table with one row per report to download; row order sets the order
            // of the file paths built from it in getAllStatusReport.
            DataTable dtResults = new DataTable();
            dtResults.Columns.Add("AccName");
            dtResults.Columns.Add("Report");
            dtResults.Columns.Add("ReportType");

            //计划
            DataRow drPlan = dtResults.NewRow();
            // Every row carries the same account name and label; only ReportType differs, and it
            // is the key matched against BaiduReportTypeSettings.
            drPlan["AccName"] = curAccname;
            drPlan["Report"] = "状态报告";
            drPlan["ReportType"] = "10";
            dtResults.Rows.Add(drPlan);
            //单位
            DataRow drUnit = dtResults.NewRow();
            drUnit["AccName"] = curAccname;
            drUnit["Report"] = "状态报告";
            drUnit["ReportType"] = "11";
            dtResults.Rows.Add(drUnit);
            //关键词
            DataRow drKeyword = dtResults.NewRow();
            drKeyword["AccName"] = curAccname;
            drKeyword["Report"] = "状态报告";
            drKeyword["ReportType"] = "14";
            dtResults.Rows.Add(drKeyword);
            //创意
            DataRow drCreative = dtResults.NewRow();
            drCreative["AccName"] = curAccname;
            drCreative["Report"] = "状态报告";
            drCreative["ReportType"] = "12";
            dtResults.Rows.Add(drCreative);
            // Always holds four rows, the count that getAllStatusReport checks for.
            return dtResults;
        }


        /// <summary>
        /// 获取状态报告
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="path"></param>
        /// <param name="downDate"></param>
        /// <returns></returns>
        private string getAllStatusReport(string curAccname, string path, DateTime downDate)
        {
            // Any exception, such as a missing report-type setting row, is turned into its message
            // and returned as the result string instead of being thrown.
            try
            {
                // The table from reinitDT drives both the number of target paths and the report
                // type used for each one.
                DataTable dtBaiduResult = reinitDT(curAccname);
                //[3]:初始化百度对象
                if (dtBaiduResult == null || dtBaiduResult.Rows.Count != 4)
                {
                    // "-2" means the report table did not have exactly four rows.
                    return "-2";
                }
                // This overload of GetAPIPro takes no error-message argument, so a lookup failure
                // is reported only as "-3".
                NorraTor.RENTETIX.AGAPI api = NorraTor.RENTETIX.AGAPICache.GetAPIPro(SE, curAccname.Trim());
                if (api == null)
                {
                    return "-3";
                }

                // Fourteen-digit year-to-second stamp; the loaders rebuild the same stamp from
                // their downDate to find these files.
                string downloaddate = downDate.ToString("yyyyMMddHHmmss");
                string[] downloadURL = new string[dtBaiduResult.Rows.Count];
                for (int rowIndex = 0; rowIndex < dtBaiduResult.Rows.Count; rowIndex++)
                {

                    DataRow dr = dtBaiduResult.Rows[rowIndex];
                    // Takes the first settings row whose reportType equals this row's code; if
                    // none matches, indexing [0] throws and the catch returns the exception
                    // message.
                    DataRow drApiReportType = NorraTor.Common.APIRptSettings.BaiduRpt.BaiduReportTypeSettings.Select("reportType='" + dr["ReportType"].ToString() + "'")[0];
                    string reportStatus = drApiReportType["reportStatus"].ToString().ToUpper().Trim();


                    // Full local path is path + "\\" + GetReportFileName(account, reportTypeName,
                    // stamp), one slot per table row in the same order.
                    downloadURL[rowIndex] = path + "\\" + NorraTor.Common.Function.GetReportFileName(dr["AccName"].ToString(), drApiReportType["reportTypeName"].ToString(), downloaddate);
                }

                // The service receives the prepared local paths; both date arguments are the
                // current time.
                OperResult result = api.clService.GetAllStatusReportFile(downloadURL, System.DateTime.Now, System.DateTime.Now);

                if (result.Code != SEAPICommons.common.Entity.AGSTATUS.SUCCESS)
                {
                    // "-1" covers any non-SUCCESS code; FailureCollection details are not returned
                    // by this method.
                    return "-1";
                }
                return "1";
            }
            catch (Exception ex)
            {
                // Returns the raw exception message, so any string other than the numeric codes
                // means an exception was thrown.
                return ex.Message;
            }
        }

        #endregion 

        #region 加载数据到数据库

        /// <summary>
        /// 百度计划数据
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="filepath"></param>
        /// 
        public void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            // Must run before accDBCommand is used below.
            createDBCommand();
            string downloaddate = downDate.ToString("yyyyMMddHHmmss");
            // Looks for the file named from the plan label and the same year-to-second stamp used
            // when it was downloaded; a missing file makes the method return without touching the
            // database.
            string fileName = NorraTor.Common.Function.GetReportFileName(curAccname, "计划", downloaddate);

            //[1]:如果文件不存在，则直接返回
            if (!File.Exists(filepath + "\\" + fileName)) return;

            //[2]：将计划数据加载到临时表
            using (StreamReader sr = new StreamReader(filepath + "\\" + fileName, Encoding.GetEncoding("GB2312")))
            {
                PlanInfo dataPlanInfo = null;
                string[] fileds = null;
                string rowStr = string.Empty;
                int row = 0;
                int negativeWords = -1;
                int exactNegativeWords = -1;
                List<OperateInfo> planList = new List<OperateInfo>();
                //读取百度标题
                Dictionary<string, int> indexDic = null;
                // The first line is the header; the row counter ensures only that line goes to
                // GetColIndexDic and every later line is treated as data.
                while ((rowStr = sr.ReadLine()) != null)
                {
                    fileds = rowStr.Split(new char[] { '\t' });
                    if (row == 0)
                    {

                        indexDic = GetColIndexDic(rowStr);
                        row++;
                        continue;
                    }
                    // Lines with ten or fewer tab-separated fields are skipped without notice,
                    // which also skips blank trailing lines.
                    if (fileds.Length <= 10)
                    {
                        continue;
                    }
                    // Quote marks are stripped from each field before parsing so that numeric and
                    // boolean TryParse calls see bare values.
                    fileds = NorraTor.Function.CLFunction.TrimDoubleQuotationMarks(fileds);
                    //[1]：将计划数据转化为临时表记录
                    dataPlanInfo = TransPlanData(curAccname, fileds, indexDic);

                    //[2]:将计划加入到待插入数据库中的列表中
                    planList.Add(dataPlanInfo);
                }
                // Download info and the account-tree entry are updated only when at least one plan
                // row was parsed.
                if (planList.Count > 0)
                {
                    accDBCommand.UpdateDownLoadInfo(SE, curAccname);
                    AccTreeData.AddAccNameToDic(SE, curAccname);
                }
                // Called even when the list is empty, so an empty plan file still reaches
                // AddPlanToDB.
                accDBCommand.AddPlanToDB(planList);
                planList = null;
                GC.Collect();

            }
        }

        /// <summary>
        /// 转化百度账户对象
        /// </summary>
        /// <param name="curAccname">账户名</param>
        /// <param name="planData">行数据</param>
        /// <param name="colDic">列名索引</param>
        /// <returns></returns>
        private PlanInfo TransPlanData(string curAccname, string[] planData, Dictionary<string, int> colDic)
        {
            // Any parse or lookup error, including a header without one of the expected columns
            // (KeyNotFoundException), is logged and rethrown, which ends the whole file load.
            PlanInfo dataPlanInfo = new PlanInfo();
            try
            {
                int showProb = 1;
                string negativeWordStr = null;
                string exactnegativewordStr = null;
                string[] temp = null;

                long campaignid = 0;
                // Unparseable IDs become 0, so a plan with a bad ID is stored with ID "0" rather
                // than dropped.
                if (!long.TryParse(planData[colDic["campaignid"]], out campaignid))
                {
                    campaignid = 0;
                }
                string campaightname = planData[colDic["campaignname"]];
                double budget = 0;
                if (!double.TryParse(planData[colDic["budget"]], out budget))
                {
                    budget = 0;
                }
                // bool.TryParse accepts "true"/"false" in any letter case; anything else,
                // including "-", leaves the plan marked paused.
                bool pause = true;
                if (!bool.TryParse(planData[colDic["pause"]], out pause))
                {
                    pause = true;
                }
                // On a failed parse int.TryParse sets device to 0, so the -1 starting value is
                // never kept.
                int device = -1;
                int.TryParse(planData[colDic["device"]], out device);

                // PriceRatio is assigned only on a successful parse; otherwise the entity keeps
                // its own default.
                double priceratio = -1;
                if (double.TryParse(planData[colDic["priceratio"]], out priceratio))
                {
                    dataPlanInfo.PriceRatio = priceratio;
                }

                dataPlanInfo.AccName = curAccname;
                dataPlanInfo.MediaID = this.SE;
                dataPlanInfo.ID = campaignid.ToString();
                dataPlanInfo.Name = campaightname;
                dataPlanInfo.Budget = budget.ToString();
                dataPlanInfo.Pause = pause.ToString();


                //处理否定关键词
                negativeWordStr = planData[colDic["negativewords"]];
                // A value with "||" is split on single '|' characters with empties removed, so
                // "a||b||c" counts 3 words; "-" counts 0 and any other single value counts 1.
                if (negativeWordStr.Contains("||"))
                {
                    temp = negativeWordStr.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                    dataPlanInfo.NegativeWordsCount = temp.Length;

                }
                else
                {
                    if (negativeWordStr == "-")
                    {
                        dataPlanInfo.NegativeWordsCount = 0;
                    }
                    else
                    {
                        dataPlanInfo.NegativeWordsCount = 1;
                    }
                }

                // ToTrim stores "-" as null, so the database gets null rather than the placeholder
                // for a plan with no negative words.
                dataPlanInfo.NegativeWords = ToTrim(negativeWordStr);

                //处理精确否定关键词
                temp = null;
                exactnegativewordStr = planData[colDic["exactnegativewords"]];
                if (exactnegativewordStr.Contains("||"))
                {
                    temp = exactnegativewordStr.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                    dataPlanInfo.ExactNegativeWordsCount = temp.Length;
                }
                else
                {
                    if (exactnegativewordStr == "-")
                    {
                        dataPlanInfo.ExactNegativeWordsCount = 0;
                    }
                    else
                    {
                        dataPlanInfo.ExactNegativeWordsCount = 1;
                    }
                }
                dataPlanInfo.ExactNegativeWords = ToTrim(exactnegativewordStr);

                dataPlanInfo.Device = device;
                // These fields are trimmed before ToTrim, so " - " with spaces also becomes null.
                dataPlanInfo.RegionTarget = ToTrim(planData[colDic["regiontarget"]].Trim());
                dataPlanInfo.ExcludeIp = ToTrim(planData[colDic["excludeip"]].Trim());
                dataPlanInfo.Schedule = ToTrim(planData[colDic["schedule(weekday starthour endhour)"]].Trim());
                // A non-numeric showprob leaves ShowProb at 0, because int.TryParse overwrites the
                // starting value of 1 on failure.
                int.TryParse(planData[colDic["showprob"]].Trim(), out showProb);
                dataPlanInfo.ShowProb = showProb;
                dataPlanInfo.BidPreferStr = planData[colDic["bidprefer"]].Trim();
                dataPlanInfo.PcPriceRatioStr = planData[colDic["pcpriceratio"]].Trim();
                
                // The raw status code is mapped by seService; the stored Status is that mapped
                // value, not the file's text.
                dataPlanInfo.Status = seService.GetPlanStatus(planData[colDic["status"]]);
            }
            catch (Exception ex)
            {
                // The rethrown exception propagates out of PlanDataToDataBase, which does not
                // catch it; the using block still closes the reader.
                NorraTor.Function.CLLog.Error(ex.Message, ex);
                throw ex;
            }

            return dataPlanInfo;


        }


        /// <summary>
        /// 百度单元数据
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="filepath"></param>
        /// 
        public void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            // Must run before accDBCommand is used below.
            createDBCommand();
            string downloaddate = downDate.ToString("yyyyMMddHHmmss");
            string fileName = NorraTor.Common.Function.GetReportFileName(curAccname, "单元", downloaddate);

            //[1]:如果文件不存在，则直接返回
            if (!File.Exists(filepath + "\\" + fileName)) return;
           
            //[2]：将单元数据加载到临时表
            using (StreamReader sr = new StreamReader(filepath + "\\" + fileName, Encoding.GetEncoding("GB2312")))
            {
                UnitInfo dataUnitInfo = null;
                string[] fileds = null;
                string rowStr = string.Empty;
                int row = 0;

                int negativeWords = -1;
                int exactNegativeWords = -1;
                List<OperateInfo> unitList = new List<OperateInfo>();
                Dictionary<string, int> indexDic = null;
                // Same header-then-rows loop as the plan loader; there is no batching, so every
                // unit row is held in memory until the end.
                while ((rowStr = sr.ReadLine()) != null)
                {
                    fileds = rowStr.Split(new char[] { '\t' });
                    

                    if (row == 0)
                    {
                        indexDic = GetColIndexDic(rowStr);
                        row++;
                        continue;
                    }
                    // Lines with six or fewer fields are skipped.
                    if (fileds.Length <= 6)
                    {
                        continue;
                    }
                    fileds = NorraTor.Function.CLFunction.TrimDoubleQuotationMarks(fileds);
                    //[1]：将单元数据转化为临时表记录
                    dataUnitInfo = TransUnitData(curAccname, fileds, indexDic);

                    //[2]:将单元加入到待插入数据库中的列表中
                    unitList.Add(dataUnitInfo);
                }
                // Written once with the whole list, even when it is empty; unlike the plan loader,
                // this path does not update download info.
                accDBCommand.AddUnitToDB(unitList, 0);
                unitList = null;
                GC.Collect();

            }
        }

        /// <summary>
        /// 转化百度账户对象
        /// </summary>
        /// <param name="curAccname">账户名</param>
        /// <param name="unitData">行数据</param>
        /// <param name="colDic">列名索引</param>
        /// <returns></returns>
        private UnitInfo TransUnitData(string curAccname, string[] unitData, Dictionary<string, int> colDic)
        {
            // Parse failures and missing columns are logged and rethrown, ending the unit load.
            UnitInfo dataUnitInfo = new UnitInfo();
            try
            {
                string negativeWordStr = string.Empty;
                string exactnegativewordStr = string.Empty;
                string[] temp = null;

                long campaignid = 0;
                if (!long.TryParse(unitData[colDic["campaignid"]], out campaignid))
                {
                    campaignid = 0;
                }
                long adgroupid = 0;
                if (!long.TryParse(unitData[colDic["adgroupid"]], out adgroupid))
                {
                    adgroupid = 0;
                }
                string adgroupname = unitData[colDic["adgroupname"]];
                double maxprice = 0;
                if (!double.TryParse(unitData[colDic["maxprice"]], out maxprice))
                {
                    maxprice = 0;
                }
                bool pause = true;
                if (!bool.TryParse(unitData[colDic["pause"]], out pause))
                {
                    pause = true;
                }

                dataUnitInfo.AccName = curAccname;
                dataUnitInfo.MediaID = this.SE;
                dataUnitInfo.PID = campaignid.ToString();
                dataUnitInfo.ID = adgroupid.ToString();
                dataUnitInfo.Name = adgroupname;
                dataUnitInfo.MaxPrice = maxprice.ToString();
                dataUnitInfo.Pause = pause.ToString();
                

                //处理否定关键词
                negativeWordStr = unitData[colDic["negativewords"]];
                // Negative-word counting follows the plan rule: "a||b" counts 2, "-" counts 0, any
                // other single value counts 1.
                if (negativeWordStr.Contains("||"))
                {
                    temp = negativeWordStr.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                    dataUnitInfo.NegativeWordsCount = temp.Length;

                }
                else
                {
                    if (negativeWordStr == "-")
                    {
                        dataUnitInfo.NegativeWordsCount = 0;
                    }
                    else
                    {
                        dataUnitInfo.NegativeWordsCount = 1;
                    }
                }

                dataUnitInfo.NegativeWords = ToTrim(negativeWordStr);

                //处理精确否定关键词
                temp = null;
                exactnegativewordStr = unitData[colDic["exactnegativewords"]];
                if (exactnegativewordStr.Contains("||"))
                {
                    temp = exactnegativewordStr.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                    dataUnitInfo.ExactNegativeWordsCount = temp.Length;
                }
                else
                {
                    if (exactnegativewordStr == "-")
                    {
                        dataUnitInfo.ExactNegativeWordsCount = 0;
                    }
                    else
                    {
                        dataUnitInfo.ExactNegativeWordsCount = 1;
                    }
                }

                dataUnitInfo.ExactNegativeWords =  ToTrim(exactnegativewordStr);
                dataUnitInfo.Status = seService.GetUnitStatus(unitData[colDic["status"]]);
            
                // Each of these six values stays empty when its column holds an empty string or
                // the "-" placeholder, so the entity never receives "-".
                string accupricefactor = string.Empty;//账户出价系数
                string wordpricefactor = string.Empty;//精确词出价系数
                string widepricefactor = string.Empty;//广泛词出价系数
                string matchpricestatus = string.Empty;//是否启用匹配方式出价系数
                string priceratio = string.Empty;//移动流量出价调整幅度
                string pcpriceratio = string.Empty;//PC流量出价调整幅度

                if (!string.IsNullOrEmpty(unitData[colDic["accupricefactor"]]) && unitData[colDic["accupricefactor"]] != "-")
                {
                    accupricefactor = unitData[colDic["accupricefactor"]];
                }
                if (!string.IsNullOrEmpty(unitData[colDic["wordpricefactor"]]) && unitData[colDic["wordpricefactor"]] != "-")
                {
                    wordpricefactor = unitData[colDic["wordpricefactor"]];
                }
                if (!string.IsNullOrEmpty(unitData[colDic["widepricefactor"]]) && unitData[colDic["widepricefactor"]] != "-")
                {
                    widepricefactor = unitData[colDic["widepricefactor"]];
                }
                // Files may name this column either "matchpricefactorstatus" or
                // "matchpricestatus"; the first is preferred, and if neither exists the lookup
                // throws KeyNotFoundException.
                var matchpricefactorcoefkey = colDic.ContainsKey("matchpricefactorstatus") ? "matchpricefactorstatus" : "matchpricestatus";
                if (!string.IsNullOrEmpty(unitData[colDic[matchpricefactorcoefkey]]) && unitData[colDic[matchpricefactorcoefkey]] != "-")
                {
                    matchpricestatus = unitData[colDic[matchpricefactorcoefkey]];
                }
                if (!string.IsNullOrEmpty(unitData[colDic["priceratio"]]) && unitData[colDic["priceratio"]] != "-")
                {
                    priceratio = unitData[colDic["priceratio"]];
                }
                if (!string.IsNullOrEmpty(unitData[colDic["pcpriceratio"]]) && unitData[colDic["pcpriceratio"]] != "-")
                {
                    pcpriceratio = unitData[colDic["pcpriceratio"]];
                }
                // The factors are stored as raw strings without numeric parsing.
                dataUnitInfo.AccuPriceFactor = accupricefactor;
                dataUnitInfo.WordPriceFactor = wordpricefactor;
                dataUnitInfo.WidePriceFactor = widepricefactor;
                dataUnitInfo.MatchPriceStatus = matchpricestatus;
                dataUnitInfo.PriceRatio = priceratio;
                dataUnitInfo.PcPriceRatioStr = pcpriceratio;
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
                throw ex;
            }
            return dataUnitInfo;


        }

        /// <summary>
        /// 百度关键词数据
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="filepath"></param>
        /// 
        public void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            // Must run before accDBCommand is used below.
            createDBCommand();
            string downloaddate = downDate.ToString("yyyyMMddHHmmss");
            string fileName = NorraTor.Common.Function.GetReportFileName(curAccname, "关键词", downloaddate);

            //[1]:如果文件不存在，则直接返回
            if (!File.Exists(filepath + "\\" + fileName)) return;

            //[2]：将关键词数据加载到临时表
            using (StreamReader sr = new StreamReader(filepath + "\\" + fileName, Encoding.GetEncoding("GB2312")))
            {
                KeyWordInfo dataKeywordInfo = null;
                string[] fileds = null;
                string rowStr = string.Empty;
                int row = 0;
                //读取百度标题
                int negativeWords = -1;
                int numRows = 0;
                List<OperateInfo> keywordList = new List<OperateInfo>();

                // The header is read outside the loop; for an empty file it is null, and
                // GetColIndexDic then throws a NullReferenceException that this method does not
                // catch.
                string rowTitleStr = sr.ReadLine();
                Dictionary<string, int> indexDic = GetColIndexDic(rowTitleStr);
                //[1]:变量读取修改，采用每20000读取
                while ((rowStr = sr.ReadLine()) != null)
                {
                    fileds = rowStr.Split(new char[] { '\t' });
                    // Lines with nine or fewer fields are skipped and do not count toward the
                    // batch size.
                    if (fileds.Length <= 9)
                    {
                        continue;
                    }

                    fileds = NorraTor.Function.CLFunction.TrimDoubleQuotationMarks(fileds);
                    //[1]：将关键词数据转化为临时表记录
                    dataKeywordInfo = TransKeywordData(curAccname, fileds, indexDic);
                    //[2]:将关键词加入到待插入数据库中的列表中
                    keywordList.Add(dataKeywordInfo);

                    numRows++;

                    //如果列表量达到20000则写入数据库
                    if (numRows == 20000)
                    {
                        // Writes each full batch of 20000 and starts a new list; for 45000 valid
                        // rows this writes at 20000 and 40000, then the final 5000 after the loop.
                        accDBCommand.AddKeywordToDB(keywordList, 0);
                        numRows = 0;
                        keywordList = null;
                        GC.Collect();
                        keywordList = new List<OperateInfo>();
                        GC.Collect();
                    }
                }
                // Flushes the remainder; batches written earlier stay in the database even if a
                // later row throws.
                if (keywordList.Count > 0)
                {
                    accDBCommand.AddKeywordToDB(keywordList, 0);
                    keywordList = null;
                    GC.Collect();
                    keywordList = new List<OperateInfo>();
                    GC.Collect();
                }

            }

        }

        /// <summary>
        /// 转化百度账户对象
        /// </summary>
        /// <param name="curAccname">账户名</param>
        /// <param name="kwData">行数据</param>
        /// <param name="colDic">列名索引</param>
        /// <returns></returns>
        private KeyWordInfo TransKeywordData(string curAccname, string[] kwData, Dictionary<string, int> colDic)
        {
            // Parse failures and missing columns are logged and rethrown, ending the keyword load.
            KeyWordInfo dataKeywordInfo = new KeyWordInfo();
            try
            {

                long campaignid = 0;
                if (!long.TryParse(kwData[colDic["campaignid"]], out campaignid))
                {
                    campaignid = 0;
                }
                long adgroupid = 0;
                if (!long.TryParse(kwData[colDic["adgroupid"]], out adgroupid))
                {
                    adgroupid = 0;
                }
                long keywordid = 0;
                if (!long.TryParse(kwData[colDic["keywordid"]], out keywordid))
                {
                    keywordid = 0;
                }
                string keyword = kwData[colDic["keyword"]];
                int matchtype = -1;
                int phrasetype = -1;

                // Unparseable match or phrase types become 0, not -1, before seService combines
                // the pair into one match-type string.
                int.TryParse(kwData[colDic["matchtype"]], out matchtype);
                int.TryParse(kwData[colDic["phrasetype"]], out phrasetype);
                string agMatchtype = seService.GetAGMatchType(matchtype, phrasetype);

                double price = 0;
                if (!double.TryParse(kwData[colDic["price"]], out price))
                {
                    price = 0;
                }
                string url = kwData[colDic["pcdestinationurl"]];
                // Both the raw URL and the result of DecodeURL are kept and stored in separate
                // fields.
                string realurl = NorraTor.Common.Function.DecodeURL(url);
                bool pause = true;
                if (!bool.TryParse(kwData[colDic["pause"]], out pause))
                {
                    pause = true;
                }
                // quality is reused for the PC and then the mobile column; a failed parse leaves
                // 0.
                int quality = 0;
                int.TryParse(kwData[colDic["quality"]], out quality);

                // The PC quality must be copied here, before the next TryParse overwrites quality
                // with the mobile value.
                int pcquality = quality;
                string mobileurl = kwData[colDic["mobiledestinationurl"]];
                string realmobileurl = NorraTor.Common.Function.DecodeURL(mobileurl);

                // The mobile value is read into the shared variable and then copied to
                // mobilequality.
                int.TryParse(kwData[colDic["mobilequality"]], out quality);
                int mobilequality = quality;
                string temp = "0";
                //默认不可用
                string pcReliable = string.Empty;
                string pcReason = string.Empty;

                string mobileReliable = string.Empty;
                string mobileReason = string.Empty;
                // An empty temp column keeps the default "0".
                if (!string.IsNullOrEmpty(kwData[colDic["temp"]]))
                {
                    temp = kwData[colDic["temp"]];
                }
                pcReliable = kwData[colDic["reliable"]];
                pcReason = kwData[colDic["reason"]];

                mobileReliable = kwData[colDic["mobilereliable"]];
                mobileReason = kwData[colDic["mobilereason"]];




                dataKeywordInfo.AccName = curAccname;
                dataKeywordInfo.MediaID = this.SE;
                dataKeywordInfo.PID = campaignid.ToString();
                dataKeywordInfo.UID = adgroupid.ToString();
                dataKeywordInfo.ID = keywordid.ToString();
                dataKeywordInfo.Name = keyword;
                dataKeywordInfo.MatchType = agMatchtype;
                dataKeywordInfo.Price = price.ToString();
                // The raw URLs pass through ToTrim, so a "-" placeholder is stored as null.
                dataKeywordInfo.URL = ToTrim(url);
                dataKeywordInfo.RealURL = ToTrim(realurl);
                dataKeywordInfo.MobileDestinationUrl = ToTrim(mobileurl);
                dataKeywordInfo.MobileURL = ToTrim(realmobileurl);
                dataKeywordInfo.Mobilequality = mobilequality;
                dataKeywordInfo.Pause = pause.ToString();
                dataKeywordInfo.Quality = pcquality.ToString();
                dataKeywordInfo.Status = seService.GetKeywordStatus(kwData[colDic["status"]]);
                dataKeywordInfo.Temp = temp;
                dataKeywordInfo.PcReliable = pcReliable;
                // The reason strings are produced by seService from the quality number and the raw
                // reason text, not copied from the file.
                dataKeywordInfo.PcReason = seService.GetPCQualityReason(pcquality.ToString(), pcReason);
                dataKeywordInfo.MobileReliable = mobileReliable;
                dataKeywordInfo.MobileReason = seService.GetMobileQualityReason(mobilequality.ToString(), mobileReason);
            }
            catch (Exception ex)
            {
                // Logged and rethrown; KeywordDataToDataBase does not catch it.
                NorraTor.Function.CLLog.Error(ex.Message, ex);
                throw ex;
            }
            return dataKeywordInfo;


        }


        /// <summary>
        /// 百度创意数据
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="filepath"></param>
        /// 
        public void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            // Must run before accDBCommand is used below.
            createDBCommand();
            string downloaddate = downDate.ToString("yyyyMMddHHmmss");
            string fileName = NorraTor.Common.Function.GetReportFileName(curAccname, "创意", downloaddate);

            //[1]:如果文件不存在，则直接返回
            if (!File.Exists(filepath + "\\" + fileName)) return;

            //[2]：将创意数据加载到临时表
            using (StreamReader sr = new StreamReader(filepath + "\\" + fileName, Encoding.GetEncoding("GB2312")))
            {
                CreativeInfo dataCreativeInfo = null;
                string rowStr = string.Empty;
                string[] fileds = null;
                int row = 0;
                int negativeWords = -1;
                int numRows = 0;
                List<OperateInfo> creativeList = new List<OperateInfo>();
                // Same header handling as the keyword loader; an empty file makes GetColIndexDic
                // throw on the null header.
                string rowTitleStr = sr.ReadLine();
                Dictionary<string, int> indexDic = GetColIndexDic(rowTitleStr);
               


                //[1]:变量读取修改，采用每20000读取
                while ((rowStr = sr.ReadLine()) != null)
                {
                    fileds = rowStr.Split(new char[] { '\t' });
                    // Lines with eight or fewer fields are skipped and do not count toward the
                    // 20000-row batch.
                    if (fileds.Length <= 8)
                    {
                        continue;
                    }
                    fileds = NorraTor.Function.CLFunction.TrimDoubleQuotationMarks(fileds);
                    //[1]：将创意数据转化为临时表记录
                    dataCreativeInfo = TransCreativeData(curAccname, fileds, indexDic);

                    //[2]:将创意加入到待插入数据库中的列表中
                    creativeList.Add(dataCreativeInfo);
                    numRows++;

                    //如果列表量达到20000则写入数据库
                    if (numRows == 20000)
                    {
                        // Full batches are written as they fill, using the same 20000-row pattern
                        // as keywords.
                        accDBCommand.AddCreativeToDB(creativeList, 0);
                        numRows = 0;
                        creativeList = null;
                        GC.Collect();
                        creativeList = new List<OperateInfo>();
                        GC.Collect();
                    }
                }
                // Writes the remaining creatives, if any, after the last full batch.
                if (creativeList.Count > 0)
                {
                    accDBCommand.AddCreativeToDB(creativeList, 0);
                    creativeList = null;
                    GC.Collect();
                    creativeList = new List<OperateInfo>();
                    GC.Collect();
                }

            }
        }
        /// <summary>
        /// 转化百度账户对象
        /// </summary>
        /// <param name="curAccname">账户名</param>
        /// <param name="data">行数据</param>
        /// <param name="colDic">列名索引</param>
        /// <returns></returns>
        private CreativeInfo TransCreativeData(string curAccname, string[] data, Dictionary<string, int> colDic)
        {
            // Parse failures and missing columns are logged and rethrown, ending the creative
            // load.
            CreativeInfo dataCreativeInfo = new CreativeInfo();
            try
            {

                long campaignid = 0;
                if (!long.TryParse(data[colDic["campaignid"]], out campaignid))
                {
                    campaignid = 0;
                }
                long adgroupid = 0;
                if (!long.TryParse(data[colDic["adgroupid"]], out adgroupid))
                {
                    adgroupid = 0;
                }
                long creativeid = 0;
                if (!long.TryParse(data[colDic["creativeid"]], out creativeid))
                {
                    creativeid = 0;
                }
                // The title becomes Name without ToTrim, so a "-" title is stored as "-", while
                // the descriptions and URLs below turn "-" into null.
                string title = data[colDic["title"]];
                string description1 = data[colDic["description1"]];
                string description2 = data[colDic["description2"]];
                string url = data[colDic["pcdestinationurl"]];
                string displayurl = data[colDic["pcdisplayurl"]];
                string mobileurl = data[colDic["mobiledestinationurl"]];
                string mobiledisplayurl = data[colDic["mobiledisplayurl"]];

                bool pause = true;
                if (!bool.TryParse(data[colDic["pause"]], out pause))
                {
                    pause = true;
                }
                // Status is mapped through seService before the entity is filled.
                string status = seService.GetCreativeStatus(data[colDic["status"]]);
                string temp = "0";
                // An empty temp column keeps the default "0".
                if (!string.IsNullOrEmpty(data[colDic["temp"]]))
                {
                    temp =data[colDic["temp"]];
                }

                dataCreativeInfo.AccName = curAccname;
                dataCreativeInfo.MediaID = this.SE;
                dataCreativeInfo.PID = campaignid.ToString();
                dataCreativeInfo.UID = adgroupid.ToString();
                dataCreativeInfo.ID = creativeid.ToString();
                dataCreativeInfo.Name = title;

                dataCreativeInfo.Description1 = ToTrim(description1);
                dataCreativeInfo.Description2 = ToTrim(description2);
                dataCreativeInfo.DestinationUrl = ToTrim(url);
                dataCreativeInfo.DisplayUrl = ToTrim(displayurl);
                dataCreativeInfo.MobileDestinationUrl = ToTrim(mobileurl);
                dataCreativeInfo.MobileDisplayUrl = ToTrim(mobiledisplayurl);
                dataCreativeInfo.Pause = pause.ToString();
                dataCreativeInfo.Status = status;
                dataCreativeInfo.Temp = temp;
            }
            catch (Exception ex)
            {
                // Logged and rethrown to CreativeDataToDataBase, which does not catch it.
                NorraTor.Function.CLLog.Error(ex.Message, ex);
                throw ex;
            }
            return dataCreativeInfo;


        }

        public void SublinkDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {

        }
        public void IdeaPhoneDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {

        }
        public void IdeaAPPDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {

        }

        #endregion

        #region 公共函数
        /// <summary>
        /// 获取否定关键词索引
        /// </summary>
        /// <param name="negativeWords"></param>
        /// <param name="exactNegativeWords"></param>
        /// <param name="data"></param>
        private void getNegativeIndex(ref int negativeWords, ref int exactNegativeWords, string[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                if ("negativewords" == data[i].ToLower())
                {
                    negativeWords = i;
                }
                if ("exactnegativewords" == data[i].ToLower())
                {
                    exactNegativeWords = i;
                }
            }
        }

        /// <summary>
        /// Turns the "-" placeholder into null and returns any other string unchanged; a null input
        /// throws NullReferenceException, which the calling Trans* method logs and rethrows.
        /// </summary>
        private string ToTrim(string str)
        {
            if (str.Equals("-"))
            {
                return null;
            }
            else
            {
                return str;
            }
        }

        /// <summary>
        /// 获取标题字典
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private Dictionary<string, int> GetColIndexDic(string text)
        {
            // Maps each lower-cased header name to its zero-based column position, so
            // "CampaignId\tCampaignName" gives campaignid→0 and campaignname→1.
            Dictionary<string, int> dic = new Dictionary<string, int>();
            string[] heads = text.Split(new char[] { '\t' });
            int len = heads.Length;
            for (int i = 0; i < len; i++)
            {
                // Lower-casing lets the Trans* lookups use lower-case keys whatever casing the
                // file uses.
                string colName = heads[i].ToLower();
                // For a repeated header name the first position is kept and the repeat is only
                // logged.
                if (!dic.ContainsKey(colName))
                    dic.Add(colName, i);
                else
                    Function.CLLog.Error("百度文件里有相同的列名！");
            }
            return dic;
        }

        #endregion


        /// <summary>
        /// 增加账户信息
        /// </summary>
        public void AccountDataToDataBase(string accname)
        {
            // Every failure, including an API lookup that returns nothing, is logged and not
            // rethrown, so the caller cannot tell whether the update happened.
            try
            {
                string errMsg = null;
                // errMsg is filled by the lookup but is not used afterwards.
                NorraTor.RENTETIX.AGAPI api = NorraTor.RENTETIX.AGAPICache.GetAPIPro(SE, accname.Trim(), ref errMsg);
                SEAPICommons.common.SEAccountInfo searccount = api.GetAccountInfo();
                NorraTor.Entity.AccData.Accountinfo accountinfo = Common.Function.GetAccountInfo(searccount, SE);
                // Stored balance is the sum of the three balances; for instance 100 + 20 + 5 gives
                // 125.
                accountinfo.Balance = accountinfo.Balance + accountinfo.PcBalance + accountinfo.MobileBalance;
                // The account ID comes from the same cache, keyed by media and the untrimmed
                // account name.
                accountinfo.Accid = NorraTor.RENTETIX.AGAPICache.GetAccID(SE, accname);
                accountinfo.Accname = accname;
                accountinfo.MediaId = SE;
                this.createDBCommand();
                this.accDBCommand.UpdateAccount(accountinfo);
                
            }
            catch (Exception ex)
            {
                // The exception is logged only; the method returns normally.
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
        }
      
    }
}
