/*
 * Pulls one account's structure from the AG API as report files and loads it into the local
 * database. The file-path DownLoad overload names five local targets: a zip plus the plan, unit,
 * keyword and creative reports. Each report name is built from the account name and downDate
 * formatted as yyyyMMddHHmmss. The *DataToDataBase methods rebuild the same names from downDate,
 * read the GB2312 CSV files and pass lists of records to accDBCommand, so an import must use the
 * downDate of its download. Match types and status codes go through the service made in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using System.Text;
using NorraTor.Entity.AccData;
using NorraTor.Entity;
using NorraTor.RENTETIX;
using SEAPICommons.API.sogou;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using NorraTor.Common;
using NorraTor.Function;
using ICSharpCode.SharpZipLib.Zip;

namespace NorraTor.DataController.AccData
{
    class SogouAccData : BaseAccData, NorraTor.Interface.IAccountTreeData
    {
        /// <summary>
        /// Translates keyword match types and keyword and creative status codes for the keyword and
        /// creative imports; one instance is created per object in the constructor.
        /// </summary>
        SEAPICommons.API.sogou.SogouAPIInfoService seService = null; 

        public SogouAccData()
            : base()
        {            
            seService = new SogouAPIInfoService();
        }

        int se = -1;
        public int SE
        {
            // The getter returns the constant 3 whatever the setter stored, so every AGAPI lookup
            // and every record's MediaID in this class uses 3.
            get { return 3; }
            set { se = value; }
        }

        /// <summary>
        /// 下载所有的账户文件
        /// </summary>
        /// <param name="urls"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname,DateTime downDate)
        {
            // Cleared first, so on failure errMsg holds only the cache's message or the failure
            // messages gathered below.
            errMsg = string.Empty;
            //获取AGAPI实例
            NorraTor.RENTETIX.AGAPI api = AGAPICache.GetAPIPro(SE, curAccname.Trim(), ref errMsg);
            // A null API means the cache could not supply a client for this account, and its
            // reason is already in errMsg.
            if (api == null)
            {
                return false;
            }
            // Both range bounds are DateTime.Now; urls is passed by ref so the service can fill it
            // with the report locations.
            OperResult result = api.clService.GetAllStatusReportFile(ref urls, DateTime.Now, DateTime.Now);
            if (result.Code != AGSTATUS.SUCCESS)
            {
                if (result.FailureCollection.Count > 0)
                {
                    // Each failure message is appended on its own line, so two failures "A" and
                    // "B" give "A\r\nB\r\n".
                    foreach (OperFailure f in result.FailureCollection)
                    {
                        errMsg = errMsg + f.FailureMessage + "\r\n";
                    }
                }

                return false;
            }
            return true;
        }

        /// <summary>
        /// 提供planid来过滤下载的推广计划数据
        /// </summary>
        /// <param name="urls"></param>
        /// <param name="errMsg"></param>
        /// <param name="curAccname"></param>
        /// <param name="planids"></param>
        /// <returns></returns>
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate, long[] planIds)
        {
            errMsg = string.Empty;
            //获取AGAPI实例
            NorraTor.RENTETIX.AGAPI api = AGAPICache.GetAPIPro(SE, curAccname.Trim(), ref errMsg);
            if (api == null)
            {
                return false;
            }                       
            // Same flow as the overload above, but planIds is forwarded so the service can limit
            // the report to those promotion plans.
            OperResult result = api.clService.GetAllStatusReportFile(ref urls, DateTime.Now, DateTime.Now, planIds);
            if (result.Code != AGSTATUS.SUCCESS)
            {
                if (result.FailureCollection.Count > 0)
                {
                    foreach (OperFailure f in result.FailureCollection)
                    {
                        errMsg = errMsg + f.FailureMessage + "\r\n";
                    }
                }

                return false;
            }
            return true;
        }

        /// <summary>
        /// 注意，通过文件接口来下载账户的
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public string DownLoad(string curAccname, string filepath, DateTime downDate, ref string errMsg)
        {
            // Formatted to the second. The import methods format downDate the same way, so a
            // different downDate there yields file names that do not exist, and the import returns
            // without doing anything.
            string curDate = downDate.ToString("yyyyMMddHHmmss");
            //先下载所有的报表文件到filepath
            string[] urls = new string[5];
            // Slot 0 is the zip target and slots 1 to 4 are the plan, unit, keyword and creative
            // files, in that order; with filepath C:\data the zip path is C:\data\download.zip.
            urls[0] = filepath + "\\download.zip";
            urls[1] = filepath + "\\" + Common.Function.GetReportFileName(curAccname, "计划", curDate);
            urls[2] = filepath + "\\" + Common.Function.GetReportFileName(curAccname, "单元", curDate);
            urls[3] = filepath + "\\" + Common.Function.GetReportFileName(curAccname, "关键词", curDate);
            urls[4] = filepath + "\\" + Common.Function.GetReportFileName(curAccname, "创意", curDate);

            NorraTor.RENTETIX.AGAPI api = NorraTor.RENTETIX.AGAPICache.GetAPIPro(SE, curAccname);
            
            // Here the prebuilt paths are handed to the service as inputs telling it where to
            // place the files, rather than being requested back.
            OperResult result = api.clService.GetAllStatusReportFile(urls, DateTime.Now, DateTime.Now);
            if (result.Code != AGSTATUS.SUCCESS)
            {
                // Unlike the other overloads, errMsg is not cleared first, so messages are
                // appended to whatever the caller passed in.
                if (result.FailureCollection.Count > 0)
                {
                    foreach (OperFailure f in result.FailureCollection)
                    {
                        errMsg = errMsg + f.FailureMessage + "\r\n";
                    }
                }                

                // Reports the outcome as the string "-1" on failure and "1" on success.
                return "-1";
            }

            return "1";
        }

        /// <summary>
        /// 解析计划数据存入数据库
        /// </summary>
        public void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            createDBCommand();          
            // Column positions of the two negative-keyword lists; they stay -1 until found in the
            // header row.
            int negativeWords = -1;
            int exactNegativeWords = -1;
            string strLines = string.Empty;
            string ewStr = string.Empty;
            string[] ewCollection = null;
            string curDate = downDate.ToString("yyyyMMddHHmmss");
            string tmpFileName = Common.Function.GetReportFileName(curAccname, "计划", curDate);
            // A missing report file is not treated as an error: the method returns without
            // touching the database.
            if (!System.IO.File.Exists(filepath + "\\" + tmpFileName))
                return;
            using (StreamReader sr = new StreamReader(filepath + "\\" + tmpFileName, Encoding.GetEncoding("GB2312")))
            {
                string line = string.Empty;
                int rowCount = 0;
                List<OperateInfo> planInfoList = new List<OperateInfo>();
                Dictionary<string, int> indexMap = null;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(",".ToCharArray());
                    // The first row is the header: it supplies the negative-keyword positions and
                    // the name-to-position map used for every later row.
                    if (rowCount == 0)
                    {
                        getNegativeIndex_plan(ref negativeWords, ref exactNegativeWords, fields);
                        indexMap = GetHeaderIndexMap(line);
                        rowCount++;
                        continue;
                    }
                    // Rows with 11 or fewer fields are skipped.
                    if (fields.Length > 11)
                    {
                        ewCollection = null;
                        //计划名称，计划预算 以及各种详情属性
                        long planId = 0;
                        // An unparsable ID is stored as 0, while a header name absent from
                        // indexMap throws KeyNotFoundException.
                        if (!long.TryParse(fields[indexMap["推广计划ID"]], out planId))
                        {
                            planId = 0;
                        }
                        string planName = fields[indexMap["推广计划名称"]];
                        double planBudget = 0;
                        if (!double.TryParse(fields[indexMap["推广计划每日预算"]], out planBudget))
                        {
                            planBudget = 0;
                        }

                        bool isPause = true;//计划是否暂停出价
                        // bool.TryParse accepts only true or false text in any case; anything
                        // else, such as "1", leaves the plan marked paused.
                        if (!bool.TryParse(fields[indexMap["暂停/启用推广计划"]], out isPause))
                        {
                            isPause = true;
                        }

                        double priceRatio = -1;//移动出价比例
                        // On failure double.TryParse writes 0, so an unparsable ratio is stored as
                        // 0, not -1.
                        double.TryParse(fields[indexMap["移动出价比例"]], out priceRatio);

                        PlanInfo plan = new PlanInfo();
                        plan.AccName = curAccname;
                        plan.MediaID = SE;
                        plan.ID = planId.ToString();
                        plan.Name = planName;
                        plan.Budget = planBudget.ToString();
                        plan.Pause = isPause.ToString();
                        plan.PriceRatio = priceRatio;
                        plan.RegionTarget = fields[indexMap["投放地区代码"]];
                        plan.Schedule = fields[indexMap["推广暂停时段"]];

                        //否定关键词数量
                        strLines = fields[negativeWords];
                        // The header must contain the list column, or the index stays -1 and the
                        // read above throws. The count splits on '|' characters with empty parts
                        // removed: "a||b||c" gives 3, an empty cell gives 0, and a word without
                        // "||" gives 1.
                        if (strLines.Contains("||"))
                        {
                            ewCollection = strLines.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            plan.NegativeWordsCount = ewCollection.Length;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(strLines))
                            {
                                plan.NegativeWordsCount = 0;
                            }
                            else
                            {
                                plan.NegativeWordsCount = 1;
                            }
                        }

                        plan.NegativeWords = strLines;


                        //精确否定关键词数量
                        ewCollection = null;
                        ewStr = fields[exactNegativeWords];
                        // Same counting rule as the negative list, applied to the exact negative
                        // list.
                        if (ewStr.Contains("||"))
                        {
                            ewCollection = ewStr.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            plan.ExactNegativeWordsCount = ewCollection.Length;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(ewStr))
                            {
                                plan.ExactNegativeWordsCount = 0;
                            }
                            else
                            {
                                plan.ExactNegativeWordsCount = 1;
                            }
                        }
                        
                        plan.ExactNegativeWords = ewStr;

                        planInfoList.Add(plan);
                    }
                }
                // Download info and the account-tree entry are updated only when at least one plan
                // row was parsed.
                if (planInfoList.Count > 0)
                {
                    accDBCommand.UpdateDownLoadInfo(SE, curAccname);
                    AccTreeData.AddAccNameToDic(SE, curAccname);
                }
                // AddPlanToDB is called even when the list is empty.
                accDBCommand.AddPlanToDB(planInfoList);
                planInfoList = null;
                // The list reference is dropped and a full collection is forced after the batch is
                // written.
                GC.Collect();
            }
        }

        /// <summary>
        /// Maps each comma-separated header name to its position, and the first position wins for a
        /// repeated name. Null input gives an empty map. Empty names are dropped before numbering,
        /// so a blank header cell shifts the positions of the names after it.
        /// </summary>
        private Dictionary<string, int> GetHeaderIndexMap(string str)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            if (str != null)
            {
                string[] headerArray = str.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (headerArray != null)
                {
                    int count = headerArray.Length;
                    for (int i = 0; i < count; i++)
                    {
                        string strHeader = headerArray[i];
                        if (!result.ContainsKey(strHeader))
                        {
                            result.Add(strHeader, i);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 解析单元相关数据存数据库
        /// </summary>
        public void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            createDBCommand();           
            int negativeWords = -1;
            int exactNegativeWords = -1;
            string strLines = string.Empty;
            string ewStr = string.Empty;
            string[] ewCollection = null;
            string curDate = downDate.ToString("yyyyMMddHHmmss");
            string tmpFileName = Common.Function.GetReportFileName(curAccname, "单元", curDate);
            if (!System.IO.File.Exists(filepath + "\\" + tmpFileName))
                return;
            using (StreamReader sr = new StreamReader(filepath + "\\" + tmpFileName, Encoding.GetEncoding("GB2312")))
            {
                string line = string.Empty;
                int rowCount = 0;
                List<OperateInfo> unitList = new List<OperateInfo>();
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(",".ToCharArray());
                    if (rowCount == 0)
                    {
                        // Only the negative-keyword columns are found by name; every other unit
                        // column is read at a fixed position.
                        getNegativeIndex_unit(ref negativeWords, ref exactNegativeWords, fields);
                        rowCount++;
                        continue;
                    }
                    // Rows need more than 6 fields: columns 0 to 3 are plan ID, unit ID, name and
                    // price, and column 6 is the pause flag.
                    if (fields.Length > 6)
                    {                      
                        ewCollection = null;
                        long planId = 0;
                        long unitId = 0;
                        if (!long.TryParse(fields[0], out planId))
                        { planId = 0; }
                        if (!long.TryParse(fields[1], out unitId))
                        { unitId = 0; }
                        string unitName = fields[2];
                        double unitBudget = 0;
                        if (!double.TryParse(fields[3], out unitBudget))
                        { unitBudget = 0; }
                        bool isPause = true;
                        if (!bool.TryParse(fields[6], out isPause))
                        {
                            isPause = true;
                        }
                        UnitInfo unit = new UnitInfo();
                        unit.AccName = curAccname;
                        unit.MediaID = SE;
                        unit.PID = planId.ToString();
                        unit.ID = unitId.ToString();
                        unit.Name = unitName;
                        // The column-3 value is stored as the unit's MaxPrice; a parse failure
                        // gives 0.
                        unit.MaxPrice = unitBudget.ToString();
                        unit.Pause = isPause.ToString();

                        //添加否定关键词
                        strLines = fields[negativeWords];
                        // Counted with the same '|' split rule as the plan negative keywords.
                        if (strLines.Contains("||"))
                        {
                            ewCollection = strLines.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            unit.NegativeWordsCount = ewCollection.Length;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(strLines))
                            {
                                unit.NegativeWordsCount = 0;
                            }
                            else
                            {
                                unit.NegativeWordsCount = 1;
                            }
                        }

                        unit.NegativeWords = strLines;

                        //精确否定关键词数量
                        ewCollection = null;
                        ewStr = fields[exactNegativeWords];
                        if (ewStr.Contains("||"))
                        {
                            ewCollection = ewStr.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            unit.ExactNegativeWordsCount = ewCollection.Length;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(ewStr))
                            {
                                unit.ExactNegativeWordsCount = 0;
                            }
                            else
                            {
                                unit.ExactNegativeWordsCount = 1;
                            }
                        }
                        
                        unit.ExactNegativeWords = ewStr;                      

                        unitList.Add(unit);
                    }
                }


                // All unit rows go to the database in one call, without the 20000-row batching
                // used for keywords and creatives.
                accDBCommand.AddUnitToDB(unitList, 0);
                unitList = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// 解析关键词相关数据存数据库
        /// </summary>
        public void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            createDBCommand();
            string curDate = downDate.ToString("yyyyMMddHHmmss");
            string tmpFileName = Common.Function.GetReportFileName(curAccname, "关键词", curDate);
            if (!System.IO.File.Exists(filepath + "\\" + tmpFileName))
                return;
            //创建文件读取流
            using (StreamReader sr = new StreamReader(filepath + "\\" + tmpFileName, Encoding.GetEncoding("GB2312")))
            {
                string line = string.Empty;
                int rowCount = 0;
                int keywordCount = 0;
                List<OperateInfo> keywordList = new List<OperateInfo>();
                //略过首行
                while ((line = sr.ReadLine()) != null)
                {
                    // The header row is skipped without being read, because keyword columns are
                    // read at fixed positions.
                    if (rowCount == 0)
                    {
                        rowCount++;
                        continue;
                    }
                    string[] fields = line.Split(",".ToCharArray());
                    // Rows with 9 or fewer fields are skipped.
                    if (fields.Length > 9)
                    {
                        string temp = "";
                        long planId = 0;
                        long unitId = 0;
                        long keywordId = 0;
                        if (!long.TryParse(fields[0], out planId))
                        { planId = 0; }
                        if (!long.TryParse(fields[1], out unitId))
                        { unitId = 0; }
                        if (!long.TryParse(fields[2], out keywordId))
                        { keywordId = 0; }
                        string name = fields[3];//关键词名称
                        //匹配方式
                        int wordType=-1;
                        // negativeType stays -1, so only wordType from column 7 (0 if unparsable)
                        // varies the match type the service returns.
                        int negativeType=-1;
                        int.TryParse(fields[7],out wordType);
                        string matchType =seService.GetAGMatchType(wordType,negativeType);
                        double price = 0;
                        if (!double.TryParse(fields[4], out price))
                        { price = 0; }
                        string url = fields[5];
                        // Each URL is kept both raw and as decoded by Common.Function.DecodeURL.
                        string realurl = Common.Function.DecodeURL(url);
                        string mobileurl = fields[6];
                        string mobilerealurl = Common.Function.DecodeURL(mobileurl);
                        bool isPause = true;
                        if (!bool.TryParse(fields[8], out isPause))
                        {
                            isPause = true;
                        }                                              
                        float quality=0;
                        float.TryParse(fields[10],out quality);
                        // The cast truncates, so a quality of 7.9 becomes 7.
                        int realquality = (int)quality;
                        float mobilequality = 0;
                        float.TryParse(fields[14], out mobilequality);
                        KeyWordInfo key = new KeyWordInfo();
                        key.AccName = curAccname;
                        key.MediaID = SE;
                        key.PID = planId.ToString();
                        key.UID = unitId.ToString();
                        key.ID = keywordId.ToString(); //关键词ID
                        key.Name = name;//关键词
                        key.MatchType = matchType;
                        key.Price = price.ToString();//出价                
                        key.URL = url;
                        key.RealURL = realurl;
                        // MobileURL receives the decoded mobile URL and MobileDestinationUrl the
                        // raw one.
                        key.MobileURL = mobilerealurl;
                        key.MobileDestinationUrl = mobileurl;                        
                        key.Pause = isPause.ToString();
                        key.Quality = realquality.ToString();//质量度
                        // Convert.ToInt32 rounds to the nearest integer with ties to even, so 7.5
                        // gives 8 and 6.5 gives 6, unlike the truncation used for quality.
                        key.Mobilequality = Convert.ToInt32(mobilequality);
                        // Column 9's status code is translated by the service, and column 11 is
                        // kept raw in Temp.
                        key.Status = seService.GetKeywordStatus(fields[9]);
                        key.Temp = fields[11];
                        keywordList.Add(key);                        
                        keywordCount++;
                        // Every 20000 keywords the batch is written and a new list is started,
                        // which bounds memory: 45000 rows give two writes of 20000 in the loop and
                        // one of 5000 after it.
                        if (keywordCount == 20000)
                        {
                            accDBCommand.AddKeywordToDB(keywordList, 0);
                            keywordCount = 0;
                            keywordList = null;
                            GC.Collect();
                            keywordList = new List<OperateInfo>();
                            GC.Collect();
                        }
                    }
                }
                // Writes the final partial batch; when the row count is an exact multiple of
                // 20000, nothing remains and no call is made.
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
        /// 解析创意数据存数据库
        /// </summary>
        public void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            createDBCommand();
            string curDate = downDate.ToString("yyyyMMddHHmmss");
            string tmpFileName = Common.Function.GetReportFileName(curAccname, "创意", curDate);
            if (!System.IO.File.Exists(filepath + "\\" + tmpFileName))
                return;
            //创建文件读取流
            using (StreamReader sr = new StreamReader(filepath + "\\" + tmpFileName, Encoding.GetEncoding("GB2312")))
            {
                string line = string.Empty;
                int rowCount = 0;
                int creativeCount = 0;
                List<OperateInfo> creativeList = new List<OperateInfo>();
                //略过首行
                while ((line = sr.ReadLine()) != null)
                {
                    if (rowCount == 0)
                    {
                        rowCount++;
                        continue;
                    }
                    // Creative rows are split with CLFunction.DevideCSVString instead of a plain
                    // comma split.
                    string[] fields = CLFunction.DevideCSVString(line);
                    // Rows need more than 10 fields, and column 3 is not read.
                    if (fields.Length > 10)
                    { 
                        string temp = "";
                        long planId = 0;
                        long unitId = 0;
                        long creativeId = 0;
                        if (!long.TryParse(fields[0], out planId))
                        { planId = 0; }
                        if (!long.TryParse(fields[1], out unitId))
                        { unitId = 0; }
                        if (!long.TryParse(fields[2], out creativeId))
                        { creativeId = 0; }
                        string name = fields[4];
                        string Description1 = fields[5];
                        
                        string Description2 = fields[6];
                        string destinationUrl = fields[7];                        
                        string displayUrl = fields[8];
                        string mobileDestinationUrl = fields[9];                       
                        string mobileDisplayUrl = fields[10];
                        bool isPause = true;
                        if (!bool.TryParse(fields[11], out isPause))
                        {
                            isPause = true;
                        }
                        
                        // The column-12 status is translated through the service.
                        string status = seService.GetCreativeStatus(fields[12]);
                        CreativeInfo creative = new CreativeInfo();
                        creative.AccName = curAccname;
                        creative.MediaID = SE;
                        creative.PID = planId.ToString();
                        creative.UID = unitId.ToString();
                        creative.ID = creativeId.ToString();
                        // Leading and trailing ASCII double quotes and left curly quotes are
                        // trimmed from the title and both descriptions, while URLs are stored as
                        // read.
                        creative.Name = name.Trim(new char[]{'"','“'});
                        creative.Description1 = Description1.Trim(new char[]{'"','“'});
                        creative.Description2 = Description2.Trim(new char[]{'"','“'});
                        creative.DestinationUrl = destinationUrl;                     
                        creative.DisplayUrl = displayUrl;
                        creative.MobileDestinationUrl = mobileDestinationUrl;
                        creative.MobileDisplayUrl = mobileDisplayUrl;                      
                        creative.Pause = isPause.ToString();
                        creative.Status = status;
                        creativeList.Add(creative);
                        creativeCount++;
                        // Same 20000-row batching as the keyword import.
                        if (creativeCount == 20000)
                        {
                            accDBCommand.AddCreativeToDB(creativeList, 0);
                            creativeCount = 0;
                            creativeList = null;
                            GC.Collect();
                            creativeList = new List<OperateInfo>();
                            GC.Collect();
                        }
                    }
                }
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

        public void SublinkDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            return;
        }

        /// <summary>
        /// 解析IdeaPhone
        /// </summary>
        public void IdeaPhoneDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            return;
        }

        public void IdeaAPPDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            return;
        }
        
        /// <summary>
        /// Scans the plan header for the two negative-list columns by exact name. If a name appears
        /// more than once the last position wins, and an absent name leaves its index unchanged.
        /// </summary>
        private void getNegativeIndex_plan(ref int negativeWords, ref int exactNegativeWords, string[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                if ("否定关键词列表" == data[i].ToLower())
                {
                    negativeWords = i;
                }
                else if ("精确否定关键词列表" == data[i].ToLower())
                {
                    exactNegativeWords = i;
                }                
            }
        }

        /// <summary>
        /// Same scan as for plans, matching the unit-level column names.
        /// </summary>
        private void getNegativeIndex_unit(ref int negativeWords, ref int exactNegativeWords, string[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                if ("推广组否定关键词" == data[i].ToLower())
                {
                    negativeWords = i;
                }
                else if ("推广组精确否定关键词" == data[i].ToLower())
                {
                    exactNegativeWords = i;
                }
            }
        }

        /// <summary>
        /// 更新账户表
        /// </summary>
        /// <param name="accname"></param>
        public void AccountDataToDataBase(string accname)
        {
            // Any exception, including one from a null API returned by the cache, is caught and
            // logged, so the caller gets no failure signal.
            try
            {
                string errMsg = null;
                AGAPI api = AGAPICache.GetAPIPro(SE, accname.Trim(), ref errMsg);
                //获取账户属性
                SEAccountInfo info = api.GetAccountInfo(); 
                // The account info is converted, then its ID, name and media fields are
                // overwritten with values from the cache and this class.
                Accountinfo accInfo = Common.Function.GetAccountInfo(info, SE);
                accInfo.Accid = NorraTor.RENTETIX.AGAPICache.GetAccID(SE, accname);
                accInfo.Accname = accname;
                accInfo.MediaId = SE;
                createDBCommand();
                accDBCommand.UpdateAccount(accInfo);
            }
            catch (Exception e) 
            {
                CLLog.Error(e.Message, e);
            }            
        }
    }
}
