/*
 * Turns search-result pages into PageRecord objects holding ranked RecordItems. A page can be
 * crawled in this process through a crawler from CrawlerFactory, handed to a remote crawl service,
 * or parsed from HTML the caller already has. The public GetPageRecord overloads pick the route
 * and update the KeywordRecord's Status. That Status carries FAIL across a keyword's pages and
 * becomes DONE only when the last page (PageCount) is handled without a failure. The local path
 * moves StatusInfo through Crawl, Parse, SaveToLocal and Done, and may write the raw HTML under
 * the settings base path, using a name cleaned by replaceSpecialChar and an encoding chosen by
 * GetEncoding. Retry counts and remote timing come from public static fields that every caller
 * shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CrawlerLibrary.Entity;
using CrawlerLibrary.Common;
using CrawlerLibrary.Interface;
using System.IO;
using NorraTor.Function;

namespace GarraVia
{
    /// <summary>
    /// All members are static. Apart from the four tuning fields, the only shared state is
    /// transDic, which is filled on first use.
    /// </summary>
    public class CrawlerTool
    {
        /// <summary>
        /// Number of extra attempts the retrying GetPageRecord overload makes after the first one,
        /// so with the default of 5 there are at most 6 fetches in all. The field is public and
        /// mutable, so a change affects every caller.
        /// </summary>
        public static int RetryCnt = 5;
        /// <summary>
        /// Milliseconds passed to Thread.Sleep before each retry. With the defaults, a page that
        /// keeps failing with a retryable error waits 5 × 2000 = 10000 ms in total.
        /// </summary>
        public static int SleepTime = 2000;
        /// <summary>
        /// Copied into MaxTryCnt of each remote crawl service that getRemotePageRecord and
        /// getRemotePageRecordV2 create, just before the call.
        /// </summary>
        public static int MaxRemoteRetryCnt = 30;
        /// <summary>
        /// Copied into the remote service's RemoteSleepTime together with MaxRemoteRetryCnt. Both
        /// are read at call time, so a later change applies to later calls.
        /// </summary>
        public static int RemoteSleepTime = 10000;

        /// <summary>
        /// Fetches one result page for a keyword and updates keywordRecord.Status. Agent LOCAL
        /// crawls and parses in this process; any other agent goes to the remote service, whose
        /// record is returned without the empty-page checks. Returns null when keywordRecord is
        /// null or when the remote call throws, because getLocalPageRecord catches its own
        /// exceptions.
        /// </summary>
        public static Entity.PageRecord GetPageRecord(Entity.KeywordRecord keywordRecord, int page, Entity.MonitorType monitorType,bool isSaveDp)
        {
            Entity.PageRecord pageRecord = null;

            string description = string.Empty;
            try
            {
                if (keywordRecord != null)
                {
                    if (keywordRecord.Agent == Entity.Agent.LOCAL)
                    {
                        pageRecord = getLocalPageRecord(keywordRecord, page, monitorType,isSaveDp);
                        Entity.RecordItem[] items = pageRecord.RecordItems;
                        // A crawl that finished but found no ranked items still fails the keyword,
                        // and Description is replaced with a message naming the page number.
                        if (pageRecord.StatusInfo == Entity.PageRecord.Status.Done && (items == null || items.Length == 0))
                        {
                            description = string.Format("未获取到第{0}页的排名！", page);
                            pageRecord.Description = description;
                            keywordRecord.Status = Entity.MonitorStatus.FAIL;
                        }
                        // When the local attempt did not reach Done, Description keeps the
                        // exception text set in getLocalPageRecord, and retryAble later searches
                        // that text.
                        if (pageRecord.StatusInfo != Entity.PageRecord.Status.Done)
                        {
                            description = string.Format("{0}，请稍后重试", pageRecord.Description);
                            keywordRecord.Status = Entity.MonitorStatus.FAIL;
                        }
                    }
                    else
                    {
                        // The remote record is passed through unchanged; keywordRecord.Status is
                        // touched only by the finally block below.
                        pageRecord = getRemotePageRecord(keywordRecord, page, monitorType);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller gets whatever pageRecord
                // holds, which is null if the remote call threw.
                Logger.Error(ex.Message, ex);
            }
            finally
            {
                // Status is shared across the pages of one keyword: a FAIL set on any page stays,
                // and DONE is written only when this call is for the last page. With PageCount 3,
                // pages 1 and 2 leave Status as it is, and page 3 marks DONE unless an earlier
                // page failed. This runs even after an exception.
                if (keywordRecord != null)
                {
                    if (keywordRecord.PageCount == page && keywordRecord.Status != Entity.MonitorStatus.FAIL)
                        keywordRecord.Status = Entity.MonitorStatus.DONE;
                }
            }
            return pageRecord;
        }

        //添加重试
        public static Entity.PageRecord GetPageRecord(Entity.KeywordRecord keywordRecord, int page, Entity.MonitorType monitorType, bool isSaveDp,bool retryYn)
        {
            Entity.PageRecord pageRecord = GetPageRecord(keywordRecord, page, monitorType, isSaveDp);

            if (retryYn && pageRecord != null && pageRecord.StatusInfo != Entity.PageRecord.Status.Done && retryAble(pageRecord))
            {
                for (int i = 0; i < RetryCnt; i++)
                {
                    // The sleep comes before each new attempt, never after the last one.
                    System.Threading.Thread.Sleep(SleepTime);
                    // Each attempt goes through the full overload, so a FAIL that an earlier
                    // attempt wrote to keywordRecord.Status is not cleared when a later attempt
                    // succeeds.
                    pageRecord = GetPageRecord(keywordRecord, page, monitorType, isSaveDp);
                    // Stops once a fetch finishes, or fails in a way that is not retryable. The
                    // record from the latest attempt is always the one returned.
                    if (!retryAble(pageRecord))
                    {
                        break;
                    }
                }
            }

            return pageRecord;
        }

        //用于解析WEB方式获取的数据
        public static Entity.PageRecord GetPageRecord(Entity.KeywordRecord kr, int page, String html, int se_type, bool isSave)
        {
            Entity.PageRecord pageRecord = new Entity.PageRecord();
            pageRecord.PageNo = page;
            pageRecord.Keyword = kr.Keyword;
            string description = string.Empty;
            try
            {
                SE_TYPE seType = SE_TYPE.BAIDU;
                if (se_type == 0)
                    seType = SE_TYPE.BAIDU;
                else if (se_type == 1)
                    seType = SE_TYPE.SOUGOU;

                // Only the crawler's parser is used here; no request is made.
                ICrawler crawler = CrawlerFactory.CreateCralwer(seType);

                // Null or empty html goes to the else branch and fails the keyword without
                // parsing.
                if (!String.IsNullOrEmpty(html))
                {
                    // If Parse or the mapping below throws, StatusInfo stays at Parse, which marks
                    // the page as not finished.
                    pageRecord.StatusInfo = Entity.PageRecord.Status.Parse;
                    KeywordResult crawlerKeywordResult = crawler.Parse(html);
                    if (crawlerKeywordResult == null)
                    {
                        CLLog.Error(string.Format("Call GetPageRecord ERROR：crawlerKeywordResult==null\thtml={0}", html));
                    }
                    List<RankInfo> rankInfoList = crawlerKeywordResult.RankInfoSet;
                    Entity.RecordItem[] recordItemArr = null;
                    // A null or empty result list leaves RecordItems unset instead of holding an
                    // empty array; the empty check further down treats both cases alike.
                    if (rankInfoList != null && rankInfoList.Count > 0)
                    {
                        // Copies each RankInfo into a RecordItem in list order. isLeft is an int
                        // flag where only 1 means true, and a missing RedWords list becomes an
                        // empty one so consumers can iterate it without a null check.
                        recordItemArr = new Entity.RecordItem[rankInfoList.Count];
                        for (int i = 0; i < rankInfoList.Count; i++)
                        {
                            recordItemArr[i] = new Entity.RecordItem();
                            recordItemArr[i].Position = rankInfoList[i].position;
                            recordItemArr[i].IsLeft = rankInfoList[i].isLeft == 1;
                            recordItemArr[i].SemPos = rankInfoList[i].semPos;
                            recordItemArr[i].Seopos = rankInfoList[i].seoPos;
                            recordItemArr[i].Url = rankInfoList[i].url;
                            recordItemArr[i].Website = rankInfoList[i].webName;
                            recordItemArr[i].RedWords = rankInfoList[i].RedWords;
                            if (recordItemArr[i].RedWords == null)
                                recordItemArr[i].RedWords = new List<string>();

                            recordItemArr[i].Title = rankInfoList[i].Title;
                            recordItemArr[i].Idea = rankInfoList[i].Idea;
                        }
                        pageRecord.RecordItems = recordItemArr;
                    }

                    // Here isSave alone decides whether to save, unlike the crawling path, which
                    // also checks the keyword's own settings and domain.
                    if (isSave)
                    {
                        // saveHtmlToLocal sets pageRecord.LocalFilePath only when the write
                        // succeeds, so after a failed write the items receive whatever
                        // LocalFilePath held before.
                        saveHtmlToLocal(kr, pageRecord, html);
                        if (recordItemArr != null)
                        {
                            // Every item on the page points to the one saved file.
                            int len = recordItemArr.Length;
                            for (int i = 0; i < len; i++)
                                recordItemArr[i].LocalFilePath = pageRecord.LocalFilePath;
                        }

                    }

                    // Set after saving, which overwrites the SaveToLocal status that
                    // saveHtmlToLocal leaves behind.
                    pageRecord.StatusInfo = Entity.PageRecord.Status.Done;
                    pageRecord.Description = Entity.PageRecord.SuccessMsg;

                    Entity.RecordItem[] items = pageRecord.RecordItems;
                    // A page that parsed but yielded no items fails the keyword, with a
                    // description naming the page, e.g. page 2.
                    if (pageRecord.StatusInfo == Entity.PageRecord.Status.Done && (items == null || items.Length == 0))
                    {
                        description = string.Format("未获取到第{0}页的排名！", page);
                        pageRecord.Description = description;
                        kr.Status = Entity.MonitorStatus.FAIL;
                    }
                    if (pageRecord.StatusInfo != Entity.PageRecord.Status.Done)
                    {
                        description = string.Format("{0}，请稍后重试", pageRecord.Description);
                        kr.Status = Entity.MonitorStatus.FAIL;
                    }
                }
                else
                {
                    // StatusInfo is never set on this branch, so it keeps its initial value.
                    kr.Status = Entity.MonitorStatus.FAIL;
                    pageRecord.Description = Entity.PageRecord.HtmlNullError;

                    Logger.Error("html=null");
                }
            }
            catch (Exception ex)
            {
                Logger.Error("SampleUser");
                Logger.Error(ex.Message, ex);
                // A page that could not be parsed fails the keyword, so it is not marked DONE.
                kr.Status = Entity.MonitorStatus.FAIL;
            }
            finally
            {
                // Same last-page rule as the crawling overload: DONE only when page equals
                // PageCount and no step has set FAIL.
                if (kr != null && kr.PageCount == page && kr.Status != Entity.MonitorStatus.FAIL)
                    kr.Status = Entity.MonitorStatus.DONE;
            }

            return pageRecord;
        }

        /// <summary>
        /// 解析移动页面
        /// </summary>
        public static Entity.PageRecord GetMobilePageRecord(Entity.KeywordRecord kr, int page, String html, int se_type, bool isSave)
        {
            Entity.PageRecord pageRecord = new Entity.PageRecord();
            pageRecord.PageNo = page;
            pageRecord.Keyword = kr.Keyword;
            string description = string.Empty;
            try
            {
                SE_TYPE seType = SE_TYPE.BAIDU_MOBILE;
                if (se_type == 0)
                    seType = SE_TYPE.BAIDU_MOBILE;
                else if (se_type == 1)
                    seType = SE_TYPE.SOUGOU_MOBILE;

                // The factory returns the parser for the chosen mobile type; nothing is fetched.
                ICrawler crawler = CrawlerFactory.CreateCralwer(seType);

                if (!String.IsNullOrEmpty(html))
                {
                    pageRecord.StatusInfo = Entity.PageRecord.Status.Parse;
                    KeywordResult crawlerKeywordResult = crawler.Parse(html);
                    if (crawlerKeywordResult == null)
                    {
                        CLLog.Error(string.Format("Call GetPageRecord ERROR：crawlerKeywordResult==null\thtml={0}", html));
                    }
                    List<RankInfo> rankInfoList = crawlerKeywordResult.RankInfoSet;
                    Entity.RecordItem[] recordItemArr = null;
                    if (rankInfoList != null && rankInfoList.Count > 0)
                    {
                        recordItemArr = new Entity.RecordItem[rankInfoList.Count];
                        for (int i = 0; i < rankInfoList.Count; i++)
                        {
                            recordItemArr[i] = new Entity.RecordItem();
                            recordItemArr[i].Position = rankInfoList[i].position;
                            recordItemArr[i].IsLeft = rankInfoList[i].isLeft == 1;
                            recordItemArr[i].SemPos = rankInfoList[i].semPos;
                            recordItemArr[i].Seopos = rankInfoList[i].seoPos;
                            recordItemArr[i].Url = rankInfoList[i].url;
                            recordItemArr[i].Website = rankInfoList[i].webName;
                            recordItemArr[i].RedWords = rankInfoList[i].RedWords;
                            if (recordItemArr[i].RedWords == null)
                                recordItemArr[i].RedWords = new List<string>();

                            recordItemArr[i].Title = rankInfoList[i].Title;
                            recordItemArr[i].Idea = rankInfoList[i].Idea;
                        }
                        pageRecord.RecordItems = recordItemArr;
                    }

                    // Saving depends only on isSave.
                    if (isSave)
                    {
                        saveHtmlToLocal(kr, pageRecord, html);
                        if (recordItemArr != null)
                        {
                            int len = recordItemArr.Length;
                            for (int i = 0; i < len; i++)
                                recordItemArr[i].LocalFilePath = pageRecord.LocalFilePath;
                        }

                    }

                    pageRecord.StatusInfo = Entity.PageRecord.Status.Done;
                    pageRecord.Description = Entity.PageRecord.SuccessMsg;

                    Entity.RecordItem[] items = pageRecord.RecordItems;
                    if (pageRecord.StatusInfo == Entity.PageRecord.Status.Done && (items == null || items.Length == 0))
                    {
                        description = string.Format("未获取到第{0}页的排名！", page);
                        pageRecord.Description = description;
                        kr.Status = Entity.MonitorStatus.FAIL;
                    }
                    if (pageRecord.StatusInfo != Entity.PageRecord.Status.Done)
                    {
                        description = string.Format("{0}，请稍后重试", pageRecord.Description);
                        kr.Status = Entity.MonitorStatus.FAIL;
                    }
                }
                else
                {
                    // Missing HTML fails the keyword and leaves StatusInfo at its initial value.
                    kr.Status = Entity.MonitorStatus.FAIL;
                    pageRecord.Description = Entity.PageRecord.HtmlNullError;

                    Logger.Error("html=null");
                }
            }
            catch (Exception ex)
            {
                Logger.Error("SampleUser");
                Logger.Error(ex.Message, ex);
                // A page that could not be parsed fails the keyword, so it is not marked DONE.
                kr.Status = Entity.MonitorStatus.FAIL;
            }
            finally
            {
                // DONE is written only for the last page, and only when no step set FAIL.
                if (kr != null && kr.PageCount == page && kr.Status != Entity.MonitorStatus.FAIL)
                    kr.Status = Entity.MonitorStatus.DONE;
            }

            return pageRecord;
        }

        /// <summary>
        /// Same flow as GetPageRecord, except that region decides the route instead of agent. A
        /// missing region, region id 0 or region id 9999999 crawls locally; any other region id
        /// goes to getRemotePageRecordV2.
        /// </summary>
        public static Entity.PageRecord GetPageRecordV2(Entity.KeywordRecord keywordRecord, int page, Entity.MonitorType monitorType, bool isSaveDp)
        {
            Entity.PageRecord pageRecord = null;

            string description = string.Empty;
            try
            {
                if (keywordRecord != null)
                {
                    if (keywordRecord.Region == null || keywordRecord.Region.RegionId == 0 || keywordRecord.Region.RegionId == 9999999)
                    {
                        pageRecord = getLocalPageRecord(keywordRecord, page, monitorType, isSaveDp);
                        Entity.RecordItem[] items = pageRecord.RecordItems;
                        if (pageRecord.StatusInfo == Entity.PageRecord.Status.Done && (items == null || items.Length == 0))
                        {
                            description = string.Format("未获取到第{0}页的排名！", page);
                            pageRecord.Description = description;
                            keywordRecord.Status = Entity.MonitorStatus.FAIL;
                        }
                        if (pageRecord.StatusInfo != Entity.PageRecord.Status.Done)
                        {
                            description = string.Format("{0}，请稍后重试", pageRecord.Description);
                            keywordRecord.Status = Entity.MonitorStatus.FAIL;
                        }
                    }
                    else
                    {
                        // The V2 remote record is returned as it is; only the finally block
                        // touches Status.
                        pageRecord = getRemotePageRecordV2(keywordRecord, page, monitorType);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
            finally
            {
                if (keywordRecord != null)
                {
                    // Same last-page rule as GetPageRecord.
                    if (keywordRecord.PageCount == page && keywordRecord.Status != Entity.MonitorStatus.FAIL)
                        keywordRecord.Status = Entity.MonitorStatus.DONE;
                }
            }
            return pageRecord;
        }

        /// <summary>
        /// Crawls and parses one mobile result page in this process. The crawler is built directly
        /// instead of through CrawlerFactory, and Crawl is called without the page number, so page
        /// is only stored in PageNo. keywordRecord.Status is never changed here; on an exception
        /// the error is logged and the partly filled record is returned.
        /// </summary>
        public static Entity.PageRecord GetPageRecordMobile(Entity.KeywordRecord keywordRecord, int page,bool isSave)
        {
            Entity.PageRecord pageRecord = new Entity.PageRecord();
            pageRecord.PageNo = page;
            pageRecord.Keyword = keywordRecord.Keyword;
            bool isOurDomain = false;

            try
            {
                ICrawler crawler = new BaiduMobileCrawler();
                Keyword kw = new Keyword();
                kw.KwName = keywordRecord.Keyword;
                kw.SeType = SE_TYPE.BAIDU_MOBILE;
                // The proxy port is converted with Convert.ToInt32, so a non-numeric port throws
                // and ends in the catch below.
                if (keywordRecord.Proxy != null)
                {
                    string address = keywordRecord.Proxy.Address;
                    int port = Convert.ToInt32(keywordRecord.Proxy.Port);
                    string userName = keywordRecord.Proxy.Username;
                    string password = keywordRecord.Proxy.Password;
                    kw.MyProxy = new ProxySetting(address, port, userName, password);
                }

                String html = crawler.Crawl(kw);

                pageRecord.StatusInfo = Entity.PageRecord.Status.Parse;
                KeywordResult crawlerKeywordResult = crawler.Parse(html);
                List<RankInfo> rankInfoList = crawlerKeywordResult.RankInfoSet;
                Entity.RecordItem[] recordItemArr = null;
                if (rankInfoList != null && rankInfoList.Count > 0)
                {
                    recordItemArr = new Entity.RecordItem[rankInfoList.Count];
                    for (int i = 0; i < rankInfoList.Count; i++)
                    {
                        recordItemArr[i] = new Entity.RecordItem();
                        recordItemArr[i].Position = rankInfoList[i].position;
                        recordItemArr[i].IsLeft = rankInfoList[i].isLeft == 1;
                        recordItemArr[i].SemPos = rankInfoList[i].semPos;
                        recordItemArr[i].Seopos = rankInfoList[i].seoPos;
                        recordItemArr[i].Url = rankInfoList[i].url;
                        recordItemArr[i].Website = rankInfoList[i].webName;
                        recordItemArr[i].RedWords = rankInfoList[i].RedWords;
                        if (recordItemArr[i].RedWords == null)
                            recordItemArr[i].RedWords = new List<string>();

                        recordItemArr[i].Title = rankInfoList[i].Title;
                        recordItemArr[i].Idea = rankInfoList[i].Idea;

                        // Checking stops once one item on the page belongs to OurDomain; the later
                        // items are still copied.
                        if (!isOurDomain)
                        {
                            isOurDomain = RankAnalysisTool.BelongDomainYn(keywordRecord.OurDomain, recordItemArr[i].Url);
                        }
                    }
                    pageRecord.RecordItems = recordItemArr;
                }

                // Saves when the keyword always wants a copy, or when the caller asked for one and
                // the page contains one of the keyword's own results.
                if (keywordRecord.SaveLocalYn || (isSave && isOurDomain))
                {
                    saveHtmlToLocal(keywordRecord, pageRecord, html);
                    if (recordItemArr != null)
                    {
                        int len = recordItemArr.Length;
                        for (int i = 0; i < len; i++)
                            recordItemArr[i].LocalFilePath = pageRecord.LocalFilePath;
                    }

                }

                pageRecord.StatusInfo = Entity.PageRecord.Status.Done;
                pageRecord.Description = Entity.PageRecord.SuccessMsg;
            }
            catch (Exception ex)
            {
                // StatusInfo stays at the last step reached, so callers can tell the page is not
                // Done.
                Logger.Error(ex.Message, ex);
            }

            return pageRecord;
        }

        /// <summary>
        /// Creates a new V2 service for each call and copies the shared remote settings into it
        /// before requesting the page.
        /// </summary>
        private static Entity.PageRecord getRemotePageRecordV2(Entity.KeywordRecord keywordRecord, int page, Entity.MonitorType monitorType)
        {
            RemoteCrawlServiceV2 remoteService = new RemoteCrawlServiceV2();
            remoteService.MaxTryCnt = MaxRemoteRetryCnt;
            remoteService.RemoteSleepTime = RemoteSleepTime;
            return remoteService.GetAsnychPageRecord(keywordRecord, page, monitorType);
        }

        /// <summary>
        /// 将HTML字符串保存到文件中，并将文件地址保存到Record记录中
        /// </summary>
        private static void saveHtmlToLocal(Entity.KeywordRecord keywordRecord, Entity.PageRecord pageRecord, string html)
        {
            try
            {
                string perFilePath = null;
                pageRecord.StatusInfo = Entity.PageRecord.Status.SaveToLocal;
                // Paths are joined with backslashes, giving a Windows-style layout.
                string baseDir = Common.Settings.GetInstance().BasePath + "\\htmls\\";
                DateTime now = DateTime.Now;
                // For agent LOCAL, engine BAIDU and keyword abc, the name looks like
                // LOCAL_BAIDU_abc_<yyyyMMdd_HHmmss><milliseconds> before cleaning.
                string htmlFileName = generateFileName(keywordRecord, now);
                //对文件名中包含的特殊字符替换
                htmlFileName = replaceSpecialChar(htmlFileName) + ".html";
                perFilePath = baseDir + keywordRecord.Date.ToString("yyyyMMdd") + "\\" + htmlFileName;

                // Creates the date folder on the first save for that date;
                // Directory.CreateDirectory also creates the htmls folder if it is missing.
                if (!Directory.Exists(baseDir + keywordRecord.Date.ToString("yyyyMMdd")))
                {
                    Directory.CreateDirectory(baseDir + keywordRecord.Date.ToString("yyyyMMdd"));
                }
                //去掉搜狗页面的onerrO方法，防止对部分页面的图片访问错误，影响到页面的正常渲染
                if (keywordRecord.Se == Entity.SearchEngine.SOGOU || keywordRecord.Se == Entity.SearchEngine.BAIDU)
                {
                    // Removes onerror attributes whose value has no whitespace. A value such as "a
                    // b" does not match \S* up to a closing quote and is left in place.
                    var re = new System.Text.RegularExpressions.Regex("onerror=\"(\\S)*\"");
                    html = re.Replace(html, "");
                }
                //百度首次返回的结果中会有结果标签<noscript></noscript>，此类型的结果解析时会失败
                if (keywordRecord.Se == Entity.SearchEngine.BAIDU)
                {
                    // Drops a noscript block that wraps a single self-closing meta tag; any other
                    // noscript content is kept.
                    var re = new System.Text.RegularExpressions.Regex("<noscript><meta[^<]+/></noscript>");
                    html = re.Replace(html, "");
                }
                // The encoding comes from the cleaned HTML's own meta charset, so the saved bytes
                // match what the page declares. Without such a declaration GetEncoding returns
                // utf-8.
                File.WriteAllText(perFilePath, html, Encoding.GetEncoding(GetEncoding(html)));
                // Set only after the write returns, so a failed write never records a path to a
                // missing file.
                pageRecord.LocalFilePath = perFilePath;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 将失败的  HTML字符串保存到文件中
        /// </summary>
        private static void saveFailedHtmlToLocal(Entity.KeywordRecord keywordRecord, Entity.PageRecord pageRecord, string html)
        {
            try
            {
                string perFilePath = null;
                pageRecord.StatusInfo = Entity.PageRecord.Status.SaveToLocal;
                string baseDir = Common.Settings.GetInstance().BasePath + "\\error_htmls\\";
                DateTime now = DateTime.Now;
                string htmlFileName = generateFileName(keywordRecord, now);
                //对文件名中包含的特殊字符替换
                htmlFileName = replaceSpecialChar(htmlFileName) + ".html";
                perFilePath = baseDir + keywordRecord.Date.ToString("yyyyMMdd") + "\\" + htmlFileName;

                if (!Directory.Exists(baseDir + keywordRecord.Date.ToString("yyyyMMdd")))
                {
                    Directory.CreateDirectory(baseDir + keywordRecord.Date.ToString("yyyyMMdd"));
                }

                File.WriteAllText(perFilePath, html, Encoding.GetEncoding(GetEncoding(html)));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Joins agent, engine and keyword with underscores, then appends the time as
        /// yyyyMMdd_HHmmss followed directly by the unpadded millisecond. For example, 7 ms gives
        /// ...HHmmss7 and 250 ms gives ...HHmmss250. Enum values appear by member name, and
        /// characters in the keyword that a file name cannot hold are handled later by
        /// replaceSpecialChar.
        /// </summary>
        private static string generateFileName(Entity.KeywordRecord keywordRecord, DateTime time)
        {
            string htmlFileName = "";
            htmlFileName = keywordRecord.Agent + "_" + keywordRecord.Se + "_" + keywordRecord.Keyword + "_" + time.ToString("yyyyMMdd_HHmmss") + time.Millisecond;

            return htmlFileName;
        }

        /// <summary>
        /// Maps each forbidden file-name character to its bracketed replacement. replaceSpecialChar
        /// fills it once on first use, and it is not changed afterwards.
        /// </summary>
        private static Dictionary<string, string> transDic = new Dictionary<string, string>();
        /// <summary>
        /// 将非法字符转换为合法字符
        /// </summary>
        private static string replaceSpecialChar(string kid)
        {
            // The count is checked again inside the lock so that two first callers do not both add
            // the same keys, which Dictionary.Add would reject with an exception.
            if (transDic.Count == 0)
            {
                lock (transDic)
                {
                    if (transDic.Count == 0)
                    {
                        transDic.Add("\\", "[slash]");
                        transDic.Add("/", "[backslash]");
                        transDic.Add(":", "[colon]");
                        transDic.Add("*", "[asterisk]");
                        transDic.Add("?", "[question]");
                        transDic.Add("\"", "[doublequote]");
                        transDic.Add("'", "[doublequote]");
                        transDic.Add("<", "[less]");
                        transDic.Add(">", "[more]");
                        transDic.Add("|", "[bar]");
                    }
                }
            }

            // Every character here must be a key in transDic, or the lookup below throws
            // KeyNotFoundException.
            char[] forbiddenChars = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', '\'' };
            if (kid.IndexOfAny(forbiddenChars) != -1)
            {
                // Once any forbidden character is found, all ten are replaced in turn and each one
                // is logged, whether it is present or not.
                foreach (char c in forbiddenChars)
                {
                    string cStr = c.ToString();
                    Logger.Error("转移字符:" + cStr);
                    kid = kid.Replace(cStr, transDic[cStr]);
                }
            }
            return kid;
        }

        //添加需重试的描述
        private static bool retryAble(Entity.PageRecord pageRecord)
        {
            bool retry = false;
            if (pageRecord != null && pageRecord.StatusInfo != Entity.PageRecord.Status.Done)
            {
                string description = pageRecord.Description;
                if (!string.IsNullOrEmpty(description))
                {
                    if (description.Contains(Entity.PageRecord.ParseError)) retry = true;
                    if (description.Contains(Entity.PageRecord.SealedError)) retry = true;
                }
            }
            return retry;
        }


        /// <summary>
        /// Crawls one page in this process and parses it into a PageRecord, moving StatusInfo
        /// through Crawl, Parse, SaveToLocal and Done so a failure shows where it stopped.
        /// Exceptions are caught: the message becomes Description, any file already saved for this
        /// record is deleted, and fetched HTML goes to the error folder. keywordRecord.Status is
        /// left to the callers.
        /// </summary>
        private static Entity.PageRecord getLocalPageRecord(Entity.KeywordRecord keywordRecord, int page, Entity.MonitorType monitorType, bool isSaveDp)
        {
            Entity.PageRecord pageRecord = new Entity.PageRecord();
            pageRecord.PageNo = page;
            pageRecord.Keyword = keywordRecord.Keyword;
            bool isOurDomain = false;
            // Declared before the try so the catch can save the fetched HTML when parsing or
            // saving fails.
            string htmlText = null;
            try
            {
                // Engines without a mapping fall back to SE_TYPE.BAIDU.
                SE_TYPE seType = transToCrawlerSeType(keywordRecord.Se);
                ICrawler crawler = CrawlerFactory.CreateCralwer(seType);

                Keyword kw = new Keyword();
                kw.KwName = keywordRecord.Keyword;
                kw.SeType = seType;
                if (keywordRecord.Proxy != null)
                {
                    string address = keywordRecord.Proxy.Address;
                    int port = Convert.ToInt32(keywordRecord.Proxy.Port);
                    string userName = keywordRecord.Proxy.Username;
                    string password = keywordRecord.Proxy.Password;
                    kw.MyProxy = new ProxySetting(address, port, userName, password);
                }

                pageRecord.StatusInfo = Entity.PageRecord.Status.Crawl;
                // With IsCookieExist the crawler's cookie-based request replaces the plain one;
                // both take the page number.
                if (!keywordRecord.IsCookieExist)
                    htmlText = crawler.Crawl(kw, page);
                else
                    htmlText = crawler.CrawlWithCookie(kw, page);

                pageRecord.StatusInfo = Entity.PageRecord.Status.Parse;
                KeywordResult crawlerKeywordResult = crawler.Parse(htmlText);
                List<RankInfo> rankInfoList = crawlerKeywordResult.RankInfoSet;
                Entity.RecordItem[] recordItemArr = null;
                if (rankInfoList != null && rankInfoList.Count > 0)
                {
                    recordItemArr = new Entity.RecordItem[rankInfoList.Count];
                    for (int i = 0; i < rankInfoList.Count; i++)
                    {
                        recordItemArr[i] = new Entity.RecordItem();
                        recordItemArr[i].Position = rankInfoList[i].position;
                        recordItemArr[i].IsLeft = rankInfoList[i].isLeft == 1;
                        recordItemArr[i].SemPos = rankInfoList[i].semPos;
                        recordItemArr[i].Seopos = rankInfoList[i].seoPos;
                        recordItemArr[i].Url = rankInfoList[i].url;
                        recordItemArr[i].Website = rankInfoList[i].webName;
                        recordItemArr[i].RedWords = rankInfoList[i].RedWords;
                        if (recordItemArr[i].RedWords == null)
                            recordItemArr[i].RedWords = new List<string>();

                        recordItemArr[i].Title = rankInfoList[i].Title;
                        recordItemArr[i].Idea = rankInfoList[i].Idea;

                        if (!isOurDomain)
                        {
                            isOurDomain = RankAnalysisTool.BelongDomainYn(keywordRecord.OurDomain, recordItemArr[i].Url);
                        }
                    }
                    pageRecord.RecordItems = recordItemArr;
                }

                // HTML is kept when the keyword always saves, for every BrandStealMonitor run, or
                // when the caller asked for saving and the page holds one of the keyword's own
                // results.
                if (keywordRecord.SaveLocalYn || monitorType == Entity.MonitorType.BrandStealMonitor || (isSaveDp && isOurDomain))
                {
                    saveHtmlToLocal(keywordRecord, pageRecord, htmlText);
                    if (recordItemArr != null)
                    {
                        int len = recordItemArr.Length;
                        for (int i = 0; i < len; i++)
                            recordItemArr[i].LocalFilePath = pageRecord.LocalFilePath;
                    }

                }

                pageRecord.StatusInfo = Entity.PageRecord.Status.Done;
                pageRecord.Description = Entity.PageRecord.SuccessMsg;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                CLLog.Error("【" + keywordRecord.Keyword + "】");
                // Removes a file saved earlier in this attempt, so a failed record leaves no copy
                // in the htmls folder.
                if (!string.IsNullOrEmpty(pageRecord.LocalFilePath) && File.Exists(pageRecord.LocalFilePath))
                {
                    File.Delete(pageRecord.LocalFilePath);
                }
                // This text is what retryAble searches for ParseError or SealedError.
                pageRecord.Description = ex.Message.Trim();
                // Only HTML that was actually fetched is kept; a failure during Crawl leaves
                // htmlText null and saves nothing.
                if (!string.IsNullOrEmpty(htmlText))
                    saveFailedHtmlToLocal(keywordRecord, pageRecord, htmlText);
            }
            return pageRecord;
        }

        /// <summary>
        /// Returns null unless isBaiduBackground is true. Otherwise it repeats the parse, save and
        /// failure handling of the overload above.
        /// </summary>
        private static Entity.PageRecord getLocalPageRecord(Entity.KeywordRecord keywordRecord, int page, Entity.MonitorType monitorType, bool isSaveDp, bool isBaiduBackground)
        {
            if (!isBaiduBackground) return null;
            Entity.PageRecord pageRecord = new Entity.PageRecord();
            pageRecord.PageNo = page;
            pageRecord.Keyword = keywordRecord.Keyword;
            bool isOurDomain = false;
            string htmlText = null;
            try
            {
                SE_TYPE seType = transToCrawlerSeType(keywordRecord.Se);
                ICrawler crawler = CrawlerFactory.CreateCralwer(seType);

                Keyword kw = new Keyword();
                kw.KwName = keywordRecord.Keyword;
                kw.SeType = seType;
                if (keywordRecord.Proxy != null)
                {
                    string address = keywordRecord.Proxy.Address;
                    int port = Convert.ToInt32(keywordRecord.Proxy.Port);
                    string userName = keywordRecord.Proxy.Username;
                    string password = keywordRecord.Proxy.Password;
                    kw.MyProxy = new ProxySetting(address, port, userName, password);
                }

                pageRecord.StatusInfo = Entity.PageRecord.Status.Crawl;

                pageRecord.StatusInfo = Entity.PageRecord.Status.Parse;
                KeywordResult crawlerKeywordResult = crawler.Parse(htmlText);
                List<RankInfo> rankInfoList = crawlerKeywordResult.RankInfoSet;
                Entity.RecordItem[] recordItemArr = null;
                if (rankInfoList != null && rankInfoList.Count > 0)
                {
                    recordItemArr = new Entity.RecordItem[rankInfoList.Count];
                    for (int i = 0; i < rankInfoList.Count; i++)
                    {
                        recordItemArr[i] = new Entity.RecordItem();
                        recordItemArr[i].Position = rankInfoList[i].position;
                        recordItemArr[i].IsLeft = rankInfoList[i].isLeft == 1;
                        recordItemArr[i].SemPos = rankInfoList[i].semPos;
                        recordItemArr[i].Seopos = rankInfoList[i].seoPos;
                        recordItemArr[i].Url = rankInfoList[i].url;
                        recordItemArr[i].Website = rankInfoList[i].webName;
                        recordItemArr[i].RedWords = rankInfoList[i].RedWords;
                        if (recordItemArr[i].RedWords == null)
                            recordItemArr[i].RedWords = new List<string>();

                        recordItemArr[i].Title = rankInfoList[i].Title;
                        recordItemArr[i].Idea = rankInfoList[i].Idea;

                        if (!isOurDomain)
                        {
                            isOurDomain = RankAnalysisTool.BelongDomainYn(keywordRecord.OurDomain, recordItemArr[i].Url);
                        }
                    }
                    pageRecord.RecordItems = recordItemArr;
                }

                // Same three save conditions as the overload above.
                if (keywordRecord.SaveLocalYn || monitorType == Entity.MonitorType.BrandStealMonitor || (isSaveDp && isOurDomain))
                {
                    saveHtmlToLocal(keywordRecord, pageRecord, htmlText);
                    if (recordItemArr != null)
                    {
                        int len = recordItemArr.Length;
                        for (int i = 0; i < len; i++)
                            recordItemArr[i].LocalFilePath = pageRecord.LocalFilePath;
                    }

                }

                pageRecord.StatusInfo = Entity.PageRecord.Status.Done;
                pageRecord.Description = Entity.PageRecord.SuccessMsg;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                CLLog.Error("【" + keywordRecord.Keyword + "】");
                if (!string.IsNullOrEmpty(pageRecord.LocalFilePath) && File.Exists(pageRecord.LocalFilePath))
                {
                    File.Delete(pageRecord.LocalFilePath);
                }
                pageRecord.Description = ex.Message.Trim();
                if (!string.IsNullOrEmpty(htmlText))
                    saveFailedHtmlToLocal(keywordRecord, pageRecord, htmlText);
            }
            return pageRecord;
        }


        /// <summary>
        /// Creates a new RemoteCrawlService for each call and copies MaxRemoteRetryCnt and
        /// RemoteSleepTime into it before requesting the page. Exceptions from the service
        /// propagate to GetPageRecord's catch.
        /// </summary>
        private static Entity.PageRecord getRemotePageRecord(Entity.KeywordRecord keywordRecord, int page, Entity.MonitorType monitorType)
        {
            RemoteCrawlService remoteService = new RemoteCrawlService();
            remoteService.MaxTryCnt = MaxRemoteRetryCnt;
            remoteService.RemoteSleepTime = RemoteSleepTime;
            return remoteService.GetAsnychPageRecord(keywordRecord, page, monitorType);
        }

        /// <summary>
        /// Maps the keyword's engine to the crawler library's type. GOOGLE, SOGOU and the two
        /// mobile engines have their own values, and any engine not listed becomes SE_TYPE.BAIDU.
        /// </summary>
        private static SE_TYPE transToCrawlerSeType(Entity.SearchEngine se)
        {
            SE_TYPE seType = SE_TYPE.BAIDU;
            if (se == Entity.SearchEngine.BAIDU)
                seType = SE_TYPE.BAIDU;
            else if (se == Entity.SearchEngine.GOOGLE)
                seType = SE_TYPE.GOOGLE;
            else if (se == Entity.SearchEngine.SOGOU)
                seType = SE_TYPE.SOUGOU;
            else if (se == Entity.SearchEngine.BAIDUMOBILE)
                seType = SE_TYPE.BAIDU_MOBILE;

            else if (se == Entity.SearchEngine.SOGOUMOBILE)
                seType = SE_TYPE.SOUGOU_MOBILE;

            return seType;
        }

        // 获取媒体文件的编码
        public static string GetEncoding(string stringValue)
        {
            //获取媒体文件的编码
            string strEncodeding = Encoding.UTF8.HeaderName;

            string description = string.Empty;
            try
            {

                if (!string.IsNullOrEmpty(stringValue))
                {
                    // The case-sensitive pattern needs the tag to end in a quote directly followed
                    // by >, with no < inside. A meta tag closed with a slash, or one with its
                    // attributes in another order, is not matched.
                    string resultMetatrString = "<meta http-equiv=\"[^<]*\" content=\"[^<]*\">";
                    Regex regexMetaString = new Regex(resultMetatrString);
                    Match matchMetaString = regexMetaString.Match(stringValue);
                    while (matchMetaString.Success)
                    {
                        string matchStr = matchMetaString.Value;
                        // Tags without charset are skipped, and the search moves on to the next
                        // match.
                        if (matchStr.Contains("charset"))
                        {
                            // For example, content="text/html; charset=UTF-8" lowercases to utf-8
                            // and returns utf-8, while charset=gbk matches none of the names and
                            // falls to GB2312.
                            if (matchStr.ToLower().Contains(Encoding.UTF8.BodyName.ToLower()))
                            { strEncodeding = Encoding.UTF8.BodyName; }
                            else if (matchStr.ToLower().Contains(Encoding.UTF7.BodyName.ToLower()))
                            { strEncodeding = Encoding.UTF7.BodyName; }
                            else if (matchStr.ToLower().Contains(Encoding.UTF32.BodyName.ToLower()))
                            { strEncodeding = Encoding.UTF32.BodyName; }
                            else if (matchStr.ToLower().Contains(Encoding.Unicode.BodyName.ToLower()))
                            { strEncodeding = Encoding.Unicode.BodyName; }
                            else if (matchStr.ToLower().Contains("gb2312"))
                            { strEncodeding = "GB2312"; }
                            else
                            { strEncodeding = "GB2312"; }
                            // Only the first tag that declares a charset is used.
                            break;
                        }
                        matchMetaString = matchMetaString.NextMatch();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
            return strEncodeding;
        }

    }
}
