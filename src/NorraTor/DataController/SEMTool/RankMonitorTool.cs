/*
 * Runs one keyword monitoring job, for either SEM ranking or brand misuse. The constructor copies
 * the current user's SEM settings and library account credentials into the shared GarraVia
 * Settings singleton. It also points the displayInfo delegate at one of the two display routines
 * and builds a LocalRankExecute to do the crawling. Execute logs a summary of the request and
 * hands the keyword dictionary to that executor; Stop and the event registration methods forward
 * to the same executor. The display routines turn a KeywordRecord's per-page results into text for
 * a TextBox, and the brand routine also renders an image when misuse is found.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorraTor.Entity;
using GarraVia;
using GarraVia.Common;
using GarraVia.Entity;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using NorraTor.Function;
using System.Windows.Forms;
using NorraTor.Common;
using AGResources.AGResource;

namespace NorraTor.DataController.SEMTool
{
    public class RankMonitorTool
    {
        /// <summary>
        /// Set by the constructor to displayRankInfoToPanel for SEMRanking and to
        /// displayBrandStealInfoToPanel for every other monitor type, so callers can invoke it
        /// without checking the type.
        /// </summary>
        public ShowInfoToDisplayBoard displayInfo;
        /// <summary>
        /// Passed to HtmlToImgTool when a brand-misuse image is created; the public constructor
        /// overwrites the DateTime.Now set by the private one.
        /// </summary>
        private DateTime monitorTime;
        /// <summary>
        /// One instance is reused for every snapshot download attempt made by this object.
        /// </summary>
        private WebClient webClient = new WebClient();
        /// <summary>
        /// Chooses which side's ad count is printed on page 1 of the rank display; the brand
        /// display filters by each record's own Side instead.
        /// </summary>
        private Side side = Side.Both;
        private MonitorType monitorType = MonitorType.SEMRanking;
        public Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic = null;
        Dictionary<string, string> brandDic = null;
        /// <summary>
        /// Created once in the public constructor; every forwarding method checks it for null
        /// before use.
        /// </summary>
        private IExecuteable executeable = null;
        public delegate void ShowInfoToDisplayBoard(KeywordRecord keywordRecord, TextBox txtoutput_price, int pageNo);

        /// <summary>
        /// Only reachable through the public constructor's chained call, so side is always assigned
        /// before the other fields.
        /// </summary>
        private RankMonitorTool(Side side)
        {
            this.side = side;
            this.monitorTime = DateTime.Now;         
        }

        public RankMonitorTool(Side side, MonitorType monitorType, DateTime monitorTime, RemoteRegion region, Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
            : this(side)
        {
            this.monitorType = monitorType;
            this.monitorTime = monitorTime;
            this.keywordRecordDic = keywordRecordDic;
            // Any monitor type other than SEMRanking falls to the brand-misuse display.
            if (this.monitorType == MonitorType.SEMRanking)
                displayInfo = new ShowInfoToDisplayBoard(displayRankInfoToPanel);
            else
                displayInfo = new ShowInfoToDisplayBoard(displayBrandStealInfoToPanel);
            // The settings singleton is shared state, so constructing a new tool replaces the
            // domain, competitor list and save flag for all users of it.
            GarraVia.Common.Settings settings = GarraVia.Common.Settings.GetInstance();
            settings.IsSave = NorraTor.Common.UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsExistLocal;
            settings.OurDomain = NorraTor.Common.UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite;
            settings.CmptArrStr = NorraTor.Common.UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CompetitorSite;
            // Runs before the executor is created, so UserDic is already rebuilt when
            // LocalRankExecute is constructed.
            InitLibraryAccDic();   
            executeable = new LocalRankExecute(this.monitorType, region);
        }

        public void Execute()
        {

            // The summary logging sits in its own try block, so a logging failure is only recorded
            // and the executor below still runs.
            try
            {
                // Stays as the local label unless a record in the counted list carries a region
                // name; if several do, the last one wins.
                string se = "本地";
                string keywords = "";
                int traffic = 0;
                if (keywordRecordDic != null)
                {
                    List<KeywordRecord> keywordRecords;
                    foreach (SearchEngine key in keywordRecordDic.Keys)
                    {
                        // Engine labels are joined with no separator, e.g. BaiDu then SoGou gives
                        // "baidusogou"; any engine other than BaiDu is labelled sogou.
                        if (keywords == "")
                        {
                            if (key == SearchEngine.BaiDu)
                                keywords = "baidu";
                            else
                                keywords = "sogou";
                        }
                        else
                        {
                            if (key == SearchEngine.BaiDu)
                                keywords += "baidu";
                            else
                                keywords += "sogou";
                        }
                        keywordRecords = keywordRecordDic[key];
                        // Because traffic is no longer 0 once a list has records, only the first
                        // non-empty list is counted. For example, with 5 Baidu and 5 Sogou records
                        // the count logged is 5.
                        if (keywordRecords != null && traffic == 0)
                        {
                            foreach (KeywordRecord keywordRecord in keywordRecords)
                            {
                                if ((object)keywordRecord.Region != null && (object)keywordRecord.Region.RegionName != null)
                                {
                                    se = keywordRecord.Region.RegionName;
                                }
                                traffic++;
                            }
                        }
                    }
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("抓取排名的引擎", keywords);
                    dic.Add("抓取排名的地域", se);
                    dic.Add("抓取排名的关键词数", traffic.ToString());
                    // The type label is chosen from monitorType, and the dictionary keys are the
                    // field names sent to the business log.
                    if (monitorType == MonitorType.BrandSteal)
                    {
                        dic.Add("监测类型", "排名");
                    }
                    else
                    {
                        dic.Add("监测类型", "嵌套");
                    }
                    BralaRio.BusinessLog.LogInfo("NorraTor.DataController.SEMTool.RankMonitorTool", "Excute", "NorraTor009", dic);
                }
            }
            catch (System.Exception exp) {
                CLLog.Error(exp.Message, exp);
            }
            // Called even when keywordRecordDic is null, in which case no summary is logged and
            // the executor receives null.
            if ((object)executeable != null)
                executeable.Execute(keywordRecordDic);
       
        }

        public void Stop()
        {
            if ((object)executeable != null)
                executeable.Stop();
        }

        public void AddShowEvent(I_Event_Show showEvent)
        {
            if ((object)executeable != null)
                executeable.AddShowEvent(showEvent);
        }
        public void AddFinishedEvent(I_Event_Finished finishedEvent)
        {
            if ((object)executeable != null)
                executeable.AddFinishedEvent(finishedEvent);
        }

        /// <summary>
        /// Appends to ErrMsg rather than replacing it, so failures on several pages of one keyword
        /// accumulate in order; the TextBox is optional.
        /// </summary>
        public void unFinishedOperation(KeywordRecord keywordRecord, string errMsg, TextBox txtoutput_price,int pageNo) {
            AnalysisTool tool = new AnalysisTool();
            string output = string.Format("\r\n{0} {1} 关键词: {2} 第{3}页:\r\n{4}\r\n", tool.getSearchEnginName(keywordRecord.Se), tool.getRegionName(keywordRecord.Region), keywordRecord.Keyword, pageNo, errMsg);
            keywordRecord.ErrMsg += output;
            if (txtoutput_price != null)
                CLFunction.OutputLog(txtoutput_price, output);
        }

        /// <summary>
        /// Builds one text block per page and writes it to the TextBox. On page 1 the block also
        /// lists the first SEO and SEM results and the ad count. Every exception is logged and
        /// swallowed, so this never throws to the caller.
        /// </summary>
        public void displayRankInfoToPanel(KeywordRecord keywordRecord, TextBox txtoutput_price, int pageNo)
        {
            try
            {
                // Mobile pages have top and bottom ad areas instead of PC's left and right, so
                // both the label wording and the device text follow Settings.Device.
                string left = GarraVia.Common.Settings.GetInstance().Device == Device.PC ? "左侧" : "顶部";
                string right = GarraVia.Common.Settings.GetInstance().Device == Device.PC ? "右侧" : "底部";
                AnalysisTool tool = new AnalysisTool();

                string outputToTextBox = string.Empty;
                int beginIndex = pageNo - 1;
                outputToTextBox = string.Empty;
                string deviceInfo = GarraVia.Common.Settings.GetInstance().Device == Device.PC ? "PC" : "移动";
                outputToTextBox = string.Format("\r\n{0} {1} 关键词：{2} 第{3}页:{4}\r\n", getSearchEngineName(keywordRecord.Se), getRegionName(keywordRecord.Region),
                    keywordRecord.Keyword, pageNo, deviceInfo);
                if (pageNo == 1)
                {
                    outputToTextBox += string.Format("SEO第一: {0}\r\n", tool.get1stSEOURL(keywordRecord.PageRecordInfoDic, 1));
                    outputToTextBox += string.Format("SEM{0}第一: {1}\r\n", left, tool.getLeft1stSEMURL(keywordRecord.PageRecordInfoDic, 1));
                    outputToTextBox += string.Format("SEM{0}第一: {1}\r\n", right, tool.getRight1stSEMURL(keywordRecord.PageRecordInfoDic, 1));  
                }
                // Domain rows are printed for every page, using the same pageNo, while the
                // first-result and ad-count lines are printed only on page 1.
                List<string> listDomains = tool.getAllDomains(keywordRecord);

                for (int i = 0; i < listDomains.Count; i++)
                {
                    string _domain = listDomains[i];
                    outputToTextBox += string.Format("{0} SEM排名：{1}\r\n", _domain, tool.getDomainSEMRankInfo_string(keywordRecord.PageRecordInfoDic, pageNo, _domain));
                    outputToTextBox += string.Format("{0} SEO排名：{1}\r\n", _domain, tool.getDomainSEORankInfo_string(keywordRecord.PageRecordInfoDic, pageNo, _domain));
                }

                if (pageNo == 1)
                {
                    // The ad count follows the tool's side setting: Both gives left plus right,
                    // e.g. 3 left and 2 right prints 5. Any other Side value prints no count line.
                    if (side == Side.Both)
                    {
                        outputToTextBox += string.Format("SEM广告数: 本页{0}\r\n", tool.getLeftSEMCnt(keywordRecord.PageRecordInfoDic, 1) + tool.getRightSEMCnt(keywordRecord.PageRecordInfoDic, 1));
                    }
                    else if(side==Side.Left)
                    {
                        outputToTextBox += string.Format("SEM广告数: 本页{0}\r\n", tool.getLeftSEMCnt(keywordRecord.PageRecordInfoDic, 1));
                    }
                    else if(side==Side.Right)
                    {
                        outputToTextBox += string.Format("SEM广告数: 本页{0}\r\n", tool.getRightSEMCnt(keywordRecord.PageRecordInfoDic, 1));
                    }
                }
                // An output failure is logged here with a fixed message, rethrown, and then logged
                // a second time by the outer catch.
                try
                {
                    CLFunction.OutputLog(txtoutput_price, outputToTextBox);
                }
                catch (Exception ex)
                {
                    CLLog.Error("Function.CLFunction.OutputLog(txtoutput_price, strtoapp);", ex);
                    throw ex;
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }

        }

        /// <summary>
        /// Checks one result page for ads that use the brand word without belonging to the
        /// corporate site. Only ads on the record's configured side count. If any match, it renders
        /// an image of the page, then writes a yes/no report with the distinct offending URLs.
        /// </summary>
        public void displayBrandStealInfoToPanel(KeywordRecord keywordRecord, TextBox txtoutput_price, int pageNo) {

            try
            {
                AnalysisTool tool = new AnalysisTool();
                bool isStealAttach = false;
                string filePath = string.Empty;
                string outputToTextBox = string.Empty;
                string keyword = keywordRecord.Keyword;
                // When the record has no brand word, the keyword itself is used as the brand to
                // check.
                string brandWord = string.IsNullOrEmpty(keywordRecord.Brandword) ? keyword : keywordRecord.Brandword;
                string corpSite = NorraTor.Common.UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite;
                HashSet<string> stealUrlSet = new HashSet<string>();
                // Looking up a pageNo that is not in PageRecordInfoDic throws, and the outer catch
                // then logs it with no output.
                RecordItem[] recordItems = keywordRecord.PageRecordInfoDic[pageNo].RecordItems;
                if (recordItems != null)
                {
                    string localFilePath = null;
                    for (int i = 0; i < recordItems.Length; i++)
                    {
                        RecordItem item = recordItems[i];
                        localFilePath = (string)keywordRecord.PageRecordInfoDic[pageNo].LocalFilePath;
                        // Every item on the page gets the page's local file path before the check
                        // runs, so the path chosen below is the page's saved file.
                        item.LocalFilePath = localFilePath;
                        if (tool.checkStealYn(brandWord, item, corpSite))
                        {
                            // Uses keywordRecord.Side, not the tool's side field. For example, a
                            // Left record counts only items with IsLeft true, while Both counts
                            // every item that passes the check.
                            if ((keywordRecord.Side == Side.Left && item.IsLeft == true) || (keywordRecord.Side == Side.Right && item.IsLeft == false) || (keywordRecord.Side == Side.Both))
                            {
                                isStealAttach = true;
                                if (string.IsNullOrEmpty(filePath))
                                {
                                    filePath = item.LocalFilePath;//需生成圖片路径
                                }
                                stealUrlSet.Add(item.Url);
                            }
                        }
                    }
                }
                // The image is created even when no TextBox is supplied; only the text report
                // depends on the TextBox.
                if (isStealAttach)
                {
                    HtmlToImgTool htmlTool = new HtmlToImgTool(monitorTime);
                    htmlTool.createImageFile(filePath);               
                }
                if (txtoutput_price != null)
                {
                    outputToTextBox = string.Format("\r\n{0} {1} 关键词：{2} 第{3}页:\r\n", getSearchEngineName(keywordRecord.Se), getRegionName(keywordRecord.Region), keyword, pageNo);
                    outputToTextBox += string.Format("品牌词:" + (string.IsNullOrEmpty(keywordRecord.Brandword) ? "无" : keywordRecord.Brandword) + "\r\n");
                    // The HashSet means an offending URL appearing in several ads is listed once.
                    if (stealUrlSet.Count > 0)
                    {
                        outputToTextBox += string.Format("有无盗用: 有\r\n");
                        foreach (string stealUrl in stealUrlSet)
                        {
                            outputToTextBox += string.Format("URL:{0}\r\n", stealUrl);
                        }
                    }
                    else
                    {
                        outputToTextBox += string.Format("有无盗用: 无\r\n");
                    }

                    CLFunction.OutputLog(txtoutput_price, outputToTextBox);
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }

        } 

       
        /// <summary>
        /// Downloads the first item's snapshot page into DataPath\htmls\yyyyMMdd and removes
        /// onerror attributes. It then rewrites the file in the encoding that
        /// CrawlerTool.GetEncoding detects. Returns the file path, or an empty string when there is
        /// no snapshot URL or every attempt failed.
        /// </summary>
        private string downLoadSnapShotFileToLocal(KeywordRecord keywordRecord, int pageNo)
        {
            string keyword = keywordRecord.Keyword;
            string filePath = null;
            string url = null;
            bool isDownOk = false;
            RecordItem[] recordItems = keywordRecord.PageRecordInfoDic[pageNo].RecordItems;
            if (recordItems.Length > 0)
                url = recordItems[0].SnapshotUrl;
            if (url != null)
            {
                // For example, region Beijing, engine BaiDu, keyword "shoes", page 2 gives
                // Beijing_BaiDu_shoes_2_<yyyyMMddHHmmss>.html; a null region uses the local label.
                string fileName = getRegionName(keywordRecord.Region) + "_" + keywordRecord.Se + "_" + keyword + "_" + pageNo + "_" + keywordRecord.Date.ToString("yyyyMMddHHmmss") + ".html";
                string saveToDirPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\htmls";
                if (!Directory.Exists(saveToDirPath))
                    Directory.CreateDirectory(saveToDirPath);
                saveToDirPath = saveToDirPath + @"\" + keywordRecord.Date.ToString("yyyyMMdd");
                if (!Directory.Exists(saveToDirPath))
                    Directory.CreateDirectory(saveToDirPath);

                filePath = saveToDirPath + @"\" + fileName;//生成html路径
                int count = 1;
                // count starts at 1 and rises only on failure, so there are at most 14 attempts;
                // success reaches the break and ends the loop.
                while (count < 15)
                {
                    try
                    {
                        webClient.DownloadFile(url, filePath);
                        FileStream fs = new FileStream(filePath, FileMode.Open);
                        StreamReader reader = new StreamReader(fs);
                        string old = reader.ReadToEnd();
                        fs.Close();
                        fs.Dispose();
                        // The downloaded file is read, deleted and written again so the cleaned
                        // HTML replaces the original bytes at the same path.
                        File.Delete(filePath);
                        // Removes onerror="..." attributes whose value contains no whitespace; a
                        // value with spaces is left in place.
                        Regex reg = new Regex("onerror=\"(\\S)*\"");
                        string htmlStr = reg.Replace(old, "");
                        File.WriteAllText(filePath, htmlStr, Encoding.GetEncoding(CrawlerTool.GetEncoding(htmlStr)));
                        isDownOk = true;
                    }
                    catch (Exception exp)
                    {
                        CLLog.Error("下载文件失败！", exp);
                        count++;
                        continue;
                    }
                    break;
                }
            }
            if (!isDownOk)
                filePath = string.Empty;
            return filePath;
        }

        private string getRegionName(RemoteRegion region)
        {
            // A null region means the local machine, shown with the local label.
            string regionName = (object)region != null ? region.RegionName : "本地";
            return regionName;
        }

        /// <summary>
        /// Returns an empty string for any engine other than the three listed, which leaves a blank
        /// in the display headers.
        /// </summary>
        private string getSearchEngineName(SearchEngine searchEngine)
        {
            string SE = string.Empty;
            if (searchEngine == SearchEngine.BaiDu)
                SE = "百度";
            else if (searchEngine == SearchEngine.Google)
                SE = "谷歌";
            else if (searchEngine == SearchEngine.SoGou)
                SE = "搜狗";
            return SE;
        }

        /// <summary>
        /// Maps each keyword to its brand word using only the first non-null list in the
        /// dictionary, because of the break. A repeated keyword keeps the brand word of its first
        /// record.
        /// </summary>
        private Dictionary<string, string> getBrandDic(Dictionary<SearchEngine, List<KeywordRecord>> keywordDic)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            List<KeywordRecord> keywordList;
            int index;
            KeywordRecord keyword;
            foreach (SearchEngine SE in keywordDic.Keys)
            {
                keywordList = keywordDic[SE];
                if (keywordList != null)
                {
                    for (index = 0; index < keywordList.Count; index++)
                    {
                        keyword = keywordList[index];
                        if (!dic.ContainsKey(keyword.Keyword))
                            dic.Add(keyword.Keyword, keyword.Brandword);
                    }
                    break;
                }
            }
            return dic;
        }

        /// <summary>
        /// 初始化库账户字典
        /// </summary>
        private void InitLibraryAccDic()
        {
            try
            {
                GarraVia.Common.Settings settings = GarraVia.Common.Settings.GetInstance();
                settings.UserDic = new Dictionary<string, string>();
                List<ZallaBexInfo> list = NorraTor.Common.UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
                if (list != null)
                {
                    foreach (ZallaBexInfo account in list)
                    {
                        if (account.SE == 1)
                        {
                            if (!settings.UserDic.ContainsKey(account.Accname))
                                if (!string.IsNullOrEmpty(account.Accpass))
                                    settings.UserDic.Add(account.Accname, account.Accpass);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }
        }
    }
}
