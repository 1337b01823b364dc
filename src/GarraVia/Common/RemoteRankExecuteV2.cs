/*
 * Batches keyword records into combined remote crawl requests, then matches the page results back
 * onto the records and sets each record's final status. Execute walks every search engine's
 * records and fills a shared batch list, flushing it whenever it reaches a size derived from
 * PageCount. Each flush expands every record into one request per page. It then submits the batch
 * to RemoteCrawlServiceV2 and polls for the results by id, raising ShowMsg as pages arrive.
 * Finally it attaches each page to its record and marks the record DONE or FAIL. Finished fires
 * once, after the last flush.
 */
#region using

using System;
using System.Threading;
using System.Timers;
using System.Collections.Generic;
using System.Linq;

using GarraVia.Entity;

using NorraTor.Function;

#endregion

namespace GarraVia.Common
{
    /// <summary>
    /// Implements IExecuteable for the remote rank run. The constructor fixes the monitor context
    /// that gets copied onto the progress records created for ShowMsg.
    /// </summary>
    public class RemoteRankExecuteV2 : IExecuteable
    {
        public event I_Event_Show ShowMsg;
        public event I_Event_Finished Finished;

        /// <summary>
        /// Pages requested per keyword. Execute reads it through getRequestCount to size each
        /// batch, so set it before calling Execute.
        /// </summary>
        public int PageCount = 1;

        private  Dictionary<SearchEngine, List<KeywordRecord>> keywordDic = null; 
        /// <summary>
        /// Maps a keyword to its brand word. createTempRecord only fills Brandword when the
        /// dictionary is non-null and contains the keyword.
        /// </summary>
        private Dictionary<string, string> brandDic = null;
        private MonitorType monitorType = MonitorType.RankMonitor;
        private bool saveLocalYn = false;
        private string ourDomain = null;
        private string competeDomainStr = null;
        private DateTime monitorTime = DateTime.Now;
        private RemoteRegion region = null;
        /// <summary>
        /// Description stored for any page that no returned result matched. The text means the
        /// request result for the current page was not obtained.
        /// </summary>
        private string resultNullErr = "未获取到当前页的请求结果";

        /// <summary>
        /// Only stores context values. Nothing is fetched here, and every value is used later when
        /// building progress records and remote requests.
        /// </summary>
        public RemoteRankExecuteV2(MonitorType monitorType,DateTime monitorTime,RemoteRegion region, Dictionary<string, string> brandDic,bool saveLocalYn,string ourDomain,string competeDomainStr)
        {
            this.monitorType = monitorType;
            this.monitorTime = monitorTime;
            this.region = region;
            this.brandDic = brandDic;
            this.saveLocalYn = saveLocalYn;
            this.ourDomain = ourDomain;
            this.competeDomainStr = competeDomainStr;
        }

