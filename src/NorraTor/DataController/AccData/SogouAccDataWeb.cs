/*
 * Downloads a Sogou account's plans, ad groups and keywords from the back office as paged JSON,
 * keeps each page as a local file, and stores the parsed records in the database. Each step first
 * asks a count URL for the record total and turns it into a page count using pagesize. It then
 * fetches, saves and parses one page at a time. PlanDataToDataBase stores the plan total in
 * planCount, and the group and keyword steps return at once while that total is zero or below, so
 * plans must be loaded first on the same instance. Every record is stamped with the account name
 * and the media id from SE.
 */
using NorraTor.Common;
using RankCrawlerLibrary.sogou;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// Sogou loader built on BaseAccData, whose createDBCommand and accDBCommand are used while
    /// storing. It keeps one crawler, one database command object and the plan total across calls.
    /// </summary>
    class SogouAccDataWeb : BaseAccData, IAccountTreeData
    {
        #region 全局变量
        /// <summary>
        /// Shared crawler from SogouServerCrawler.GetInstance; every count request, page request
        /// and file write goes through it.
        /// </summary>
        private SogouServerCrawler sogouCrawler;
        /// <summary>
        /// Folder for the raw JSON pages. Each page's file name is built from the account, a
        /// kind-and-page label and the download time.
        /// </summary>
        private string datapath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\local\\";
        /// <summary>
        /// Writes each parsed page of plans, groups or keywords to the database.
        /// </summary>
        private SogouDBCommand sogouCommand = new SogouDBCommand();
        private int se = -1;
        /// <summary>
        /// Plan total from the last PlanDataToDataBase run. It is -1 until then, or when the count
        /// can't be read, which makes the group and keyword steps do nothing.
        /// </summary>
        private int planCount = -1;
        /// <summary>
        /// Records per page, used both in the page URLs and in GetPagesCount, so the two always
        /// agree; 2500 records give 3 pages.
        /// </summary>
        private int pagesize = 1000;
        /// <summary>
        /// The "@" placeholders are filled by replacing the whole "pageSize=@" and "pageNo=@" text,
        /// so their order in a URL does not matter. The count URLs take no placeholders. The host is
        /// the back office's (app setting SogouXuriHost).
        /// </summary>
        private Dictionary<string, string> urls = new Dictionary<string, string>() {
            {"CountOfPlans" , SogouServerCrawler.SogouXuriHost + "/manage/getcountofplan.action?t=1"} ,
            { "CountOfGroups" , SogouServerCrawler.SogouXuriHost + "/manage/getcountofgroup.action?t=1"} ,
            { "CountOfKeys" , SogouServerCrawler.SogouXuriHost + "/manage/getcountofkey.action?t=1" } ,
            { "Plans" , SogouServerCrawler.SogouXuriHost + "/manage/showplanlist.action?t=1&pageSize=@&pageNo=@"},
            { "Groups" , SogouServerCrawler.SogouXuriHost + "/manage/showgrouplist.action?pageSize=@&pageNo=@" } ,
            { "Keys" , SogouServerCrawler.SogouXuriHost + "/manage/showkeylist.action?pageSize=@&pageNo=@" }
        };
        #endregion 全局变量 end

        public SogouAccDataWeb()
        {
            sogouCrawler = SogouServerCrawler.GetInstance();
        }
        /// <summary>
        /// 媒体
        /// </summary>
        public int SE
        {
            // The getter returns the constant 3, which is the MediaID written on every plan, group
            // and keyword.
            get { return 3; }
            set { se = value; }
        }

        #region 下载数据

        /// <summary>
        /// 下载数据文件
        /// </summary>
        /// <param name="urls">下载文件网络链接地址</param>
        /// <param name="errMsg">下载超时失败日志</param>
        /// <param name="curAccname">当前账户名，以本地文件存储路径</param>
        /// <returns></returns>
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate)
        {
            return false;
        }

        /// <summary>
        /// 下载数据文件
        /// </summary>
        /// <param name="urls">下载文件网络链接地址</param>
        /// <param name="errMsg">下载超时失败日志</param>
        /// <param name="curAccname">当前账户名，以本地文件存储路径</param>
        /// <param name="planIds">计划ID</param>
        /// <returns></returns>
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate, long[] planIds)
        {
            return false;
        }

        /// <summary>
        /// 请求下载数据
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="filepath"></param>
        /// <param name="errMsg"></param>
        public string DownLoad(string curAccname, string filepath, DateTime downDate, ref string errMsg)
        {
            return "";
        }
        #endregion 下载 end

        #region 设置数据表

        /// <summary>
        /// 计划报告数据
        /// </summary>
        /// <param name="filepath"></param>
        public void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            // One timestamp is used for every page file of this run, so all pages of a download
            // share the same date part.
            string curDate = downDate.ToString("yyyyMMddHHmmss");
            string url = string.Empty;
            // The total is also kept for the later group and keyword steps; a failed count gives
            // -1 and so zero pages.
            planCount = GetCountFromJson(sogouCrawler.GetJsonStrByURL(urls["CountOfPlans"]));
            int pagesCount = GetPagesCount(planCount);
            DateTime start = DateTime.Now;
            // Pages are 1-based: with 2500 plans and pagesize 1000, pages 1, 2 and 3 are
            // requested.
            for (int pageno = 1; pageno <= pagesCount; pageno++)
            {
                // The template is reloaded on each pass because Replace returns a new string, and
                // a filled URL must not carry over to the next page.
                url = urls["Plans"];
                url = url.Replace("pageSize=@", string.Format("pageSize={0}", pagesize));
                url = url.Replace("pageNo=@", string.Format("pageNo={0}", pageno));
                string jsonStr = sogouCrawler.GetJsonStrByURL(url);
                // The filepath argument is overwritten per page, so each page gets its own file,
                // such as one labelled 计划_2.
                filepath = datapath + "\\" + NorraTor.Common.Function.GetReportFileName(curAccname, "计划_" + pageno.ToString(), curDate);
                sogouCrawler.SaveFile(jsonStr, filepath);
                // The raw text is saved before parsing, so a page that fails to parse is still
                // kept on disk.
                SavePlanDataFromJSON(curAccname, jsonStr);
            }
        }

        /// <summary>
        /// 保存搜狗计划JSON数据
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="jsonStr"></param>
        public void SavePlanDataFromJSON(string curAccname, string jsonStr)
        {
            createDBCommand();
            List<OperateInfo> infolist = new List<OperateInfo>();
            // Null when the text is empty or is not a JSON object; in that case nothing is stored
            // for this page.
            JObject jo = DeserializeJsonObject(jsonStr);
            // Every element of data must carry all the fields read below; a missing one makes
            // ToString throw on null.
            if (jo != null && jo["data"] != null && jo["data"].Count() > 0)
            {
                for (int i = 0; i < jo["data"].Count(); i++)
                {
                    PlanInfo info = new PlanInfo();
                    double rateValue;
                    // The mobile price rate is parsed as a double, and text that doesn't parse
                    // leaves 0.
                    double.TryParse(jo["data"][i]["mobilePriceRate"].ToString(), out rateValue);

                    info.AccName = curAccname;
                    info.MediaID = this.SE;
                    info.ID = jo["data"][i]["cpcPlanId"].ToString();
                    info.Name = jo["data"][i]["planName"].ToString();
                    info.Budget = jo["data"][i]["budget"].ToString();
                    info.Pause = jo["data"][i]["isPause"].ToString();
                    info.PriceRatio = rateValue;
                    info.RegionTarget = jo["data"][i]["showtotalregion"].ToString();
                    // The plan list carries no negative keywords, so these are set empty with a
                    // count of 0.
                    info.NegativeWords = "";
                    info.NegativeWordsCount = 0;
                    info.ExactNegativeWords = "";
                    info.ExactNegativeWordsCount = 0;
                    // Average price, spend and clicks fall back to 0 when their text doesn't
                    // parse.
                    float CPC = 0;
                    float Cost = 0;
                    int Click = 0;
                    float.TryParse(jo["data"][i]["showavgprice"].ToString(), out CPC);
                    info.CPC = CPC;
                    float.TryParse(jo["data"][i]["showspend"].ToString(), out Cost);
                    info.Cost = Cost;
                    int.TryParse(jo["data"][i]["showclick"].ToString(), out Click);
                    info.Click = Click;

                    infolist.Add(info);
                }
                // Download info and the account's entry in AccTreeData are updated before the
                // plans themselves are written.
                if (infolist.Count > 0)
                {
                    accDBCommand.UpdateDownLoadInfo(this.SE, curAccname);
                    AccTreeData.AddAccNameToDic(this.SE,curAccname);
                }
                // One database call stores each page of up to pagesize plans.
                sogouCommand.AddPlanToDB(infolist);
                infolist = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// 单元报告数据
        /// </summary>
        /// <param name="filepath"></param>
        public void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            // Groups are skipped unless PlanDataToDataBase has found a plan total above zero.
            if (planCount <= 0) return;
            string curDate = downDate.ToString("yyyyMMddHHmmss");
            string url = "";
            // Same paging as for plans: count, page count, then one request, file and parse per
            // page.
            int groupCount = GetCountFromJson(sogouCrawler.GetJsonStrByURL(urls["CountOfGroups"]));
            int pagesCount = GetPagesCount(groupCount);
            DateTime start = DateTime.Now;
            for (int pageno = 1; pageno <= pagesCount; pageno++)
            {
                url = urls["Groups"];
                url = url.Replace("pageSize=@", string.Format("pageSize={0}", pagesize));
                url = url.Replace("pageNo=@", string.Format("pageNo={0}", pageno));
                string jsonStr = sogouCrawler.GetJsonStrByURL(url);
                filepath = datapath + "\\" + NorraTor.Common.Function.GetReportFileName(curAccname, "单元_" + pageno.ToString(), curDate);
                sogouCrawler.SaveFile(jsonStr, filepath);
                SaveUnitDataFromJSON(curAccname, jsonStr);
            }
        }

        /// <summary>
        /// 保存搜狗单元JSON
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="jsonStr"></param>
        public void SaveUnitDataFromJSON(string curAccname, string jsonStr)
        {
            createDBCommand();
            JObject jo = DeserializeJsonObject(jsonStr);
            if (jo != null && jo["data"] != null && jo["data"].Count() > 0)
            {
                List<OperateInfo> infolist = new List<OperateInfo>();
                for (int i = 0; i < jo["data"].Count(); i++)
                {
                    UnitInfo info = new UnitInfo();

                    info.AccName = curAccname;
                    info.MediaID = this.SE;
                    // PID links each group to its plan by cpcPlanId; MaxPrice and negative
                    // keywords are not read from the list and are set empty.
                    info.PID = jo["data"][i]["cpcPlanId"].ToString();
                    info.ID = jo["data"][i]["cpcgrpid"].ToString();
                    info.Name = jo["data"][i]["groupName"].ToString();
                    info.MaxPrice = "";
                    info.Pause = jo["data"][i]["isPause"].ToString();
                    info.NegativeWords = "";
                    info.NegativeWordsCount = 0;
                    info.ExactNegativeWords = "";
                    info.ExactNegativeWordsCount = 0;
                    float CPC = 0;
                    float Cost = 0;
                    int Click = 0;
                    float.TryParse(jo["data"][i]["showavgprice"].ToString(), out CPC);
                    info.CPC = CPC;
                    float.TryParse(jo["data"][i]["showspend"].ToString(), out Cost);
                    info.Cost = Cost;
                    int.TryParse(jo["data"][i]["showclick"].ToString(), out Click);
                    info.Click = Click;
                    info.Status = jo["data"][i]["status"].ToString();

                    infolist.Add(info);
                }
                // All groups of the page are written in one call.
                sogouCommand.AddUnitToDB(infolist, 0);
                infolist = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// 关键词报告数据
        /// </summary>
        /// <param name="filepath"></param>
        public void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            // Like the group step, keywords need a known plan total first.
            if (planCount <= 0) return;
            string curDate = downDate.ToString("yyyyMMddHHmmss");
            string url = "";
            int keywordCount = GetCountFromJson(sogouCrawler.GetJsonStrByURL(urls["CountOfKeys"]));
            int pagesCount = GetPagesCount(keywordCount);
            DateTime start = DateTime.Now;
            JObject jo = null;
            int trytimes = 0;
            // Each page is tried up to three times. The raw text is saved to the same page file on
            // each attempt, so the file holds the last response.
            for (int pageno = 1; pageno <= pagesCount; pageno++)
            {
                trytimes = 0;
                while (trytimes < 3)
                {
                    url = urls["Keys"];
                    url = url.Replace("pageSize=@", string.Format("pageSize={0}", pagesize));
                    url = url.Replace("pageNo=@", string.Format("pageNo={0}", pageno));
                    // A 50 ms pause before each request, and a further 100 ms after a response
                    // that doesn't parse, space out the calls.
                    System.Threading.Thread.Sleep(50);
                    string jsonStr = sogouCrawler.GetJsonStrByURL(url);
                    filepath = datapath + "\\" + NorraTor.Common.Function.GetReportFileName(curAccname, "关键词_" + pageno.ToString(), curDate);
                    sogouCrawler.SaveFile(jsonStr, filepath);
                    jo = DeserializeJsonObject(jsonStr);
                    if (jo == null)
                    {
                        trytimes++;
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    // A parsed page ends the retries. After three failures jo is null, and the
                    // save step stores nothing for that page.
                    break;
                }

                // jo is assigned on every attempt, so a failed page never reuses the previous
                // page's data.
                SaveKeywordDataFromJSON(curAccname, jo);
            }
            DateTime end = DateTime.Now;
            TimeSpan costTime = end - start;
        }

        /// <summary>
        /// 随着额搜狗关键词JSON数据
        /// </summary>
        /// <param name="curAccname"></param>
        /// <param name="jo"></param>
        public void SaveKeywordDataFromJSON(string curAccname, JObject jo)
        {
            createDBCommand();
            string reason = string.Empty;
            // As in the plan and group parsers, every field read here must be present in each
            // element.
            if (jo != null && jo["data"] != null && jo["data"].Count() > 0)
            {
                List<OperateInfo> infolist = new List<OperateInfo>();
                for (int i = 0; i < jo["data"].Count(); i++)
                {
                    KeyWordInfo info = new KeyWordInfo();

                    info.AccName = curAccname;
                    info.MediaID = this.SE;
                    // PID and UID tie the keyword to its plan and group; ID is its own cpcid.
                    info.PID = jo["data"][i]["cpcPlanId"].ToString();
                    info.UID = jo["data"][i]["cpcgrpid"].ToString();
                    info.ID = jo["data"][i]["cpcid"].ToString();
                    info.Name = jo["data"][i]["key"].ToString();
                    info.MatchType = jo["data"][i]["matchType"].ToString();
                    info.Price = jo["data"][i]["showprice"].ToString();
                    info.Pause = jo["data"][i]["ispause"].ToString();
                    info.RealURL = jo["data"][i]["url"].ToString();
                    info.URL = jo["data"][i]["keyurl"].ToString();
                    info.MobileURL = jo["data"][i]["mobileUrl"].ToString();
                    info.MobileDestinationUrl = jo["data"][i]["mobileKeyUrl"].ToString();
                    // The offline reason is read first because it decides the PC quality value.
                    reason = jo["data"][i]["showofflinereason"].ToString();
                    // A keyword taken offline for too low search volume gets quality "0" instead
                    // of the reported degree.
                    if (reason.Contains("搜索量过低"))
                    {
                        info.Quality = "0";
                    }
                    else
                    {
                        info.Quality = jo["data"][i]["qualityDegree"].ToString();    //质量度 ：PC 新增：质量度
                    }
                    int mobilequality = 0;
                    // Mobile quality is stored as an int, and text that doesn't parse gives 0.
                    int.TryParse(jo["data"][i]["mobileQualityDegree"].ToString(), out mobilequality);
                    info.Mobilequality = mobilequality;      //质量度 ：移动 新增：移动质量度
                    info.Status = jo["data"][i]["showstatus"].ToString();
                    info.ShowOnlineStatus = jo["data"][i]["showonlinestatus"].ToString();
                    info.ShowOffLineReason = reason;
                    float CPC = 0;
                    float Cost = 0;
                    int Click = 0;
                    float.TryParse(jo["data"][i]["showavgprice"].ToString(), out CPC);
                    info.CPC = CPC;
                    float.TryParse(jo["data"][i]["showspend"].ToString(), out Cost);
                    info.Cost = Cost;
                    int.TryParse(jo["data"][i]["showclick"].ToString(), out Click);
                    info.Click = Click;
                    infolist.Add(info);
                }
                if (infolist.Count > 0)
                {
                    // One call writes the page's keywords.
                    sogouCommand.AddKeywordToDB(infolist, 0);
                    infolist = null;
                    GC.Collect();
                    infolist = new List<OperateInfo>();
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// 创意报告数据
        /// </summary>
        /// <param name="filepath"></param>
        public void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {

        }
        /// <summary>
        /// 关键词（锐智添加属性的次链）报告数据
        /// </summary>
        /// <param name="filepath"></param>
        public void SublinkDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {

        }
        /// <summary>
        /// 创意（锐智添加属性）报告数据
        /// </summary>
        /// <param name="filepath"></param>
        public void IdeaPhoneDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {

        }
        /// <summary>
        /// 创意（锐智添加属性）报告数据
        /// </summary>
        /// <param name="filepath"></param>
        public void IdeaAPPDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {

        }

        #endregion 设置数据表 END

        /// <summary>
        /// 反序列化成JSON
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <returns></returns>
        private JObject DeserializeJsonObject(string jsonStr)
        {
            // Returns null, after logging the raw text, for null or empty text, for text that
            // fails to parse, and for JSON that isn't an object (the cast throws). Callers treat
            // null as an empty page.
            JObject jo = null;
            try
            {
                if (!string.IsNullOrEmpty(jsonStr))
                {
                    jo = (JObject)JsonConvert.DeserializeObject(jsonStr);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("无法转换JSON,jsonStr:" + jsonStr, ex);
            }
            return jo;
        }

        /// <summary>
        /// 获取记录数
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <returns></returns>
        private int GetCountFromJson(string jsonStr)
        {
            // -1 is returned when the text is empty, fails to parse or lacks a data field, and
            // GetPagesCount turns -1 into 0 pages.
            int count = -1;
            try
            {
                if (!string.IsNullOrEmpty(jsonStr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(jsonStr);
                    // The count is read from the data field's text with its first three and last
                    // three characters removed. Text shorter than six characters throws and is
                    // logged, leaving -1; text that isn't a number makes TryParse set 0.
                    string str = jo["data"].ToString().Substring(3);
                    int.TryParse(str.Remove(str.Length - 3), out count);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return count;
        }

        /// <summary>
        /// 获取页数
        /// </summary>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        private int GetPagesCount(int recordCount)
        {
            // Zero or negative totals, including the -1 from a failed count, give no pages.
            if (recordCount <= 0) return 0;
            // Ceiling division: 2500 records with pagesize 1000 give 2 + 1 = 3 pages, and 2000
            // records give exactly 2.
            return recordCount / pagesize + ((recordCount % pagesize == 0) ? 0 : 1);
        }

        #region 匹配列
        /// <summary>
        /// Scans a header row for the plan negative-keyword and exact negative-keyword titles and
        /// returns their positions through the ref arguments. A title that isn't found leaves its
        /// argument as passed in; a repeated title keeps its last position.
        /// </summary>
        void getNegativeIndex_plan(ref int negativeWords, ref int exactNegativeWords, string[] data)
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
        /// Same scan for the group-level negative-keyword column titles.
        /// </summary>
        void getNegativeIndex_unit(ref int negativeWords, ref int exactNegativeWords, string[] data)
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
        #endregion

        /// <summary>
        /// 下载保存账户数据到数据库
        /// </summary>
        /// <param name="accname"></param>
        public void AccountDataToDataBase(string accname)
        {
        }
    }
}
