/*
 * Fetches search-engine rank pages for keyword records in batches through a remote asynchronous
 * crawl service. Execute splits the keyword lists of all engines into batches whose size depends
 * on the number of pages to check. Each batch becomes one request per keyword page, and all of
 * them are sent in one call that returns result ids. Those ids are polled with retries until every
 * page arrives or the retries run out, and each arriving page raises the show event. Returned
 * pages are matched back to their keyword records by keyword, page number and engine, so each
 * record ends as DONE or FAIL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using GarraVia.Entity;
using NorraTor.Function;

namespace GarraVia.Common
{
    /// <summary>
    /// Execute blocks the calling thread until every batch finishes, including the sleeps between
    /// polls.
    /// </summary>
    public class RemoteRankExecute : IExecuteable
    {
        /// <summary>
        /// Copied onto the records built for show events from fetched pages; the agent on each
        /// outgoing request comes from its own keyword record instead.
        /// </summary>
        private Agent agent;
        //Key业务词 Value品牌词
        private Dictionary<string, string> brandDic = null;

        //声明事件类型
        private event I_Event_Show show;
        /// <summary>
        /// Raised from the private methods: show once per fetched or missing page, finished once at
        /// the end of Execute.
        /// </summary>
        private event I_Event_Finished finished;
        //声明属性 主要是为了实现事件的动态添加
        public event I_Event_Show ShowMsg
        {
            add { show += value; }
            remove { show -= value; }
        }
        public event I_Event_Finished Finished
        {
            add { finished += value; }
            remove { finished -= value; }
        }

        Dictionary<SearchEngine, List<KeywordRecord>> keywordDic = null;
        /// <summary>
        /// Passed with every batch of crawl requests to the remote service.
        /// </summary>
        MonitorType monitorType = MonitorType.RankMonitor;
        /// <summary>
        /// monitorTime, saveLocalYn, ourDomain and competeDomainStr are only used to fill in the
        /// records built for show events in getAllPageRecordDicByIdList.
        /// </summary>
        DateTime monitorTime = DateTime.Now;
        bool saveLocalYn = false;
        string ourDomain = null;
        string competeDomainStr = null;

        /// <summary>
        /// Only stores settings; no remote call happens until Execute.
        /// </summary>
        public RemoteRankExecute(MonitorType monitorType, DateTime monitorTime, Agent agent, Dictionary<string, string> brandDic, bool saveLocalYn, string ourDomain, string competeDomainStr)
        {
            this.monitorType = monitorType;
            this.monitorTime = monitorTime;
            this.agent = agent;
            this.brandDic = brandDic;
            this.saveLocalYn = saveLocalYn;
            this.ourDomain = ourDomain;
            this.competeDomainStr = competeDomainStr;
        }

        #region IExecuteable 成员

        public int Execute(Dictionary<SearchEngine, List<KeywordRecord>> keywordDic)
        {
            this.keywordDic = keywordDic;
            
            //用于分批处理监控 焦点的 推广位置监控 因为检查排名需要监控5页数据 所以需要分批进行
            int monitorPageCount = getMonitorPageCount(keywordDic);
            // The batch size keeps each remote call to roughly 50 page requests. One page gives 50
            // keywords, two give 25 (50 requests) and three give 20 (60 requests). Zero or more
            // than three pages give 10, so 5 pages times 10 keywords is 50 requests.
            int batchSize = 25;
            if(monitorPageCount == 1)
                batchSize = 50;
            else if(monitorPageCount == 2)
                batchSize = 25;
            else if(monitorPageCount == 3)
                batchSize = 20;
            else
                batchSize = 10;
            // One buffer is shared across all engines, so a batch can mix keywords from different
            // engines. Reusing it after Clear works because setRankInfoByAsynchService is finished
            // with the list before it returns.
            List<KeywordRecord> targetKeywordList = new List<KeywordRecord>();

            try
            {
                foreach (SearchEngine searchEngine in keywordDic.Keys)
                {
                    List<KeywordRecord> targetKeywordRecordList = keywordDic[searchEngine];
                    for (int i = 0; i < targetKeywordRecordList.Count; i++)
                    {
                        KeywordRecord keywordRecord = targetKeywordRecordList[i];
                        targetKeywordList.Add(keywordRecord);
                        if (targetKeywordList.Count == batchSize)
                        {
                            setRankInfoByAsynchService(targetKeywordList);
                            targetKeywordList.Clear();
                        }
                    }
                }
                //如果还剩余部分次数不够一定数量的关键字 也要进行查询
                if(targetKeywordList.Count > 0)
                    setRankInfoByAsynchService(targetKeywordList);
                // Reached only if no batch threw; on an exception the log and rethrow below skip
                // finished entirely.
                if (finished != null)
                    finished();
            }
            catch(Exception ex)
            {
                // Logs, then rethrows to the caller; records from batches already processed keep
                // the statuses they were given.
                CLLog.Error(ex.Message, ex);
                throw ex;
            }
            
            // Returns 0 in every non-throwing case; results live on the KeywordRecord objects that
            // were passed in.
            return 0;
        }
        
        public int Stop()
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// Has the same effect as subscribing through ShowMsg; AddFinishedEvent likewise matches
        /// Finished.
        /// </summary>
        public void AddShowEvent(I_Event_Show eventShow)
        {
            show += eventShow;
        }

        public void AddFinishedEvent(I_Event_Finished eventFinished)
        {
            finished += eventFinished;
        }


        /// <summary>
        /// 得到要监控的页数 随时间而变动
        /// </summary>
        /// <returns></returns>
        private int getMonitorPageCount(Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            // Reads PageCount from the first record of the first non-empty list in dictionary
            // order, and no other record's page count is consulted. A null or all-empty dictionary
            // yields 0.
            int monitorPageCount = 0;
            if (keywordRecordDic != null)
            { 
                foreach (SearchEngine searchEngine in keywordRecordDic.Keys)
                {
                    List<KeywordRecord> targetKeywordRecordList = keywordRecordDic[searchEngine];
                    if (targetKeywordRecordList != null && targetKeywordRecordList.Count > 0)
                    {
                        monitorPageCount = targetKeywordRecordList[0].PageCount;
                        break;
                    }
                }
            }
            return monitorPageCount;
        }

        /// <summary>
        /// Handles one batch: builds the page requests, sends them in a single call, polls for the
        /// results, attaches each page to its record, then sets each record's final status. The
        /// records are updated in place.
        /// </summary>
        private void setRankInfoByAsynchService(List<KeywordRecord> keywordRecordList)
        { 
            try
            {
                RemoteCrawlService remoteService = new RemoteCrawlService();
                //批量发送排名请求 通过异步接口 
                Dictionary<LocalKeywordRequest, KeywordRecord> requestMap = transKeyRecordToLcKeywordRequestDic(keywordRecordList);
                // Pages with no returned id can never be fetched, so their requests end up in the
                // unmatched branch below.
                List<string> idList = remoteService.GetRemoteCrawlResultIdList(requestMap.Keys.ToList(), monitorType);

                //根据远程爬虫异步服务返回的结果 结合当前本地请求 重新组装页面记录
                Dictionary<string, PageRecord> asyncPageRecordDic = getAllPageRecordDicByIdList(idList);
                // Each request is compared against every fetched page, so n requests and m pages
                // take n×m comparisons. The first page with an equal keyword, page number and
                // engine wins.
                foreach (LocalKeywordRequest request in requestMap.Keys)
                { 
                    bool isMatch = false;
                    //识别本地请求和远程爬虫排名返回的结果 通过Id与本地缓存
                    //理论上 id即为返回本地缓存的唯一识别标识 但是存在 已经种入但返回值却为空的情况 无法进行一致性对应
                    //建议 修改返回值 包含一个与之对应的请求结果标识
                    foreach (string reqId in asyncPageRecordDic.Keys)
                    {
                        PageRecord pageRecord = asyncPageRecordDic[reqId];
                        string keyword = pageRecord.Keyword;
                        int pageNo = pageRecord.PageNo;

                        if (request.Keyword == keyword && request.PageNo == pageNo && request.SeType==pageRecord.Se)
                        {
                            isMatch = true;
                            KeywordRecord keywordRecord = requestMap[request];                            
                            // Add throws if this record already holds a page with the same number.
                            keywordRecord.PageRecordInfoDic.Add(pageNo, pageRecord);
                            keywordRecord.RecordMsgDic.Add(pageNo, pageRecord.Description);
                            break;
                        }
                    }
                    if (!isMatch)
                    {
                        KeywordRecord keywordRecord = requestMap[request];
                        // A missing page gets a null placeholder and a fixed message, so the
                        // record is seen as incomplete. The whole record is marked FAIL at once,
                        // and show is raised with that page number.
                        if (!keywordRecord.PageRecordInfoDic.ContainsKey(request.PageNo))
                        {
                            keywordRecord.PageRecordInfoDic.Add(request.PageNo, null);
                            keywordRecord.RecordMsgDic.Add(request.PageNo, "未获取到当前页的请求结果");
                        }
                        keywordRecord.Status = MonitorStatus.FAIL;
                        if (show != null)
                            show(keywordRecord, request.PageNo);
                    }
                }

                // DONE requires three things: the record is not already FAIL, exactly PageCount
                // pages are stored, and every page is non-null with non-null RecordItems. For
                // example, a record with PageCount 3 but only two stored pages ends FAIL.
                for (int j = 0; j < keywordRecordList.Count; j++)
                {
                    KeywordRecord keywordRecord = keywordRecordList[j];
                    //如果查询列表未出现 将不会在claw_result_queue种入 不用考虑这里面存在多少关键字的结果记录
                    //只要种入到claw_result_queue 在本地也会成为一个查询请求 最终都会得到结果或产生异常
                    //当远程查询异常后 返回数据中将不包含异常记录
                    if (keywordRecord.Status != MonitorStatus.FAIL && keywordRecord.PageRecordInfoDic.Count == keywordRecord.PageCount)
                    {
                        foreach (int pageNo in keywordRecord.PageRecordInfoDic.Keys)
                        {
                            if (keywordRecord.PageRecordInfoDic[pageNo] == null || keywordRecord.PageRecordInfoDic[pageNo].RecordItems == null)
                            {
                                keywordRecord.Status = MonitorStatus.FAIL;
                                break;
                            }
                        }
                        if (keywordRecord.Status != MonitorStatus.FAIL)
                            keywordRecord.Status = MonitorStatus.DONE;
                    }
                    else
                    {
                        keywordRecord.Status = MonitorStatus.FAIL;
                    }
                }
            }
            catch(Exception ex)
            {
                // Rethrows to Execute, leaving records that were not reached with whatever status
                // they already had.
                CLLog.Error(ex.Message, ex);
                throw ex;
            }
        }

        /// <summary>
        /// 根据 Agent ,MonitorDate , Keyword ,SeType(站点类型 百度PC 百度移动 360PC 360移动)以及PageNo确定唯一的 LocalKeywordRequest
        /// 根据关键字及请求页码 一次性生成 多条 LocalKeywordRequest 并行执行 等待整体执行结果
        /// </summary>
        /// <param name="keywordRecordList"></param>
        /// <returns></returns>
        private Dictionary<LocalKeywordRequest, KeywordRecord> transKeyRecordToLcKeywordRequestDic(List<KeywordRecord> keywordRecordList)
        {
            // Creates one request per page from 1 to PageCount for each record, each mapped back
            // to its record, so a PageCount of 0 adds none. Dictionary.Add throws if two requests
            // compare equal under LocalKeywordRequest's equality.
            Dictionary<LocalKeywordRequest, KeywordRecord> requestMap = new Dictionary<LocalKeywordRequest, KeywordRecord>();
            for (int i = 0; i < keywordRecordList.Count; i++)
            {
                KeywordRecord keywordRecord = keywordRecordList[i];
                for (int pageNo = 1; pageNo <= keywordRecord.PageCount; pageNo++)
                {
                    LocalKeywordRequest request = new LocalKeywordRequest();
                    request.Agent = keywordRecord.Agent;
                    request.PageNo = pageNo;
                    request.Keyword = keywordRecord.Keyword;
                    request.SeType = keywordRecord.Se;
                    request.SaveLocalYn = keywordRecord.SaveLocalYn;
                    requestMap.Add(request, keywordRecord);
                }
            }
            return requestMap;
        }

        /// <summary>
        /// Polls the service for the given ids until every page has returned or 60 retries have
        /// passed, collecting the pages by id.
        /// </summary>
        private Dictionary<string, PageRecord> getAllPageRecordDicByIdList(List<string> idList)
        {
            Dictionary<string, PageRecord> allPageRecordDic = new Dictionary<string, PageRecord>();

            RemoteCrawlService remoteService = new RemoteCrawlService();
            Dictionary<string, PageRecord> singlePageRecordDic = null;
            // Working copy of the ids still outstanding; ids are removed as their pages arrive, so
            // later polls ask only for the rest.
            List<string> orgIdList = idList.ToList();
            try
            {
                int i = 1;
                //重试最大次数
                int retryTime = 60;
                // The first poll happens before any wait.
                singlePageRecordDic = remoteService.getAsnychPageRecordDicByIdList(orgIdList);
                while (i <= retryTime)
                {
                    if (singlePageRecordDic.Count > 0)
                    {
                        foreach (string id in singlePageRecordDic.Keys)
                        {
                            PageRecord singlePageRecord = singlePageRecordDic[id];
                            RecordItem[] pageItems = singlePageRecord.RecordItems;
                            // Pages are keyed by id, but setRankInfoByAsynchService ignores the
                            // ids and matches by page content.
                            allPageRecordDic.Add(id, singlePageRecord);

                            // A fresh record is built from the page alone, not taken from the
                            // caller's list. It carries the page to show subscribers together with
                            // this instance's agent, date, brand word, domains and save flag.
                            KeywordRecord keywordRecord = new KeywordRecord();
                            keywordRecord.Keyword = singlePageRecord.Keyword;
                            keywordRecord.Date = monitorTime;
                            keywordRecord.Agent = agent;
                            keywordRecord.Se = singlePageRecord.Se;
                            if (brandDic != null && brandDic.ContainsKey(keywordRecord.Keyword))
                            {
                                keywordRecord.Brandword = brandDic[keywordRecord.Keyword];
                            }
                            keywordRecord.SaveLocalYn = saveLocalYn;
                            keywordRecord.OurDomain = ourDomain;

                            string competeWebStr = competeDomainStr;
                            if(!string.IsNullOrEmpty(competeWebStr))
                            { 
                                // For example, "a.com|b.com" gives two competitor domains.
                                string[] competeDomains = competeWebStr.Split('|');
                                keywordRecord.CompetitorDomainList = competeDomains.ToList();
                            }

                            keywordRecord.PageRecordInfoDic.Add(singlePageRecord.PageNo, singlePageRecord);
                            if (show != null)
                                show(keywordRecord, singlePageRecord.PageNo);
                            orgIdList.Remove(id);
                        }
                        singlePageRecordDic = null;
                    }
                    // Waits 10 s when the incremented counter is a multiple of 10 and 1 s
                    // otherwise. Over 60 retries that is six 10 s waits and 54 one-second waits,
                    // about 114 s at most.
                    i++;
                    if (i % 10 == 0)
                        Thread.Sleep(10000);
                    else
                        Thread.Sleep(1000);
                    // Polls again only for ids still missing; once none are left the loop ends
                    // early.
                    if (orgIdList.Count > 0)
                    {
                        singlePageRecordDic = remoteService.getAsnychPageRecordDicByIdList(orgIdList);
                    }
                    else
                        break;
                }
                CLLog.Info("RetryTime = " + i);
            }
            catch(Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                throw ex;
            }
            // Ids not answered within the retries are simply absent here, so their requests fall
            // into the unmatched branch in the caller.
            return allPageRecordDic;
        }
    }
}
