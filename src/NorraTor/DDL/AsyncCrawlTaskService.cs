/*
 * Converts local keyword requests into requests for the asynchronous crawl web service, submits
 * them to get result ids, then fetches results for those ids and parses each result's XML into
 * page records. The usual sequence is getNewAsynchCrawlResultIdList, then
 * getAsnychPageRecordDicByIdList with the ids it returned; that second method runs
 * parseXmlToPageRecord on each result. GetCrawlResult is a separate path for a single request that
 * returns the raw XML string, which ParseXml can turn into a ParserResult of positions. The class
 * has no fields, and each method creates its own CrawTaskService client, so calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorraTor.Common;
using NorraTor.Function;
using System.Xml;

namespace NorraTor.DDL
{
    /// <summary>
    /// 新的异步抓取数据
    /// </summary>
    public class AsyncCrawlTaskService
    {
        /// <summary>
        /// 获取抓取的ResultId
        /// </summary>
        /// <param name="keywordRequestList"></param>
        /// <param name="monitorType"></param>
        /// <returns></returns>
        public List<string> getNewAsynchCrawlResultIdList(List<GarraVia.Entity.LocalKeywordRequest> keywordRequestList, GarraVia.Entity.MonitorType monitorType)
        {
            // The pass counter starts at 2, not 1, so that the log message can number the retry.
            // With the loop bound of 5 it gives four passes (2, 3, 4, 5).
            int exceTimes = 2; //请求次数
            // Stays null if every service call returns null, so callers must handle a null list as
            // well as an empty one.
            List<string> retList = null; //返回值

            string[] resultIds = null; // 返回值
            // A new service client is built on every call, and none is reused across methods.
            AsynchCrawlTaskService.CrawTaskService crawTaskService = new AsynchCrawlTaskService.CrawTaskService(); //回话        
            // Sized to match the input list one-to-one. An empty input list gives an empty request
            // array, which is still sent to the service.
            AsynchCrawlTaskService.KeywordRequest[] serviceKeywordList = new AsynchCrawlTaskService.KeywordRequest[keywordRequestList.Count]; //转化对象

            try
            {
                //转化对象
                for (int i = 0; i < keywordRequestList.Count; i++)
                {
                    // Each item also reads the current user's settings through
                    // transToNewCrawlTaskServiceKeywordRequest, so that helper must be ready
                    // before the first request.
                    AsynchCrawlTaskService.KeywordRequest serviceKeyword = transToNewCrawlTaskServiceKeywordRequest(keywordRequestList[i], monitorType);
                    serviceKeywordList[i] = serviceKeyword;

                }

                //开始异步请求
                for (int maxRequestTimes = 5; exceTimes <= maxRequestTimes; exceTimes++)
                {
                    //请求关键词数可能返回与关键词不符的结果，容错！
                    resultIds = crawTaskService.GetCrawlResultId(serviceKeywordList, 1);

                    //当符合请求个数的时候,退出..
                    if (resultIds != null)
                        break;
                    else
                    {
                        // Only a null array counts as failure here; the returned array's length is
                        // never compared with the keyword count. Each failing pass makes two calls
                        // (this retry and the next pass's call), so if the service keeps returning
                        // null, up to eight calls are made before retList is left null.
                        CLLog.Info("请求的关键词数与返回的ID数不一致。 再发出第" + exceTimes + "次请求！");

                        //防止找出的结果关键词数不对
                        resultIds = crawTaskService.GetCrawlResultId(serviceKeywordList, 1);
                    }
                }

                //转化结果
                if (resultIds != null)
                    retList = resultIds.ToList();

            }
            catch (System.Exception ex)
            {
                // The exception is logged and then rethrown, so a conversion or service error
                // reaches the caller and no partial list is returned.
                CLLog.Error(ex.Message, ex);
                throw ex;
            }

            return retList;
        }

        /// <summary>
        /// 转化对象关键词请求对象
        /// </summary>
        /// <param name="keywordRequest"></param>
        /// <param name="monitorType"></param>
        /// <returns></returns>
        public AsynchCrawlTaskService.KeywordRequest transToNewCrawlTaskServiceKeywordRequest(GarraVia.Entity.LocalKeywordRequest keywordRequest, GarraVia.Entity.MonitorType monitorType)
        {
            // Builds the service-side request field by field; IsSaveLocal is the only field that
            // depends on more than the local request.
            AsynchCrawlTaskService.KeywordRequest webServiceKeywordRequest = new AsynchCrawlTaskService.KeywordRequest();

            // Keyword text and page number are copied unchanged.
            webServiceKeywordRequest.KwName = keywordRequest.Keyword;
            webServiceKeywordRequest.PageNo = keywordRequest.PageNo;
            // Only Baidu, Google and Sogou are mapped. Any other engine value leaves SeType as the
            // service object had it when constructed.
            if (keywordRequest.SeType == GarraVia.Entity.SearchEngine.Baidu) webServiceKeywordRequest.SeType = AsynchCrawlTaskService.SE_TYPE.BAIDU;
            else if (keywordRequest.SeType == GarraVia.Entity.SearchEngine.Google) webServiceKeywordRequest.SeType = AsynchCrawlTaskService.SE_TYPE.GOOGLE;
            else if (keywordRequest.SeType == GarraVia.Entity.SearchEngine.Sogou) webServiceKeywordRequest.SeType = AsynchCrawlTaskService.SE_TYPE.SOGOU;


            // The four known regions are mapped by name. An unmatched Agent value is left
            // unassigned, like SeType above.
            if (keywordRequest.Agent == GarraVia.Entity.Agent.BeiJing) webServiceKeywordRequest.Agent = AsynchCrawlTaskService.Agent.BEIJING;
            else if (keywordRequest.Agent == GarraVia.Entity.Agent.GuangZhou) webServiceKeywordRequest.Agent = AsynchCrawlTaskService.Agent.GUANGZHOU;
            else if (keywordRequest.Agent == GarraVia.Entity.Agent.ShangHai) webServiceKeywordRequest.Agent = AsynchCrawlTaskService.Agent.SHANGHAI;
            else if (keywordRequest.Agent == GarraVia.Entity.Agent.Other) webServiceKeywordRequest.Agent = AsynchCrawlTaskService.Agent.OTHER;

            // The Professional check is evaluated first, so the global user settings are read only
            // for other monitor types. For example, a Professional request always gets IsSaveLocal
            // = 1, and any other type gets 1 only when the user's SEM settings report
            // IsExistLocal.
            if (monitorType == GarraVia.Entity.MonitorType.Professional || UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsExistLocal)
                webServiceKeywordRequest.IsSaveLocal = 1;
            else
                webServiceKeywordRequest.IsSaveLocal = 0;

            // The returned object is new on each call and is not shared between requests.
            return webServiceKeywordRequest;

        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="idList"></param>
        public Dictionary<string, GarraVia.Entity.PageRecord> getAsnychPageRecordDicByIdList(List<string> idList)
        {
            // Keyed by result id. It is returned empty, not null, when the service gives no
            // results.
            Dictionary<string, GarraVia.Entity.PageRecord> retDic = new Dictionary<string, GarraVia.Entity.PageRecord>(); //所有仍然的结果

            // Stays null if the service returns nothing; the length check below then skips
            // parsing.
            AsynchCrawlTaskService.KeywordResult[] keywordResultArr = null;
            // A separate client from the one used for submitting ids, so the two steps can run in
            // different calls or at different times.
            AsynchCrawlTaskService.CrawTaskService crawTaskService = new AsynchCrawlTaskService.CrawTaskService();
            try
            {
                //获取异步抓取的结果
                keywordResultArr = crawTaskService.GetCrawlResultByIds(idList.ToArray());

                // Both a null array and a zero-length array lead to an empty dictionary rather
                // than an error.
                if (keywordResultArr != null && keywordResultArr.Length > 0)
                {
                    for (int i = 0; i < keywordResultArr.Length; i++)
                    {
                        AsynchCrawlTaskService.KeywordResult webServiceKeywordResult = keywordResultArr[i];

                        // The id from the service becomes the dictionary key. Results are not
                        // matched against the ids that were asked for, so an id returned that was
                        // not requested would still appear.
                        string resultId = webServiceKeywordResult.Id;
                        // Any malformed XML or missing attribute in one result throws here. The
                        // catch below then rethrows, so one bad result loses the whole batch.
                        GarraVia.Entity.PageRecord pageRecord = parseXmlToPageRecord(webServiceKeywordResult.Result);

                        // Duplicate ids keep the first parsed record, and later ones are dropped
                        // without notice.
                        if (!retDic.ContainsKey(resultId))
                            retDic.Add(resultId, pageRecord);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Logged and rethrown, as in the id request path.
                CLLog.Error(ex.Message, ex);
                throw ex;
            }

            return retDic;
        }

        /// <summary>
        /// 解析xml为页面记录
        /// </summary>
        /// <param name="xmlStr"></param>
        /// <returns></returns>
        public GarraVia.Entity.PageRecord parseXmlToPageRecord(string xmlStr)
        {
            // Fields stay at their constructor defaults for any section that is absent from the
            // XML.
            GarraVia.Entity.PageRecord pageRecord = new GarraVia.Entity.PageRecord();

            XmlDocument doc = new XmlDocument();
            // Clearing the resolver stops LoadXml from fetching external DTDs or entities that the
            // response text refers to.
            doc.XmlResolver = null;
            // Throws XmlException if the text is not well-formed XML, and the exception is not
            // caught here.
            doc.LoadXml(xmlStr);

            List<GarraVia.Entity.RecordItem> recordItems = new List<GarraVia.Entity.RecordItem>();

            string keyword; //关键词
            int seType;//搜索引擎
            int totalResults; //总共记录
            int totalPages;    //总共的页码
            // Only pageNo, seId and snapshotUrl from the RankInfoSet attributes feed the record;
            // the other parsed values are local only.
            DateTime createTime; //抓取时间
            AsynchCrawlTaskService.Agent agentType; //抓取区域
            int requestPageNo; //抓取页面
            string snapshotUrl; //快照地址

            // Expects the root element to be the document's first child. If an XML declaration or
            // a comment came first, ChildNodes[0] would have no children and the record would come
            // back empty.
            foreach (XmlNode xmlNode in doc.ChildNodes[0].ChildNodes)
            {
                keyword = string.Empty;

                //Status
                if (xmlNode.Name == "Status")
                {
                    // The status description is the text of the first child of Status; a Status
                    // element with no children throws here.
                    string description = xmlNode.ChildNodes[0].InnerText;
                    pageRecord.Description = description;
                }

                //关键词
                if (xmlNode.Name == "KeyWord")
                {
                    keyword = xmlNode.InnerText;
                    pageRecord.Keyword = keyword;
                }

                //结果
                if (xmlNode.Name == "RankInfoSet")
                {

                    // Each attribute read assumes the attribute is present: a missing one gives a
                    // null reference, and text that is not a number or date throws during parsing.
                    seType = int.Parse(xmlNode.Attributes["seId"].Value);
                    totalResults = Convert.ToInt32(xmlNode.Attributes["totalResults"].Value);
                    totalPages = Convert.ToInt32(xmlNode.Attributes["totalPages"].Value);
                    createTime = DateTime.Parse(xmlNode.Attributes["createTime"].Value);
                    // The integer agentId is cast straight to the service's Agent enum without a
                    // range check, so an unknown number still produces an enum value.
                    agentType = (AsynchCrawlTaskService.Agent)int.Parse(xmlNode.Attributes["agentId"].Value);
                    requestPageNo = int.Parse(xmlNode.Attributes["pageNo"].Value);
                    // A single snapshot URL per result set, copied onto every item parsed from it.
                    snapshotUrl = xmlNode.Attributes["snapshotUrl"].Value;
                    pageRecord.PageNo = requestPageNo;

                    //搜索引擎转化
                    if (seType == 1) pageRecord.Se = GarraVia.Entity.SearchEngine.Baidu;
                    else if (seType == 2) pageRecord.Se = GarraVia.Entity.SearchEngine.Google;
                    else if (seType == 3) pageRecord.Se = GarraVia.Entity.SearchEngine.Sogou;

                    //分解开
                    foreach (XmlNode xmlInfoNode in xmlNode.ChildNodes)
                    {
                        // Child nodes other than RankInfo are skipped, and each RankInfo becomes
                        // exactly one RecordItem.
                        if (xmlInfoNode.Name == "RankInfo")
                        {
                            GarraVia.Entity.RecordItem recordItem = new GarraVia.Entity.RecordItem();

                            //声明属性
                            string website = string.Empty;
                            // Every field starts empty, so a tag missing from a RankInfo yields an
                            // empty string rather than a value left over from the previous item.
                            string url = string.Empty;
                            string seopos = string.Empty;
                            string sempos = string.Empty;
                            string semnum = string.Empty;
                            string realpos = string.Empty;
                            string isleft = string.Empty;
                            string redwords = string.Empty;
                            string title = string.Empty;
                            string idea = string.Empty;
                            string sempd = string.Empty;
                            //根据结果赋值
                            foreach (XmlNode item in xmlInfoNode.ChildNodes)
                            {

                                // Tags are matched by exact, case-sensitive name, and unknown tags
                                // are ignored.
                                if (item.Name == "WebName")
                                    website = item.InnerText;
                                if (item.Name == "Url")
                                    url = item.InnerText;
                                if (item.Name == "SeoPos")
                                    seopos = item.InnerText;
                                if (item.Name == "SemPos")
                                    sempos = item.InnerText;
                                if (item.Name == "SemNum")
                                    semnum = item.InnerText;
                                if (item.Name == "Position")
                                    realpos = item.InnerText;
                                if (item.Name == "IsLeft")
                                    isleft = item.InnerText;
                                if (item.Name == "RedWords")
                                    redwords = item.InnerText;
                                if (item.Name == "Title")
                                    title = item.InnerText;
                                if (item.Name == "Idea")
                                    idea = item.InnerText;
                                // SemPos is read into both sempos and sempd, and SemPos on the
                                // item is taken from sempd.
                                if (item.Name == "SemPos")
                                    sempd = item.InnerText;

                                // These conversions run after every child node, not once per item,
                                // so each numeric field reflects the tags read so far. Text that
                                // does not parse leaves the item's field as it was.
                                int result = -1;
                                if (int.TryParse(seopos, out result)) recordItem.Seopos = result;

                                result = -1;
                                if (int.TryParse(sempd, out result)) recordItem.SemPos = result;

                                result = -1;
                                // IsLeft is true only for the text "1". "0", "2" or any other
                                // number gives false, and text that is not a number leaves the
                                // field untouched.
                                if (int.TryParse(isleft, out result)) recordItem.IsLeft = (result == 1) ? true : false;

                                result = -1;
                                if (int.TryParse(realpos, out result)) recordItem.Position = result;

                                result = -1;
                                if (int.TryParse(semnum, out result)) recordItem.SemNum = result;

                                recordItem.Website = website;
                                recordItem.Url = url;
                                recordItem.Title = title;
                                recordItem.Idea = idea;
                                recordItem.SnapshotUrl = snapshotUrl;
                                // The RedWords text is split on ';'. For example, "a;b;" gives
                                // ["a","b",""], and the removal below drops the trailing entry to
                                // leave ["a","b"]. A single word without ';' stays as one entry,
                                // and empty text stays as one empty entry.
                                recordItem.RedWords = redwords.Split(';').ToList();
                                if (recordItem.RedWords != null && recordItem.RedWords.Count > 1)
                                {
                                    recordItem.RedWords.RemoveAt(recordItem.RedWords.Count - 1);
                                }

                            }

                            // The item is added after all its child tags have been read. A
                            // RankInfo with no children is still added, with its string fields
                            // left at their defaults.
                            recordItems.Add(recordItem);
                        }
                    }

                }
            }

            //设置结果
            if (recordItems != null && recordItems.Count > 0)
            {
                // RecordItems is assigned only when at least one item was parsed; otherwise it
                // keeps the PageRecord default.
                pageRecord.RecordItems = recordItems.ToArray();
            }

            return pageRecord;
        }

        /// <summary>
        /// 获取异步抓取结果
        /// 扫描宝专用
        /// </summary>
        /// <param name="keywordRequest"></param>
        /// <returns></returns>
        internal string GetCrawlResult(Entity.KeywordRequest keywordRequest)
        {
            // Returned as an empty string when the request is null, so callers cannot tell that
            // case apart from an empty service reply.
            string result = string.Empty;
            AsynchCrawlTaskService.CrawTaskService server = new AsynchCrawlTaskService.CrawTaskService();
            AsynchCrawlTaskService.KeywordRequest webServiceReq = tranToCrawTaskServiceKeywordRequestV2(keywordRequest);

            if (webServiceReq != null)
            {
                // Synchronous call that returns the service's raw result text, which ParseXml can
                // then read.
                result = server.GetCrawlResult(webServiceReq, 1);
            }

            return result;
        }

        /// <summary>
        /// 转换异步抓取对象（官网版专用）
        /// </summary>
        /// <param name="keywordRequest"></param>
        /// <returns></returns>
        private AsynchCrawlTaskService.KeywordRequest tranToCrawTaskServiceKeywordRequestV2(Entity.KeywordRequest keywordRequest)
        {
            // A null input gives a null request, which GetCrawlResult uses to skip the service
            // call.
            AsynchCrawlTaskService.KeywordRequest keywordReq = null;
            if (keywordRequest != null)
            {
                keywordReq = new AsynchCrawlTaskService.KeywordRequest();
                // The fields are copied without conversion, unlike
                // transToNewCrawlTaskServiceKeywordRequest, and IsSaveLocal is never set on this
                // path.
                keywordReq.Agent = keywordRequest.Agent;
                keywordReq.KwName = keywordRequest.KwName;
                keywordReq.PageNo = keywordRequest.PageNo;
                keywordReq.SeType = keywordRequest.SeType;
            }
            return keywordReq;
        }

        /// <summary>
        /// 解析返回的xml串
        /// </summary>
        /// <param name="xmlStr"></param>
        /// <returns></returns>
        public Entity.Parser.ParserResult ParseXml(string xmlStr)
        {
            // An empty result is returned, with allPositions left at its default, when no RankInfo
            // entries are found.
            Entity.Parser.ParserResult result = new Entity.Parser.ParserResult();

            XmlDocument doc = new XmlDocument();
            // As in parseXmlToPageRecord, clearing the resolver stops external DTDs and entities
            // from being fetched while loading.
            doc.XmlResolver = null;
            doc.LoadXml(xmlStr);

            List<Entity.Parser.SEPosition> items = new List<Entity.Parser.SEPosition>();

            // Relies on the same layout as parseXmlToPageRecord: the root element must be the
            // first document child.
            foreach (XmlNode xmlNode in doc.ChildNodes[0].ChildNodes)
            {
                if (xmlNode.Name == "Status")
                {
                    string description = xmlNode.ChildNodes[0].InnerText;
                    result.Description = description;
                }

                if (xmlNode.Name == "RankInfoSet")
                {
                    // These attribute values are parsed and checked for format, so a missing or
                    // non-numeric attribute throws, but none of them is stored in the result.
                    int seType = Convert.ToInt32(xmlNode.Attributes["seId"].Value);
                    int totalResults = Convert.ToInt32(xmlNode.Attributes["totalResults"].Value);
                    int totalPages = Convert.ToInt32(xmlNode.Attributes["totalPages"].Value);
                    DateTime createTime = DateTime.Parse(xmlNode.Attributes["createTime"].Value);
                    int agentId = Convert.ToInt32(xmlNode.Attributes["agentId"].Value);
                    int pageNo = Convert.ToInt32(xmlNode.Attributes["pageNo"].Value);


                    foreach (XmlNode itemNode in xmlNode.ChildNodes)
                    {
                        // A new position object is made for every child node, but only those
                        // created for RankInfo nodes are added to the list.
                        Entity.Parser.SEPosition seParam = new Entity.Parser.SEPosition();

                        if (itemNode.Name == "RankInfo")
                        {
                            string website = string.Empty;
                            string url = string.Empty;
                            string seopos = string.Empty;
                            string sempos = string.Empty;
                            string semnum = string.Empty;
                            string realpos = string.Empty;
                            string isleft = string.Empty;
                            string redwords = string.Empty;
                            string title = string.Empty;
                            string idea = string.Empty;
                            string sempd = string.Empty;
                            foreach (XmlNode item in itemNode.ChildNodes)
                            {

                                if (item.Name == "WebName")
                                    website = item.InnerText;
                                if (item.Name == "Url")
                                    url = item.InnerText;
                                if (item.Name == "SeoPos")
                                    seopos = item.InnerText;
                                if (item.Name == "SemPos")
                                    sempos = item.InnerText;
                                if (item.Name == "SemNum")
                                    semnum = item.InnerText;
                                if (item.Name == "Position")
                                    realpos = item.InnerText;
                                if (item.Name == "IsLeft")
                                    isleft = item.InnerText;
                                if (item.Name == "RedWords")
                                    redwords = item.InnerText;
                                if (item.Name == "Title")
                                    title = item.InnerText;
                                if (item.Name == "Idea")
                                    idea = item.InnerText;
                                if (item.Name == "SemPos")
                                    sempd = item.InnerText;

                                // As in the page record parser, these conversions repeat after
                                // each child tag. A value that fails to parse leaves its field at
                                // the default.
                                int oResult = -1;
                                if (int.TryParse(seopos, out oResult)) seParam.seopos = oResult;

                                oResult = -1;
                                if (int.TryParse(sempd, out oResult)) seParam.semPos = oResult;

                                oResult = -1;
                                // Only the number 1 makes isLeft true.
                                if (int.TryParse(isleft, out oResult)) seParam.isLeft = (oResult == 1) ? true : false;

                                oResult = -1;
                                if (int.TryParse(realpos, out oResult)) seParam.position = oResult;

                                oResult = -1;
                                if (int.TryParse(semnum, out oResult)) seParam.semNum = oResult;

                            }

                            // Unlike the page record parser, the string fields are set once, after
                            // all child tags are read. RedWords and the snapshot URL are not
                            // carried into SEPosition.
                            seParam.website = website;
                            seParam.url = url;
                            seParam.title = title;
                            seParam.idea = idea;

                            //添加入队列
                            items.Add(seParam);
                        }
                    }
                }
            }
            // allPositions is set only when there is at least one position, so callers should
            // expect it may be at its default.
            if (items != null && items.Count > 0)
            {
                result.allPositions = items.ToArray();
            }

            return result;
        }

    }

}
