/*
 * Talks to the remote crawl task service to request search-result pages and turn its XML answers
 * into PageRecord objects. Local keyword data is converted to the service's KeywordRequest and
 * submitted, and the service hands back a result id for each request. Results are later fetched by
 * id and parsed by ParseXmlToPageRecord. GetAsnychPageRecord chains these steps for one page,
 * polling until a result arrives or the retry budget from MaxTryCnt and RemoteSleepTime runs out;
 * both settings are shared by every call on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraVia.Entity;
using GarraVia.Common;
using System.Xml;
using GarraVia.RemoteCrawlTaskServiceV2;
using NorraTor.Function;
using GarraVia;
namespace GarraVia
{
    /// <summary>
    /// 抓取服务2
    /// </summary>
    class RemoteCrawlServiceV2
    {
        /// <summary>
        /// Pause between polls in GetAsnychPageRecord; with the defaults of 30 tries and 10000 ms,
        /// the loop can sleep up to 30 × 10 s = 300 s before giving up, not counting the service
        /// calls themselves.
        /// </summary>
        private int sleepTime = 10000;//当前执行多长时间睡眠，毫秒，默认10秒
        public int RemoteSleepTime
        {
            get { return sleepTime; }
            set { sleepTime = value; }
        }

        /// <summary>
        /// Number of extra polls after the first fetch, so a page gets at most MaxTryCnt + 1
        /// fetches; 0 means a single fetch with no sleeping.
        /// </summary>
        private int maxTryCnt = 30;//抓取次数，默认30次
        public int MaxTryCnt
        {
            get { return maxTryCnt; }
            set { maxTryCnt = value; }
        }
        /// <summary>
        /// Returns null when the service call throws, because the exception is only logged here, so
        /// callers must handle a null array.
        /// </summary>
        internal Region[] GetAllRegionInfo()
        {
            Region[] result = null;
            try
            {
                CrawTaskService bs = new CrawTaskService();
                result = bs.GetAllRegionInfo();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
            return result;
        }
        /// <summary>
        /// Fetches finished results for the given ids in one call and parses each XML body into a
        /// PageRecord keyed by its id. An id that has no result yet simply has no entry, and the
        /// poll loop in GetAsnychPageRecord treats an empty dictionary as not ready yet. Errors are
        /// logged and rethrown.
        /// </summary>
        internal Dictionary<string, PageRecord> getAsnychPageRecordDicByIdList(List<string> idList)
        {
            Dictionary<string, PageRecord> recordItemsDic = new Dictionary<string, PageRecord>();
            KeywordResult[] result = null;
            CrawTaskService bs = new CrawTaskService();
            try
            {
                result = bs.GetCrawlResultByIds(idList.ToArray());
                if (result != null && result.Length > 0)
                {
                    for (int i = 0; i < result.Length; i++)
                    {
                        KeywordResult krs = result[i];
                        string id = krs.Id;
                        PageRecord pr = ParseXmlToPageRecord(krs.Result);
                        // If the service returns the same id twice, the first parsed record is
                        // kept and later ones are skipped, so Add never throws on a duplicate key.
                        if (!recordItemsDic.ContainsKey(id))
                            recordItemsDic.Add(id, pr);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                throw ex;
            }
            return recordItemsDic;
        }
        /// <summary>
        /// 解析为记录
        /// </summary>
        /// <returns></returns>
        internal PageRecord ParseXmlToPageRecord(string xmlStr)
        {
            PageRecord pageRecord = new PageRecord();
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver set, external resources such as DTDs or entities referenced by
                // the XML are not fetched while loading.
                doc.XmlResolver = null;
                doc.LoadXml(xmlStr);
                List<RecordItem> recordItemList = new List<RecordItem>();
                foreach (XmlNode xmlWenTopics in doc.ChildNodes[0].ChildNodes)
                {
                    string keyword = string.Empty;
                    if (xmlWenTopics.Name == "Status")
                    {
                        // Only the text of Status's first child is taken; a Status element with no
                        // children throws here.
                        string statusText = string.Format("{0}", xmlWenTopics.ChildNodes[0].InnerText);
                        pageRecord.Description = statusText;
                    }
                    if (xmlWenTopics.Name == "KeyWord")
                    {
                        keyword = xmlWenTopics.InnerText;
                        pageRecord.Keyword = keyword;
                    }
                    if (xmlWenTopics.Name == "RankInfoSet")
                    {
                        // seId, totalResults, totalPages, createTime, agentId and pageNo must all
                        // be present and parseable. If one is missing, Attributes returns null,
                        // the access throws, and the whole parse is aborted.
                        int seId = int.Parse(xmlWenTopics.Attributes["seId"].Value);
                        int totalResults = int.Parse(xmlWenTopics.Attributes["totalResults"].Value);
                        int totalPages = int.Parse(xmlWenTopics.Attributes["totalPages"].Value);
                        DateTime createTime = DateTime.Parse(xmlWenTopics.Attributes["createTime"].Value);
                        int agentId = int.Parse(xmlWenTopics.Attributes["agentId"].Value);
                        int pageNo = int.Parse(xmlWenTopics.Attributes["pageNo"].Value);
                        string snapshotUrl = string.Empty;
                        if (xmlWenTopics.Attributes["snapshotUrl"] != null && xmlWenTopics.Attributes["snapshotUrl"].Value != null)
                            snapshotUrl = xmlWenTopics.Attributes["snapshotUrl"].Value;
                        pageRecord.PageNo = pageNo;
                        // Ids 1 to 3 map to the three known engines; any other id leaves Se as it
                        // was on the new record.
                        if (seId == 1)//1：百度
                        {
                            pageRecord.Se = SearchEngine.BAIDU;
                        }
                        else if (seId == 2)//2：谷歌
                        {
                            pageRecord.Se = SearchEngine.GOOGLE;
                        }
                        else if (seId == 3)//3：搜狗
                        {
                            pageRecord.Se = SearchEngine.SOGOU;
                        }
                        foreach (XmlNode rankInfoNode in xmlWenTopics.ChildNodes)
                        {
                            if (rankInfoNode.Name == "RankInfo")
                            {
                                RecordItem item = new RecordItem();
                                string webName = string.Empty;//网站名称
                                string urlStr = string.Empty;//Url地址
                                string seoPos = string.Empty;//SEO位置
                                string semPos = string.Empty;//SEM位置
                                string semNum = string.Empty;//Sem数量
                                string position = string.Empty;//排名位置
                                string isLeft = string.Empty;//是否左侧竞价
                                string redWords = string.Empty;//关键字
                                string title = string.Empty;//标题
                                string idea = string.Empty;//创意

                                // The conversion block below runs after every child node rather
                                // than once after the loop. Each pass writes the values gathered
                                // so far, and the last pass leaves the final ones; if a field name
                                // repeats, its last occurrence wins.
                                foreach (XmlNode fieldNode in rankInfoNode.ChildNodes)
                                {
                                    if (fieldNode.Name == "WebName") webName = fieldNode.InnerText;
                                    if (fieldNode.Name == "Url") urlStr = fieldNode.InnerText;
                                    if (fieldNode.Name == "SeoPos") seoPos = fieldNode.InnerText;
                                    if (fieldNode.Name == "SemPos") semPos = fieldNode.InnerText;
                                    if (fieldNode.Name == "SemNum") semNum = fieldNode.InnerText;
                                    if (fieldNode.Name == "Position") position = fieldNode.InnerText;
                                    if (fieldNode.Name == "IsLeft") isLeft = fieldNode.InnerText;
                                    if (fieldNode.Name == "RedWords") redWords = fieldNode.InnerText;
                                    if (fieldNode.Name == "Title") title = fieldNode.InnerText;
                                    if (fieldNode.Name == "Idea") idea = fieldNode.InnerText;
                                    int temp = -1;
                                    // A field that is missing or not an integer keeps the
                                    // constructor default; for example, an empty SeoPos fails
                                    // TryParse and Seopos stays -1.
                                    if (int.TryParse(seoPos, out temp)) item.Seopos = temp;
                                    temp = -1;
                                    if (int.TryParse(semPos, out temp)) item.SemPos = temp;
                                    temp = -1;
                                    if (int.TryParse(isLeft, out temp)) item.IsLeft = temp == 1 ? true : false;
                                    temp = -1;
                                    if (int.TryParse(position, out temp)) item.Position = temp;
                                    temp = -1;
                                    if (int.TryParse(semNum, out temp)) item.SemNum = temp;
                                    item.Website = webName;
                                    item.Url = urlStr;
                                    item.Title = title;
                                    item.Idea = idea;
                                    item.SnapshotUrl = snapshotUrl;
                                    // Words are separated by ';' and the last piece is dropped
                                    // when there are two or more. For example, "a;b;" splits into
                                    // a, b and an empty string and ends as a and b, while a single
                                    // word with no separator is kept.
                                    if (!string.IsNullOrEmpty(redWords))
                                        item.RedWords = redWords.Split(';').ToList();
                                    if (item.RedWords != null && item.RedWords.Count > 1)
                                    {
                                        item.RedWords.RemoveAt(item.RedWords.Count - 1);
                                    }
                                    // The page-level link comes from the first RankInfoSet with a
                                    // non-empty snapshotUrl that has a RankInfo with at least one
                                    // child; later values do not overwrite it.
                                    if (string.IsNullOrEmpty(pageRecord.SnapshotUrl))
                                        pageRecord.SnapshotUrl = snapshotUrl;
                                }
                                // A RankInfo with no child elements is still added, carrying only
                                // the constructor defaults.
                                recordItemList.Add(item);
                            }
                        }
                    }
                }
                // recordItemList is never null here, so the check only avoids assigning an empty
                // array, which leaves RecordItems null.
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
        /// Converts every local request, sends them all in one call with the configured
        /// AsynchTimeout, and returns the service's ids as a list, or null when the service returns
        /// null. Any failure is logged and rethrown.
        /// </summary>
        internal List<string> GetRemoteCrawlResultIdList(List<LocalKeywordRequest> keywordRequestList, MonitorType monitorType)
        {
            List<string> result = null;
            string[] subResult = null;
            CrawTaskService bs = new CrawTaskService();
            KeywordRequest[] ars = new KeywordRequest[keywordRequestList.Count];
            try
            {
                for (int j = 0; j < keywordRequestList.Count; j++)
                {
                    KeywordRequest ks = TransToServiceKeywordRequest(keywordRequestList[j], monitorType);
                    ars[j] = ks;
                }
                subResult = bs.GetCrawlResultId(ars, Settings.GetInstance().AsynchTimeout);
                if (subResult != null)
                    result = subResult.ToList();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// Results are flagged to be saved locally whenever the monitor type is BrandStealMonitor,
        /// whatever SaveLocalYn says; for any other type, only when SaveLocalYn is set.
        /// </summary>
        internal KeywordRequest TransToServiceKeywordRequest(LocalKeywordRequest localKeywordRequest, MonitorType monitorType)
        {
            KeywordRequest result = new KeywordRequest();
            result.KwName = localKeywordRequest.Keyword;
            result.PageNo = localKeywordRequest.PageNo;
            result.SeType = GetRemoteSearchEngineByLocal(localKeywordRequest.SeType);
            result.Agent = localKeywordRequest.Region.RegionId;
            if (monitorType == MonitorType.BrandStealMonitor || localKeywordRequest.SaveLocalYn)
                result.IsSaveLocal = 1;
            else
                result.IsSaveLocal = 0;
            return result;
        }
        internal SE_TYPE GetRemoteSearchEngineByLocal(SearchEngine se)
        {
            SE_TYPE result = SE_TYPE.BAIDU;
            switch (se)
            {
                case SearchEngine.BAIDU://"1：百度"
                    result = SE_TYPE.BAIDU;
                    break;
                case SearchEngine.GOOGLE://"2：谷歌"
                    result = SE_TYPE.GOOGLE;
                    break;
                case SearchEngine.SOGOU://"3：搜狗"
                    result = SE_TYPE.SOGOU;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Submits a single request and returns its result id, or null when the service returns
        /// anything other than exactly one id.
        /// </summary>
        internal string GetRemoteCrawlResultId(KeywordRecord keywordReocrd, int pageNo, MonitorType monitorType)
        {
            string result = null;
            string[] subResult = null;
            CrawTaskService bs = new CrawTaskService();
            KeywordRequest[] ars = new KeywordRequest[1];
            try
            {
                KeywordRequest ks = ConvertToAsyncKeywordRequest(keywordReocrd, pageNo, monitorType);
                ars[0] = ks;
                subResult = bs.GetCrawlResultId(ars, 1);
                if (subResult != null && subResult.Length == 1)
                {
                    result = subResult[0];
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// Unlike TransToServiceKeywordRequest, this always sets IsSaveLocal to 1 and takes the
        /// page number from the argument rather than from the record.
        /// </summary>
        private KeywordRequest ConvertToAsyncKeywordRequest(KeywordRecord keywordReocrd, int pageNo, MonitorType monitorType)
        {
            KeywordRequest result = new KeywordRequest();
            result.KwName = keywordReocrd.Keyword;
            result.PageNo = pageNo;
            result.SeType = GetRemoteSearchEngineByLocal(keywordReocrd.Se);
            result.Agent = keywordReocrd.Region.RegionId;
            result.IsSaveLocal = 1;
            return result;
        }
        /// <summary>
        /// Submits one page request, then polls for it: one immediate fetch, followed by up to
        /// maxTryCnt more, each after sleeping sleepTime ms. Returns null when no id was issued,
        /// the parsed record when exactly one result came back, and otherwise a new record carrying
        /// NoRemoteResultErr.
        /// </summary>
        internal PageRecord GetAsnychPageRecord(KeywordRecord keywordRecord, int pageNo, MonitorType monitorType)
        {
            PageRecord result = null;
            Dictionary<string, PageRecord> pageRecordDic = null;
            try
            {
                //第一步，先获取Id
                string id = GetRemoteCrawlResultId(keywordRecord, pageNo, monitorType);
                List<string> idList = new List<string>();
                if (!string.IsNullOrEmpty(id))
                {
                    idList.Add(id);
                    pageRecordDic = getAsnychPageRecordDicByIdList(idList);
                    //最多重复尝试maxTryCnt次，暂定为30次，每次暂停sleepTime毫秒，默认10000毫秒，即10秒
                    int tempCnt = 0;
                    // Repeats only while nothing has come back. For example, with a result ready
                    // after 25 s, fetches at 0, 10 and 20 s find nothing, and the fetch after the
                    // third sleep, at 30 s, returns one entry and ends the loop.
                    while (pageRecordDic.Keys.Count == 0 && tempCnt < maxTryCnt)
                    {
                        tempCnt++;
                        Thread.Sleep(sleepTime);
                        pageRecordDic = getAsnychPageRecordDicByIdList(idList);
                    }
                    if (pageRecordDic.Keys.Count == 1)
                    {
                        result = pageRecordDic[id];
                    }
                    else
                    {
                        result = new PageRecord();
                        result.PageNo = pageNo;
                        result.Se = keywordRecord.Se;
                        result.Keyword = keywordRecord.Keyword;
                        result.Description = PageRecord.NoRemoteResultErr;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                // The failure may happen before any record exists, so one is created to carry the
                // page number and the exception message back to the caller instead of rethrowing.
                if (result == null) result = new PageRecord();
                result.PageNo = pageNo;
                result.Description = ex.Message;
            }
            return result;
        }
    }
}
