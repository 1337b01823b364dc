/*
 * Wraps the CrawTaskService client that turns local keyword requests into remote crawl tasks and
 * reads their results back. Callers first convert requests and submit them through
 * GetCrawlResultId, which returns result ids. They then poll GetCrawlResultByIds with those ids
 * until results appear. Each result's XML is parsed into a PageRecord that holds page metadata and
 * one RecordItem per RankInfo element. GetAsnychPageRecord runs the submit-and-poll cycle for a
 * single page, using RemoteSleepTime and MaxTryCnt to pace and bound the polling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web.Services.Protocols;

using System.Xml;

using GarraVia.Entity;
using NorraTor.Function;
using GarraVia.RemoteCrawlTaskService;

namespace GarraVia
{
    /// <summary>
    /// Holds only the two polling settings. Each call creates its own CrawTaskService instance.
    /// </summary>
    public class RemoteCrawlService
    {
        /// <summary>
        /// 远程服务器两次相关请求之间的时间间隔
        /// </summary>
        public int RemoteSleepTime
        {
            get { return sleepTime; }
            set { sleepTime = value; }
        }

        /// <summary>
        /// 最大重试次数
        /// </summary>
        public int MaxTryCnt
        {
            get { return maxTryCnt; }
            set { maxTryCnt = value; }
        }



        #region private context

        /// <summary>
        /// Milliseconds GetAsnychPageRecord sleeps between polls. Callers can change it through
        /// RemoteSleepTime.
        /// </summary>
        private int sleepTime = 10000;   //远程采集两次请求之间的间隔默认等待10秒
        /// <summary>
        /// Upper bound on extra polls in GetAsnychPageRecord. With the defaults, a single page can
        /// wait up to 30 × 10 s = 300 s before giving up.
        /// </summary>
        private int maxTryCnt = 30;      //最大重试次数为30

        #endregion


        /// <summary>
        /// Copies keyword, page, engine and agent onto the remote request type.
        /// </summary>
        internal GarraVia.RemoteCrawlTaskService.KeywordRequest TransToNewCrawlTaskServiceKeywordRequest(LocalKeywordRequest localKeywordRequest, MonitorType monitorType)
        {
            GarraVia.RemoteCrawlTaskService.KeywordRequest request = new GarraVia.RemoteCrawlTaskService.KeywordRequest();
            request.KwName = localKeywordRequest.Keyword;
            request.PageNo = localKeywordRequest.PageNo;
            request.SeType = GetRemoteSearchEngineByLocal(localKeywordRequest.SeType);
            request.Agent = GetRemoteAgentByLocal(localKeywordRequest.Agent);
            
            // Forces local saving for brand-steal monitoring, whatever the request's own
            // SaveLocalYn flag says.
            if (monitorType == MonitorType.BrandStealMonitor || localKeywordRequest.SaveLocalYn)
                request.IsSaveLocal = 1;
            else
                request.IsSaveLocal = 0;

            return request;
        }


        /// <summary>
        /// 将本系统的关键词请求转换为远程服务器请求对象
        /// </summary>
        /// <param name="keywordReocrd"></param>
        /// <param name="pageNo"></param>
        /// <param name="monitorType"></param>
        /// <returns></returns>
        internal GarraVia.RemoteCrawlTaskService.KeywordRequest ConvertToAsyncKeywordRequest(KeywordRecord keywordReocrd, int pageNo, MonitorType monitorType)
        {
            // Single-page counterpart used by GetRemoteCrawlResultId. Unlike
            // TransToNewCrawlTaskServiceKeywordRequest, it ignores monitorType.
            GarraVia.RemoteCrawlTaskService.KeywordRequest request = new GarraVia.RemoteCrawlTaskService.KeywordRequest();

            request.KwName = keywordReocrd.Keyword;
            request.PageNo = pageNo;
            request.SeType = GetRemoteSearchEngineByLocal(keywordReocrd.Se);
            request.Agent = GetRemoteAgentByLocal(keywordReocrd.Agent);
            // The comment says local saving is always done. The flag is set to 1 here whatever the
            // input.
            request.IsSaveLocal = 1;//始终进行本地化保存
            return request;
        }

        internal GarraVia.RemoteCrawlTaskService.SE_TYPE GetRemoteSearchEngineByLocal(SearchEngine se)
        {
            // Any engine value not listed in the switch falls back to BAIDU.
            SE_TYPE seType = SE_TYPE.BAIDU;
            switch (se)
            {
                case SearchEngine.BAIDU:
                    seType = SE_TYPE.BAIDU;
                    break;
                case SearchEngine.GOOGLE:
                    seType = SE_TYPE.GOOGLE;
                    break;
                case SearchEngine.SOGOU:
                    seType = SE_TYPE.SOGOU;
                    break;
            }
            return seType;
        }

        internal GarraVia.RemoteCrawlTaskService.Agent GetRemoteAgentByLocal(GarraVia.Entity.Agent localAgent)
        {
            // Any agent value not listed in the switch falls back to BEIJING.
            GarraVia.RemoteCrawlTaskService.Agent remoteAgent = GarraVia.RemoteCrawlTaskService.Agent.BEIJING;
            switch (localAgent)
            {
                case Entity.Agent.BEIJING:
                    remoteAgent = GarraVia.RemoteCrawlTaskService.Agent.BEIJING;
                    break;
                case Entity.Agent.SHANGHAI:
                    remoteAgent = GarraVia.RemoteCrawlTaskService.Agent.SHANGHAI;
                    break;
                case Entity.Agent.GUANGZHOU:
                    remoteAgent = GarraVia.RemoteCrawlTaskService.Agent.GUANGZHOU;
                    break;
                case Entity.Agent.OTHER:
                    remoteAgent = GarraVia.RemoteCrawlTaskService.Agent.OTHER;
                    break;
            }
            return remoteAgent;
        }

        /// <summary>
        /// 通过异步服务获取结果凭据标志
        /// </summary>
        /// <param name="keywordReocrd"></param>
        /// <param name="pageNo"></param>
        /// <param name="monitorType"></param>
        /// <returns></returns>
        internal string GetRemoteCrawlResultId(KeywordRecord keywordReocrd, int pageNo, MonitorType monitorType)
        {
            // Returns the id only when the service hands back exactly one. A null reply or any
            // other count leaves it null, while a service exception is logged and rethrown.
            string idStr = null;
            string[] resultIds = null;
            CrawTaskService service = new CrawTaskService();
            GarraVia.RemoteCrawlTaskService.KeywordRequest[] requests = new GarraVia.RemoteCrawlTaskService.KeywordRequest[1];

            try
            {
                GarraVia.RemoteCrawlTaskService.KeywordRequest remoteKeywordRequest = ConvertToAsyncKeywordRequest(keywordReocrd, pageNo, monitorType);
                requests[0] = remoteKeywordRequest;

                // The 1 is the priority argument. The source comment marks 1 as the highest
                // priority.
                resultIds = service.GetCrawlResultId(requests, 1); //1优先级最高

                if (resultIds != null && resultIds.Length == 1)
                {
                    idStr = resultIds[0];
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                throw ex;
            }
            return idStr;
        }

        /// <summary>
        /// 通过异步服务获取关键词排名数据
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="pageNo"></param>
        /// <param name="monitorType"></param>
        /// <returns></returns>
        internal PageRecord GetAsnychPageRecord(KeywordRecord keywordRecord, int pageNo, MonitorType monitorType)
        {
            // Returns null when no id was obtained. Returns a placeholder with NoRemoteResultErr
            // when polling found nothing, and a record carrying the exception message when
            // anything threw. This method never rethrows.
            PageRecord pageRecord = null;
            Dictionary<string, PageRecord> pageRecordDic = null;//为空则表示没有请求到合适的结果
            try
            {
                string id = GetRemoteCrawlResultId(keywordRecord, pageNo, monitorType);

                List<string> idList = new List<string>();
                if (!string.IsNullOrEmpty(id))
                {
                    idList.Add(id);
                    pageRecordDic = GetAsnychPageRecordDicByIdList(idList);

                    int retryCnt = 0;
                    // Polls again only while the result dictionary is empty. After maxTryCnt extra
                    // tries, sleeping sleepTime before each, it stops with whatever it has.
                    while (pageRecordDic.Keys.Count == 0 && retryCnt < maxTryCnt)
                    {
                        retryCnt++;
                        Thread.Sleep(sleepTime);
                        pageRecordDic = GetAsnychPageRecordDicByIdList(idList);
                    }

                    // Exactly one result for the single id is taken as success.
                    if (pageRecordDic.Keys.Count == 1)
                        pageRecord = pageRecordDic[id];
                    else
                    {
                        // Keeps keyword, page and engine on the placeholder so the caller can
                        // still tell which page failed.
                        pageRecord = new PageRecord();
                        pageRecord.PageNo = pageNo;
                        pageRecord.Se = keywordRecord.Se;
                        pageRecord.Keyword = keywordRecord.Keyword;
                        pageRecord.Description = PageRecord.NoRemoteResultErr; //表示获取了相应的任务，但却没有获取相应的结果集
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                // An exception can happen before pageRecord is set, so a new one is made to carry
                // the page number and error message.
                if (pageRecord == null) pageRecord = new PageRecord();
                pageRecord.PageNo = pageNo;
                pageRecord.Description = ex.Message;
            }
            return pageRecord;
        }


        //通过异步服务尝试获取请求关键词的结果id集合
        internal List<string> GetRemoteCrawlResultIdList(List<LocalKeywordRequest> keywordRequestList, MonitorType monitorType)
        {
            List<string> idList = null;
            string[] resultIds = null;
            CrawTaskService service = new CrawTaskService();
            // Builds one remote request per local request, in the same order, and submits them all
            // in one call.
            GarraVia.RemoteCrawlTaskService.KeywordRequest[] requests = new GarraVia.RemoteCrawlTaskService.KeywordRequest[keywordRequestList.Count];

            try
            {
                //批量向采集服务器发送合并采集请求
                for (int i = 0; i < keywordRequestList.Count; i++)
                {
                    GarraVia.RemoteCrawlTaskService.KeywordRequest request = TransToNewCrawlTaskServiceKeywordRequest(keywordRequestList[i], monitorType);
                    requests[i] = request;
                }

                resultIds = service.GetCrawlResultId(requests, 1); //1优先级最高

                // A null reply from the service gives a null list, not an empty one.
                if (resultIds != null) idList = resultIds.ToList();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                throw ex;
            }

            return idList;
        }

        //通过返回的idlist获取相应的PageRecord，PageRecord中的PageNo属性表示是当前数据属于哪个页码
        internal Dictionary<string, PageRecord> GetAsnychPageRecordDicByIdList(List<string> idList)
        {
            // Returns an empty dictionary when the service returns null or no results. If an id
            // repeats, the first parsed result is kept. A parse or service exception is logged and
            // rethrown.
            Dictionary<string, PageRecord> pageRecordDic = new Dictionary<string, PageRecord>();
            KeywordResult[] results = null;
            CrawTaskService service = new CrawTaskService();

            try
            {
                results = service.GetCrawlResultByIds(idList.ToArray());
                if (results != null && results.Length > 0)
                {
                    for (int i = 0; i < results.Length; i++)
                    {
                        KeywordResult result = results[i];
                        string id = result.Id;
                        PageRecord pageRecord = ParseXmlToPageRecord(result.Result);
                        // Each result is parsed before this duplicate check, so a repeated id with
                        // malformed XML still throws.
                        if (!pageRecordDic.ContainsKey(id))
                            pageRecordDic.Add(id, pageRecord);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                throw ex;
            }

            return pageRecordDic;
        }


        /// <summary>
        /// Reads the root element's children. Status's first child text becomes Description,
        /// KeyWord sets Keyword, and each RankInfoSet sets page number, engine and ranking items.
        /// Missing required attributes or unparsable numbers and dates throw, and the exception is
        /// logged and rethrown.
        /// </summary>
        internal PageRecord ParseXmlToPageRecord(string xmlStr)
        {
            PageRecord pageRecord = new PageRecord();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Without a resolver, XmlDocument does not fetch external resources such as DTDs
                // referenced by the returned XML.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlStr);
                // Collects items from every RankInfoSet in the document into one array.
                List<RecordItem> recordItemList = new List<RecordItem>();

                //遍历所有元素
                foreach (XmlNode node in xmlDoc.ChildNodes[0].ChildNodes)
                {
                    string keyword = string.Empty;
                    if (node.Name == "Status")
                    {
                        string status = node.ChildNodes[0].InnerText;
                        pageRecord.Description = status;
                    }

                    if (node.Name == "KeyWord")
                    {
                        keyword = node.InnerText;
                        pageRecord.Keyword = keyword;
                    }

                    if (node.Name == "RankInfoSet")
                    {
                        // These attributes are required. A missing one makes Attributes[...] null,
                        // and .Value throws.
                        int seId = int.Parse(node.Attributes["seId"].Value);
                        int totalResults = int.Parse(node.Attributes["totalResults"].Value);
                        int totalPages = int.Parse(node.Attributes["totalPages"].Value);
                        DateTime createTime = DateTime.Parse(node.Attributes["createTime"].Value);
                        int agentId = int.Parse(node.Attributes["agentId"].Value);
                        int pageNo = int.Parse(node.Attributes["pageNo"].Value);
                        // snapshotUrl is optional and defaults to empty. The same value is copied
                        // onto every item in this set.
                        string ssUrl = node.Attributes["snapshotUrl"] != null ? node.Attributes["snapshotUrl"].Value : string.Empty;

                        pageRecord.PageNo = pageNo;

                        // Maps seId 1, 2 and 3 to BAIDU, GOOGLE and SOGOU. Any other id leaves Se
                        // unchanged.
                        if (seId == 1) pageRecord.Se = SearchEngine.BAIDU;
                        else if (seId == 2) pageRecord.Se = SearchEngine.GOOGLE;
                        else if (seId == 3) pageRecord.Se = SearchEngine.SOGOU;

                        foreach (XmlNode child in node.ChildNodes)
                        {
                            if (child.Name == "RankInfo")
                            {
                                // One RecordItem per RankInfo child. Fields whose elements are
                                // absent stay at their empty-string or unparsed defaults.
                                RecordItem item = new RecordItem();

                                string webSite = string.Empty;
                                string url = string.Empty;
                                string seoPos = string.Empty;
                                string semPos = string.Empty;
                                string sePos = string.Empty;
                                string semNum = string.Empty;
                                string position = string.Empty;
                                string isLeft = string.Empty;
                                string redWords = string.Empty;
                                string title = string.Empty;
                                string idea = string.Empty;

                                foreach (XmlNode rankChild in child.ChildNodes)
                                {
                                    if (rankChild.Name == "WebName")
                                        webSite = rankChild.InnerText;

                                    if (rankChild.Name == "Url")
                                        url = rankChild.InnerText;

                                    if (rankChild.Name == "SeoPos")
                                        seoPos = rankChild.InnerText;

                                    if (rankChild.Name == "SemPos")
                                        semPos = rankChild.InnerText;

                                    if (rankChild.Name == "SemNum")
                                        semNum = rankChild.InnerText;

                                    if (rankChild.Name == "Position")
                                        position = rankChild.InnerText;

                                    if (rankChild.Name == "IsLeft")
                                        isLeft = rankChild.InnerText;

                                    if (rankChild.Name == "RedWords")
                                        redWords = rankChild.InnerText;

                                    if (rankChild.Name == "Title")
                                        title = rankChild.InnerText;

                                    if (rankChild.Name == "Idea")
                                        idea = rankChild.InnerText;

                                    // sePos is taken from the SemPos element, and this value is
                                    // what feeds item.SemPos below.
                                    if (rankChild.Name == "SemPos")
                                        sePos = rankChild.InnerText;

                                    // The number parsing and field copying below run after every
                                    // child element, so the item ends up reflecting all children
                                    // read so far. Values that are not integers leave the item
                                    // field unchanged.
                                    int parseValue = -1;

                                    if (int.TryParse(seoPos, out parseValue))
                                        item.Seopos = parseValue;

                                    parseValue = -1;
                                    if (int.TryParse(sePos, out parseValue))
                                        item.SemPos = parseValue;

                                    parseValue = -1;
                                    // IsLeft is true only for the value 1. Any other integer sets
                                    // it false.
                                    if (int.TryParse(isLeft, out parseValue))
                                        item.IsLeft = parseValue == 1;

                                    parseValue = -1;
                                    if (int.TryParse(position, out parseValue))
                                        item.Position = parseValue;

                                    parseValue = -1;
                                    if (int.TryParse(semNum, out parseValue))
                                        item.SemNum = parseValue;

                                    item.Website = webSite;
                                    item.Url = url;
                                    item.Title = title;
                                    item.Idea = idea;
                                    item.SnapshotUrl = ssUrl;

                                    // RedWords is ';'-separated, and the string is re-split on
                                    // each pass, giving a fresh list.
                                    if (!string.IsNullOrEmpty(redWords))
                                        item.RedWords = redWords.Split(';').ToList();

                                    // Drops the last element when there is more than one. For
                                    // example, "a;b;" splits into a, b and an empty string, and
                                    // ends as a and b. A single "a" stays as it is.
                                    if (item.RedWords != null && item.RedWords.Count > 1)
                                    {
                                        item.RedWords.RemoveAt(item.RedWords.Count - 1);
                                    }

                                    // The page's SnapshotUrl comes from the first RankInfo child
                                    // processed. A set without RankInfo children does not set it.
                                    if (string.IsNullOrEmpty(pageRecord.SnapshotUrl))
                                        pageRecord.SnapshotUrl = ssUrl;
                                }

                                recordItemList.Add(item);
                            }
                        }
                    }
                }

                // RecordItems is only assigned when at least one RankInfo was parsed.
                // RemoteRankExecuteV2 treats a page with null RecordItems as failed.
                if (recordItemList != null && recordItemList.Count > 0)
                {
                    pageRecord.RecordItems = recordItemList.ToArray();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                throw ex;
            }
            return pageRecord;
        }

        /// <summary>
        /// Same fetch-and-parse logic as GetAsnychPageRecordDicByIdList, but public and logging
        /// through CLLog. RemoteRankExecuteV2's polling uses a method of this name.
        /// </summary>
        public Dictionary<string, PageRecord> getAsnychPageRecordDicByIdList(List<string> idList)
        {
            Dictionary<string, PageRecord> pageRecordDic = new Dictionary<string, PageRecord>();
            KeywordResult[] results = null;
            CrawTaskService service = new CrawTaskService();

            try
            {
                results = service.GetCrawlResultByIds(idList.ToArray());
                if (results != null && results.Length > 0)
                {
                    for (int i = 0; i < results.Length; i++)
                    {
                        KeywordResult result = results[i];
                        string id = result.Id;
                        PageRecord pageRecord = ParseXmlToPageRecord(result.Result);
                        if (!pageRecordDic.ContainsKey(id))
                            pageRecordDic.Add(id, pageRecord);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                throw ex;
            }

            return pageRecordDic;
        }
    }
}
