/*
 * Finds where search results rank for a keyword, either by crawling and parsing the result page
 * in-process through CrawlerLibrary or by sending a KeywordRequest to a remote agent through
 * DataReader and parsing the XML it returns. The in-process methods build a crawler from the
 * numeric engine type, fetch a page, may save the HTML under a dated folder in the data path, stop
 * on pages carrying the engines' block or captcha text, and copy each RankInfo into an SEPosition
 * array. Along the way result.Code is raised step by step: 2 before fetching, 3 before writing a
 * file where there is one, 4 before parsing, and 1 on success. After an exception, Code therefore
 * shows which stage failed. The position methods catch and log exceptions and return the partly
 * filled result instead of throwing. The static agent and account properties are process-wide
 * state shared by every caller, and the two-argument GetPositionsAgent reads AgentName from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorraTor.Common;
using NorraTor.Function;
using System.IO;
using System.Text.RegularExpressions;
using NorraTor.Entity;

namespace NorraTor.DDL
{
    public class Parser
    {
        #region 构造函数
        public Parser()
        {
        }
        #endregion

        #region 属性
        private static string agentname;

        /// <summary>
        /// Static, so one value is shared by the whole process; the two-argument GetPositionsAgent
        /// reads it to choose the agent, so it has to be set before that call.
        /// </summary>
        public static string AgentName
        {
            get { return Parser.agentname; }
            set { Parser.agentname = value; }
        }
        private static string agentip;

        public static string AgentIP
        {
            get { return Parser.agentip; }
            set { Parser.agentip = value; }
        }
        private static string username = null;

        public static string Username
        {
            get { return Parser.username; }
            set { Parser.username = value; }
        }
        private static string password = null;

        public static string Password
        {
            get { return Parser.password; }
            set { Parser.password = value; }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 获取排名
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="seType"></param>
        /// <returns></returns>
        public static Entity.Parser.ParserResult GetPositions(string keyword, int seType)
        {
            // Crawls only the first page and keeps no copy of the HTML; unlike the paged overload
            // it has no captcha check and copies fewer fields per position (no red words, title,
            // idea or file name).
            Entity.Parser.ParserResult result = new Entity.Parser.ParserResult();
            try
            {
                // seType is cast straight to CrawlerLibrary's SE_TYPE, so the integer has to match
                // that enum's values; the factory picks the crawler for it.
                CrawlerLibrary.Interface.ICrawler crawler = CrawlerLibrary.Common.CrawlerFactory.CreateCralwer((CrawlerLibrary.Entity.SE_TYPE)seType);
                CrawlerLibrary.Entity.Keyword kw = new CrawlerLibrary.Entity.Keyword();
                kw.KwName = keyword;
                kw.SeType = (CrawlerLibrary.Entity.SE_TYPE)seType;

                // Code stays 2 if Crawl throws and becomes 4 once parsing starts; the catch block
                // returns whatever stage was reached.
                result.Code = 2;
                string value = crawler.Crawl(kw);

                result.Code = 4;
                CrawlerLibrary.Entity.KeywordResult kwRes = crawler.Parse(value);

                List<CrawlerLibrary.Entity.RankInfo> rankInfoSet = kwRes.RankInfoSet;
                // A page with no ranks counts as success (Code 1) with allPositions null rather
                // than an empty array, so callers must check for null.
                if (rankInfoSet == null || rankInfoSet.Count == 0)
                {
                    result.allPositions = null;
                    result.Code = 1;
                    result.Description = string.Empty;
                    return result;
                }
                // One SEPosition per RankInfo, in the same order; isLeft arrives as an int, and
                // only the value 1 becomes true.
                NorraTor.Entity.Parser.SEPosition[] pos = new NorraTor.Entity.Parser.SEPosition[rankInfoSet.Count];
                for (int i = 0; i < rankInfoSet.Count; i++)
                {
                    pos[i] = new NorraTor.Entity.Parser.SEPosition();
                    pos[i].position = rankInfoSet[i].position;
                    pos[i].isLeft = (rankInfoSet[i].isLeft == 1);
                    pos[i].semPos = rankInfoSet[i].semPos;
                    pos[i].seopos = rankInfoSet[i].seoPos;
                    pos[i].url = rankInfoSet[i].url;
                    pos[i].website = rankInfoSet[i].webName;
                }
                result.allPositions = pos;
                result.Code = 1;
                result.Description = string.Empty;
                return result;
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown; any trailing ASCII or full-width full stops are
                // cut from the message, e.g. "Timeout." becomes "Timeout".
                CLLog.Debug("GetPositions(String keyword)失败！", ex);
                result.Description = ex.Message.TrimEnd('.', '。');
                return result;
            }
        }
        /// <summary>
        /// 抓取排名
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="seType"></param>
        /// <returns></returns>
        public static Entity.Parser.ParserResult GetPositions(string keyword, int seType, int pageno,bool IsExistLocal, string agentName,out string fullname)
        {            
            // Same flow as the one-page overload, plus a page number, an optional saved copy of
            // the HTML and a captcha check; fullname returns the absolute path of the saved file,
            // or empty when IsExistLocal is false or the fetch failed.
            Entity.Parser.ParserResult result = new Entity.Parser.ParserResult();
            fullname = string.Empty;
            try
            {
                CrawlerLibrary.Interface.ICrawler crawler = CrawlerLibrary.Common.CrawlerFactory.CreateCralwer((CrawlerLibrary.Entity.SE_TYPE)seType);
                CrawlerLibrary.Entity.Keyword kw = new CrawlerLibrary.Entity.Keyword();
                kw.KwName = keyword;
                kw.SeType = (CrawlerLibrary.Entity.SE_TYPE)seType;

                result.Code = 2;
                string value = crawler.Crawl(kw, pageno);

                //保存文件到本地
                if (IsExistLocal)
                {
                    // Files go to <DataPath>\htmls\<yyyyMMdd>\ and are named
                    // agent_engine_keyword_timestamp.html, where the engine part is the SE_TYPE
                    // enum name; the timestamp has second precision, so two saves of the same
                    // keyword and agent within one second target the same file, and WriteAllText
                    // overwrites it.
                    string filepath=UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\htmls\\";
                    DateTime dt = DateTime.Now;
                    string filename = agentName + "_" + kw.SeType + "_" + kw.KwName + "_" + dt.ToString("yyyyMMdd_HHmmss") + ".html";
                    // The whole name is sanitised, so a slash or colon inside the keyword or agent
                    // name becomes an underscore instead of an extra path segment.
                    filename=replaceSpecialChar(filename);
                    fullname = filepath + dt.ToString("yyyyMMdd") + "\\" + filename;
                    // Directory.CreateDirectory creates htmls and the dated folder in one call
                    // when they are missing.
                    if (!File.Exists(filepath+dt.ToString("yyyyMMdd")))
                        Directory.CreateDirectory(filepath + dt.ToString("yyyyMMdd"));

                    // Code 3 means the page was fetched but writing the file failed.
                    result.Code = 3;
                    File.WriteAllText(fullname,value,Encoding.GetEncoding("UTF-8")
                        );
                }
                result.Code = 4;

                // Because && binds tighter than ||, this reads as (seType 1 and the error-page
                // text) or (seType 3 and the verification-code prompt); either match skips
                // parsing, leaves Code at 4 and reports too-frequent crawling in Description.
                if (seType == 1 && value.Contains("您的访问出错了") || (seType == 3 && value.Contains("请您输入验证码")))
                {
                    result.allPositions = null;
                    result.Description = "抓取过于频繁，输入验证码";
                    return result;
                }

                CrawlerLibrary.Entity.KeywordResult kwRes = crawler.Parse(value);
               
                List<CrawlerLibrary.Entity.RankInfo> rankInfoSet = kwRes.RankInfoSet;
                if (rankInfoSet == null || rankInfoSet.Count == 0)
                {
                    result.allPositions = null;
                    result.Code = 1;
                    result.Description = string.Empty;
                    return result;
                }
                NorraTor.Entity.Parser.SEPosition[] pos = new NorraTor.Entity.Parser.SEPosition[rankInfoSet.Count];
                for (int i = 0; i < rankInfoSet.Count; i++)
                {
                    pos[i] = new NorraTor.Entity.Parser.SEPosition();
                    pos[i].position = rankInfoSet[i].position;
                    pos[i].isLeft = (rankInfoSet[i].isLeft == 1);
                    pos[i].semPos = rankInfoSet[i].semPos;
                    pos[i].seopos = rankInfoSet[i].seoPos;
                    pos[i].url = rankInfoSet[i].url;
                    pos[i].website = rankInfoSet[i].webName;
                    // Unlike the one-page overload, this also copies RedWords, Title and Idea;
                    // fileName links each position to the saved HTML and is empty when nothing was
                    // saved.
                    pos[i].redWords = rankInfoSet[i].RedWords;
                    pos[i].title = rankInfoSet[i].Title;
                    pos[i].idea = rankInfoSet[i].Idea;
                    pos[i].fileName = fullname;
                }
                result.allPositions = pos;
                result.Code = 1;
                result.Description = string.Empty;
                return result;
            }
            catch (Exception ex)
            {
                
                CLLog.Debug("GetPositions(String keyword, int seType, int pageno, bool IsExistLocal, out string fullname)失败！", ex);
                if (result.Code==2) // 抓取失败时，fullname为空。
                    fullname = string.Empty;
                result.Description = ex.Message.TrimEnd('.', '。');
                return result;
            }
        }
        #endregion

        #region 远程代理
        /// <summary>
        /// 抓取代理
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="seType"></param>
        /// <param name="pageno"></param>
        /// <param name="IsExistLocal"></param>
        /// <param name="agentName"></param>
        /// <returns></returns>
        public static Entity.Parser.ParserResult GetPositionsAgentV2(string keyword, int seType, int pageno, bool IsExistLocal, string agentName, out string fullname) 
        {
            // Sends the request to a remote agent through DataReader's V2 calls instead of
            // crawling locally; fullname comes back empty on every path.
            fullname = string.Empty;
            char[] charsToTrim = new char[2] { '.', '。' };
            Entity.Parser.ParserResult parserResult = new Entity.Parser.ParserResult();
            try
            {
                KeywordRequest request = CreateKeywordRequest(keyword, seType, pageno, agentName);
          
                DataReader reader = new DataReader();
                // Code 2 covers the remote fetch. Only a failure at that stage copies the
                // exception message into Description; later failures keep the Description the
                // result already had.
                parserResult.Code = 2;
                string xml = reader.GetCrawlResultV2(request);
                parserResult.Code = 4;
                if (!string.IsNullOrEmpty(xml))
                {
                    // A non-empty reply replaces the local result entirely, so Code and
                    // Description then come from the parsed XML; an empty reply returns the local
                    // result with Code 4.
                    parserResult = reader.ParseXmlV2(xml);
                }
                parserResult.Description = parserResult.Description.TrimEnd(charsToTrim);
                return parserResult;
            }
            catch (Exception ex)
            {
                if (parserResult.Code == 2)
                {
                    fullname = string.Empty;
                    parserResult.Description = ex.Message.TrimEnd(charsToTrim);
                }
                CLLog.Error("执行GetPositionsAgent()时发生错误！",ex);
                return parserResult;
            }
              
        }
        /// <summary>
        /// 抓取代理
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="seType"></param>
        /// <param name="pageno"></param>
        /// <param name="IsExistLocal"></param>
        /// <param name="agentName"></param>
        /// <returns></returns>
        public static Entity.Parser.ParserResult GetPositionsAgent(string keyword, int seType, int pageno, bool IsExistLocal, string agentName, out string fullname)
        {
            // Same flow as GetPositionsAgentV2, but through DataReader.GetCrawlResult and
            // ParseXml.
            fullname = string.Empty;
            char[] charsToTrim = { '.', '。' };
            Entity.Parser.ParserResult parserResult = new Entity.Parser.ParserResult();
            try
            {
                KeywordRequest request = CreateKeywordRequest(keyword,seType,pageno,agentName);
                  
                DataReader reader = new DataReader();
                parserResult.Code = 2;
                string xml = reader.GetCrawlResult(request);
                parserResult.Code = 4;
                if (!string.IsNullOrEmpty(xml))
                {
                    parserResult = reader.ParseXml(xml);
                }
                parserResult.Description = parserResult.Description.TrimEnd(charsToTrim);
                return parserResult;
            }
            catch (Exception ex)
            {
                if (parserResult.Code == 2)
                {
                    fullname = string.Empty;
                    parserResult.Description = ex.Message.TrimEnd(charsToTrim);
                }
                CLLog.Error("执行GetPositionsAgent()时发生错误！",ex);
                return parserResult;
            }
        }

        /// <summary>
        /// Maps 北京 to Agent.Beijin, 上海 to Agent.Shanghai and 广东 to Agent.Shenzhen, and maps seType
        /// 1, 2 and 3 to Baidu, Sougou and So360; any other name or number leaves that property
        /// unassigned.
        /// </summary>
        public static KeywordRequest CreateKeywordRequest(string keyword, int seType, int pageno, string agentName) 
        { 
            KeywordRequest request = new KeywordRequest();

            if (agentName == "北京")
            { request.Agent = Agent.Beijin; }
            else if (agentName == "上海")
            { request.Agent = Agent.Shanghai; }
            else if (agentName == "广东")
            { request.Agent = Agent.Shenzhen; }
     
            request.KwName=keyword;
            request.PageNo=pageno;

            if (seType == 1)
            {
            request.SeType = SE_TYPE.Baidu;
            }
            else if (seType == 2)
            {
            request.SeType = SE_TYPE.Sougou;
            }
            else if (seType == 3)
            {
            request.SeType = SE_TYPE.So360;
            }

            return request;
        }

        /// <summary>
        /// Direct pass-through to DataReader.GetCrawlResultId with no exception handling, so
        /// failures reach the caller.
        /// </summary>
        public static List<string> GetCrawlResultId(List<KeywordRequest> keywordRequestList)
        {
            DataReader reader = new DataReader();
            List<string> result = reader.GetCrawlResultId(keywordRequestList);
            return result;
        }

        /// <summary>
        /// keyArray is passed by ref straight through, so any change DataReader makes to the list
        /// or the reference is visible to the caller; exceptions are not caught.
        /// </summary>
        public static Dictionary<string, NorraTor.Entity.Parser.ParserResult> GetCrawlResultByIds( ref List<string> keyArray)
        {
            DataReader reader = new DataReader();

            Dictionary<string, NorraTor.Entity.Parser.ParserResult> result = reader.GetCrawlResultByIds(ref keyArray);
            return result;
        }

        /// <summary>
        /// 单关键词+网站id
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="seType"></param>
        /// <returns></returns>
        public static Entity.Parser.ParserResult GetPositionsAgent(string keyword, int seType)
        {
            // Single-keyword variant that takes the agent from the static AgentName and sends no
            // page number; Code is never raised to 4 here, so an exception from ParseXml also puts
            // its message into Description.
            Entity.Parser.ParserResult parserResult = new Entity.Parser.ParserResult();
            char[] charsToTrim = { '.', '。' };
            try
            {
                KeywordRequest request = new KeywordRequest();
                // Repeats the name-to-agent and seType mappings of CreateKeywordRequest, so a new
                // agent or engine has to be added in both places.
                if (AgentName == "北京")
                    request.Agent = Agent.Beijin;
                else if (AgentName == "上海")
                    request.Agent = Agent.Shanghai;
                else if (AgentName == "广东")
                    request.Agent = Agent.Shenzhen;
                request.KwName = keyword;
                if (seType == 1)
                {
                    request.SeType = SE_TYPE.Baidu;
                }
                else if (seType == 2)
                {
                    request.SeType = SE_TYPE.Sougou;
                }
                else if (seType == 3)
                {
                    request.SeType = SE_TYPE.So360;
                }

                DataReader reader = new DataReader();
                parserResult.Code = 2;
                string xml = reader.GetCrawlResult(request);
                if (!string.IsNullOrEmpty(xml))
                {
                    parserResult = reader.ParseXml(xml);
                }
                parserResult.Description = parserResult.Description.TrimEnd(charsToTrim);
                return parserResult;
            }
            catch (Exception ex)
            {
                if (parserResult.Code == 2)
                {
                    parserResult.Description = ex.Message.TrimEnd(charsToTrim);
                }
                CLLog.Error("执行GetPositionsAgent()时发生错误！",ex);
                return parserResult;
            }
        }
        #endregion

        #region SupportReader


        public static Entity.Parser.ParserResult getParserResultLocalExsit(string keyword, int seType,int pageno,
            bool IsExistLocal, string agentName, out string fullname)
        {
            // Saves the fetched page regardless of IsExistLocal. fullname returns the absolute
            // path, while each position stores the path relative to the data path
            // (htmls\<yyyyMMdd>\name).
            Entity.Parser.ParserResult result = new Entity.Parser.ParserResult();
            fullname = string.Empty;
            string fullnameShort = string.Empty;
            try
            {
                CrawlerLibrary.Interface.ICrawler crawler = CrawlerLibrary.Common.CrawlerFactory.CreateCralwer((CrawlerLibrary.Entity.SE_TYPE)seType);
                CrawlerLibrary.Entity.Keyword kw = new CrawlerLibrary.Entity.Keyword();
                kw.KwName = keyword;
                kw.SeType = (CrawlerLibrary.Entity.SE_TYPE)seType;

                result.Code = 2;
                string value = crawler.Crawl(kw, pageno);

                string filepath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\htmls\\";
                DateTime dt = DateTime.Now;
                string filename = agentName + "_" + kw.SeType + "_" + kw.KwName + "_" + dt.ToString("yyyyMMdd_HHmmss") + ".html";
                filename = replaceSpecialChar(filename);
                fullname = filepath + dt.ToString("yyyyMMdd") + "\\" + filename;
                fullnameShort = "htmls\\"+dt.ToString("yyyyMMdd") + "\\"  + filename;
                if (!File.Exists(filepath + dt.ToString("yyyyMMdd")))
                    Directory.CreateDirectory(filepath + dt.ToString("yyyyMMdd"));

                // Code 3 is set before the onerror stripping, so a failure in the regex or in the
                // file write both report stage 3.
                result.Code = 3;

                // For seType 1 and 3, onerror attributes whose value contains no whitespace are
                // removed, e.g. <img onerror="f()"> becomes <img >, while onerror="a b" stays.
                // This runs before the captcha check and Parse, so both see the stripped text, and
                // so does the saved file.
                if (seType == 3 || seType == 1)
                {
                    Regex regex = new Regex("onerror=\"(\\S)*\"");
                    value = regex.Replace(value, "");
                }

                File.WriteAllText(fullname, value, Encoding.GetEncoding("UTF-8"));
       
                result.Code = 4;

                if (seType == 1 && value.Contains("您的访问出错了") || (seType == 3 && value.Contains("请您输入验证码")))
                {
                    result.allPositions = null;
                    result.Description = "抓取过于频繁，输入验证码";
                    return result;
                }

                CrawlerLibrary.Entity.KeywordResult kwRes = crawler.Parse(value);

                List<CrawlerLibrary.Entity.RankInfo> rankInfoSet = kwRes.RankInfoSet;
                if (rankInfoSet == null || rankInfoSet.Count == 0)
                {
                    result.allPositions = null;
                    result.Code = 1;
                    result.Description = string.Empty;
                    return result;
                }
                NorraTor.Entity.Parser.SEPosition[] pos = new NorraTor.Entity.Parser.SEPosition[rankInfoSet.Count];
                for (int i = 0; i < rankInfoSet.Count; i++)
                {
                    pos[i] = new NorraTor.Entity.Parser.SEPosition();
                    pos[i].position = rankInfoSet[i].position;
                    pos[i].isLeft = (rankInfoSet[i].isLeft == 1);
                    pos[i].semPos = rankInfoSet[i].semPos;
                    pos[i].seopos = rankInfoSet[i].seoPos;
                    pos[i].url = rankInfoSet[i].url;
                    pos[i].website = rankInfoSet[i].webName;
                    pos[i].redWords = rankInfoSet[i].RedWords;
                    pos[i].title = rankInfoSet[i].Title;
                    pos[i].idea = rankInfoSet[i].Idea;
                    // Stores the relative fullnameShort, whereas the paged GetPositions stores the
                    // absolute path.
                    pos[i].fileName = fullnameShort;
                }

                result.allPositions = pos;
                result.Code = 1;
                result.Description = string.Empty;
                return result;
            }
            catch (Exception ex)
            {

                CLLog.Debug("GetPositions(String keyword, int seType, int pageno, bool IsExistLocal, out string fullname)失败！", ex);
                if (result.Code == 2) // 抓取失败时，fullname为空。
                    fullname = string.Empty;
                result.Description = ex.Message.TrimEnd('.', '。');
                return result;
            }
        }
        private static string replaceSpecialChar(string kid)
        {
            // Characters that cannot appear in a file name on the platform are each replaced by an
            // underscore, e.g. "a/b:c?" becomes "a_b_c_"; the IndexOfAny test skips the loop when
            // none are present.
            char[] invalids = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
            if (kid.IndexOfAny(invalids) != -1)
            {
                foreach (char c in invalids)
                {
                    kid = kid.Replace(c, '_');
                }
            }
            return kid;
        }

        // 是否是本域名
        public static bool belongDomainYn(string domainURL, string testURL)
        {

            string site = domainURL.Trim().ToLower();
            if (site.Length > 4 && site.Substring(0, 4) == "www.")
                site = site.Substring(3);
            else
                site = "." + site;

            testURL = testURL.Trim().ToLower();
            if (testURL.Length > 4 && testURL.Substring(0, 4) == "www.")
                testURL = testURL.Substring(3);
            else
                testURL = "." + testURL;

            // A path or query after the host stays in testURL, and the domain may match anywhere
            // in it, not only at the host's end.
            if (testURL.Contains(site))
                return true;
            else
                return false;
        }

        #endregion
    }
}