        /// <summary>
        /// Flushes a batch each time tempRecords reaches requestCnt, and flushes any remainder
        /// after the loops. The list is shared across search engines, so one batch can mix engines.
        /// With 120 records and PageCount 1, batches are 50, 50 and 20. Any exception is logged,
        /// Finished is then skipped, and 0 is returned either way.
        /// </summary>
        public int Execute(Dictionary<SearchEngine, List<KeywordRecord>> keywordDic)
        {
            try
            {
                //获取合并请求的关键词数量
                int requestCnt = getRequestCount(PageCount); //每当达到这个数量之时，进行一次远程采集请求，以避免接口处理超时
                List<KeywordRecord> tempRecords = new List<KeywordRecord>();
                //遍历所有搜索引擎
                foreach (SearchEngine se in keywordDic.Keys)
                {
                    List<KeywordRecord> records = keywordDic[se];
                    for(int i = 0 ;i<records.Count;i++)
                    {
                        tempRecords.Add(records[i]);
                        // Size is compared after each Add, so a batch never exceeds requestCnt
                        // records. Clear lets the same list collect the next batch.
                        if(tempRecords.Count == requestCnt)
                        {
                            //获取远程合并请求采集的关键词排名信息并处理
                            setRankInfoByAsynchServiceV2(tempRecords);
                            tempRecords.Clear();
                        }
                    }
                }

                // Sends the leftover records that did not fill a whole batch. An empty dictionary
                // produces no request at all.
                if(tempRecords.Count>0)
                {
                    setRankInfoByAsynchServiceV2(tempRecords);
                    tempRecords.Clear();
                }

                // Only reached when no exception escaped the loops.
                if ( Finished != null) Finished();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return 0;
        }


        /// <summary>
        /// Returns 0 without touching any state or any running request.
        /// </summary>
        public int Stop()
        { 
            return 0;
        }


        public void AddShowEvent(I_Event_Show eventShow)
        {
            ShowMsg += eventShow;
        }

        public void AddFinishedEvent(I_Event_Finished eventFinished)
        {
            Finished += eventFinished;
        }

        /// <summary>
        /// Picks how many records go into one batch from the PageCount field. Each record becomes
        /// PageCount page requests, so a batch carries 1×50, 2×25, 3×20 or PageCount×10 requests,
        /// for example 40 when PageCount is 4.
        /// </summary>
        private int getRequestCount(int pageCount)
        {
            int requestCnt = 25;
            if (PageCount == 1) requestCnt = 50;
            else if (PageCount == 2) requestCnt = 25;
            else if (PageCount == 3) requestCnt = 20;
            else requestCnt = 10;
            return requestCnt;
        }

        //通过采集服务器异步接口采集关键词信息
        private void setRankInfoByAsynchServiceV2(List<KeywordRecord> keywordRecordList)
        {
            try
            {
                RemoteCrawlServiceV2 remoteCrawlService = new RemoteCrawlServiceV2();
                // Gives one request key per record page. Several keys can share the same
                // KeywordRecord.
                Dictionary<LocalKeywordRequest, KeywordRecord> keywordRequestDic = transToLcKeywordRequestDic(keywordRecordList);
                // Submits the whole batch at once. The ids that come back are only used to poll
                // for results, never to pair results with requests.
                List<string> resultIdList = remoteCrawlService.GetRemoteCrawlResultIdList(keywordRequestDic.Keys.ToList(), monitorType);
                // Blocks through the polling retries and returns the results keyed by id. An
                // exception from it lands in the catch below, which fails the whole batch.
                Dictionary<string, PageRecord> apRecordDic = getAllPageRecordDicByIdList(resultIdList);//根据远程采集服务器返回的id集合获得所有的返回值

                //根据pageRecord的关键词和页码去对应上线程中传入的关键词对象
                foreach (LocalKeywordRequest keywordReq in keywordRequestDic.Keys)
                {
                    bool findFlag = false;
                    KeywordRecord keywordRecord = null;
                    foreach (string id in apRecordDic.Keys)
                    {
                        PageRecord tmpRecord = apRecordDic[id];
                        // Pairs a result with a request by keyword, page number and search engine.
                        // Ids are not used for this, so the order in which results return does not
                        // matter.
                        if (keywordReq.Keyword == tmpRecord.Keyword && keywordReq.PageNo == tmpRecord.PageNo && keywordReq.SeType == tmpRecord.Se)
                        {
                            findFlag = true;
                            keywordRecord = keywordRequestDic[keywordReq];
                            // Dictionary.Add throws if the record already holds this page. The
                            // outer catch then marks every record in the batch FAIL.
                            keywordRecord.PageRecordInfoDic.Add(tmpRecord.PageNo, tmpRecord);
                            keywordRecord.RecordMsgDic.Add(tmpRecord.PageNo, tmpRecord.Description);
                            break;
                        }
                    }

                    if (!findFlag)
                    {
                        keywordRecord = keywordRequestDic[keywordReq];
                        // The ContainsKey guard keeps a repeated miss from throwing. Storing a
                        // null page still counts toward PageRecordInfoDic.Count.
                        if (!keywordRecord.PageRecordInfoDic.ContainsKey(keywordReq.PageNo))
                        {
                            keywordRecord.PageRecordInfoDic.Add(keywordReq.PageNo, null);
                            keywordRecord.RecordMsgDic.Add(keywordReq.PageNo, resultNullErr);
                        }

                        // A single missing page fails the whole record. ShowMsg reports that page
                        // with the null-result message.
                        keywordRecord.Status = MonitorStatus.FAIL;
                        //发送显示消息
                        if (ShowMsg != null) ShowMsg(keywordRecord, keywordReq.PageNo);
                    }
                }

                //设置关键词是否结束
                for (int i = 0; i < keywordRecordList.Count; i++)
                {
                    // A record ends DONE only if no page failed, it holds exactly PageCount pages,
                    // and each page has a non-null PageRecord with RecordItems. For PageCount 2,
                    // where page 2 parsed but had no RankInfo entries, page 2's RecordItems is
                    // null and the record becomes FAIL.
                    KeywordRecord keywordRecord = keywordRecordList[i];
                    //合并请求的失败和部分成功的状态
                    if (keywordRecord.Status != MonitorStatus.FAIL && keywordRecord.PageRecordInfoDic.Count == keywordRecord.PageCount)
                    {
                        foreach (int pageNum in keywordRecord.PageRecordInfoDic.Keys)
                        {
                            if (keywordRecord.PageRecordInfoDic[pageNum] == null || keywordRecord.PageRecordInfoDic[pageNum].RecordItems == null)
                            {
                                keywordRecord.Status = MonitorStatus.FAIL;
                                break;
                            }
                        }

                        // Reached only when the page scan above found no null page or null item
                        // array.
                        if (!(keywordRecord.Status == MonitorStatus.FAIL)) keywordRecord.Status = MonitorStatus.DONE;

                    }
                    else
                    {
                        // Covers records already failed and records whose page count differs from
                        // PageCount.
                        keywordRecord.Status = MonitorStatus.FAIL;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                // Any failure in submitting, polling or matching leaves every record in this batch
                // FAIL. Execute then goes on to the next batch.
                foreach (KeywordRecord failedRecord in keywordRecordList)
                {
                    failedRecord.Status = MonitorStatus.FAIL;
                }
            }
        }



        private Dictionary<string, PageRecord> getAllPageRecordDicByIdList(List<string> idList)
        {
            Dictionary<string, PageRecord> apRecordDic = new Dictionary<string, PageRecord>();
            RemoteCrawlServiceV2 remoteCrawlService = new RemoteCrawlServiceV2();
            Dictionary<string, PageRecord> pageRecordDic = null;//为空则表示没有请求到合适的结果
            // A working copy of the ids. Ids are removed from it as results arrive, so each poll
            // asks only for what is still outstanding.
            List<string> tmpIdList = idList.ToList();

            try
            {
                //进行相应的重试
                int retryCnt = 1;
                // Bounds the poll loop. The first fetch happens before the loop, and at most
                // maxRetryCnt rounds follow.
                int maxRetryCnt = Settings.GetInstance().AsynchRetryCnt;
                pageRecordDic = remoteCrawlService.getAsnychPageRecordDicByIdList(tmpIdList);
                while (retryCnt <= maxRetryCnt)
                {
                    // A round that returned nothing skips straight to the sleep and the next poll.
                    if (pageRecordDic.Count > 0)
                    {
                        foreach (string id in pageRecordDic.Keys)
                        {
                            PageRecord record = pageRecordDic[id];
                            RecordItem[] recordItems = record.RecordItems;

                            // Add throws if the same id arrives twice across rounds. The catch
                            // below logs and rethrows, which fails the batch in the caller.
                            apRecordDic.Add(id, record);

                            // Builds a separate progress record for ShowMsg, so the batch's own
                            // records are not changed here.
                            KeywordRecord tmpRecord = createTempRecord(record);
                            //发送显示消息
                            if ( ShowMsg != null) ShowMsg(tmpRecord, record.PageNo);

                            // Drops the id once its result is stored, so later polls do not
                            // request it again.
                            tmpIdList.Remove(id);
                        }
                        pageRecordDic = null;
                    }

                    retryCnt++;

                    // Waits 1 second between polls and 10 seconds on every round where retryCnt is
                    // a multiple of 10, for example after rounds 9 and 19.
                    if (retryCnt % 10 == 0)
                        Thread.Sleep(10000);
                    else
                        Thread.Sleep(1000);

                    // Stops early once every id has a result. Otherwise the next round works on a
                    // fresh fetch of the remaining ids.
                    if (tmpIdList.Count > 0)
                        pageRecordDic = remoteCrawlService.getAsnychPageRecordDicByIdList(tmpIdList);
                    else
                    {
                        break;
                    }
                }

                CLLog.Info("RetryTime = " + retryCnt);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                throw ex;
            }

            return apRecordDic;
        }


        /// <summary>
        /// 创造临时的KeywordRecord
        /// </summary>
        /// <param name="pageRecord"></param>
        /// <returns></returns>
        private KeywordRecord createTempRecord(PageRecord pageRecord)
        {
            KeywordRecord tmpRecord = new KeywordRecord();
            tmpRecord.Keyword = pageRecord.Keyword;
            tmpRecord.Date = monitorTime;
            tmpRecord.Region = region;
            tmpRecord.Se = pageRecord.Se;

            // Brand word is looked up by the page's keyword, which comes from the parsed result.
            if (brandDic != null && brandDic.ContainsKey(tmpRecord.Keyword))
            {
                tmpRecord.Brandword = brandDic[tmpRecord.Keyword];
            }
            tmpRecord.SaveLocalYn = saveLocalYn;

            tmpRecord.OurDomain = ourDomain;

            string competeDomainStr = this.competeDomainStr;
            if (!string.IsNullOrEmpty(competeDomainStr))
            {
                // Competitor domains arrive as one '|'-separated string. For example,
                // "a.com|b.com" becomes a two-item list.
                string[] domainArray = competeDomainStr.Split('|');
                tmpRecord.CompetitorDomainList = domainArray.ToList();
            }

            // The progress record holds only the one page that just arrived.
            tmpRecord.PageRecordInfoDic.Add(pageRecord.PageNo, pageRecord);
            return tmpRecord;
        }

        /// <summary>
        /// Expands each record into one request per page, from 1 to PageCount. A record with
        /// PageCount 3 yields pages 1, 2 and 3 mapped to the same record, and a record with
        /// PageCount 0 yields none.
        /// </summary>
        private Dictionary<LocalKeywordRequest, KeywordRecord> transToLcKeywordRequestDic(List<KeywordRecord> keywordRecordList)
        {
            Dictionary<LocalKeywordRequest, KeywordRecord> keywordRequestDic = new Dictionary<LocalKeywordRequest, KeywordRecord>();

            for (int i = 0; i < keywordRecordList.Count; i++)
            { 
                KeywordRecord keywordRecord= keywordRecordList[i];
                for (int pageCnt = 1; pageCnt <= keywordRecord.PageCount; pageCnt++ )
                {
                    LocalKeywordRequest keywordRequest = new LocalKeywordRequest();
                    keywordRequest.Region = keywordRecord.Region;
                    keywordRequest.PageNo = pageCnt;
                    keywordRequest.Keyword = keywordRecord.Keyword;
                    keywordRequest.SeType = keywordRecord.Se;
                    keywordRequest.SaveLocalYn = keywordRecord.SaveLocalYn;
                    keywordRequestDic.Add(keywordRequest, keywordRecord);
                }
            }

            return keywordRequestDic;
        }
    }
}
