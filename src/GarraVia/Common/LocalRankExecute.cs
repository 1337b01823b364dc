/*
 * Runs local rank monitoring for keywords grouped by search engine. Execute starts one thread for
 * each BAIDU or SOGOU key. Each thread creates its own AGThreadPool, queues that engine's keyword
 * list to it, and then counts itself done under a lock. For each keyword, pages 1 through
 * PageCount are crawled with CrawlerTool, stored on the record and reported through ShowMsg. Stop
 * aborts the threads and cancels the pools held in the fields, so it reaches only the work started
 * by the latest Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CrawlerLibrary;
using NorraTor.Function;
using NorraTor.Controls;
using GarraVia.Entity;

namespace GarraVia.Common
{
    public interface IExecuteable
    {
        int Execute(Dictionary<SearchEngine, List<KeywordRecord>> keywordDic);
        int Stop();
        //注册任务显示的事件
        void AddShowEvent(I_Event_Show eventShow);
        //注册任务结束后的事件
        void AddFinishedEvent(I_Event_Finished eventFinished);
    }
    public delegate void I_Event_Show(KeywordRecord keywordRecord, int pageNo);
    public delegate void I_Event_Finished();
    public class LocalRankExecute : IExecuteable
    {
        public event I_Event_Show ShowMsg; 
        public event I_Event_Finished Finished;
        #region 私有变量
        /// <summary>
        /// Set by Execute and read by Stop; it stays null if the dictionary has no BAIDU key.
        /// </summary>
        Thread baiduRankThread = null;
        Thread sogouRankThread = null;
        /// <summary>
        /// Created for each run by getThreadPoolBySearchEngine and kept here so that Stop can
        /// cancel them.
        /// </summary>
        AGThreadPool sogouThreadPool = null; 
        AGThreadPool baiduThreadPool = null;
        Dictionary<SearchEngine, List<KeywordRecord>> keywordDic = null;
        MonitorType monitorType = MonitorType.RankMonitor;
        /// <summary>
        /// Counts engine threads that have queued their work; _lock guards it because both threads
        /// increment it.
        /// </summary>
        int seCnt = 0;
        object _lock = new object();
        #endregion
        public LocalRankExecute(MonitorType monitorType)
        {
            this.monitorType = monitorType;
        }
        #region IExecuteable 成员
        /// <summary>
        /// Returns 0 at once; all crawling happens on the threads started here.
        /// </summary>
        public int Execute(Dictionary<SearchEngine, List<KeywordRecord>> keywordDic)
        {
            this.keywordDic = keywordDic;
            // Keys other than BAIDU and SOGOU fall through the switch and get no thread; the
            // Finished count in rankBySEType leaves them out too.
            foreach (SearchEngine se in keywordDic.Keys)
            {
                switch (se)
                {
                    case SearchEngine.BAIDU:
                        baiduRankThread = new Thread(new ParameterizedThreadStart(rankBySEType));
                        baiduRankThread.Start(se);
                        break;
                    case SearchEngine.SOGOU:
                        sogouRankThread = new Thread(new ParameterizedThreadStart(rankBySEType));
                        sogouRankThread.Start(se);
                        break;
                }
            }
            return 0;
        }

        public int Stop()
        {
            // 1 means the stop ran through; 0 is returned only if something outside the per-thread
            // try blocks throws.
            int result = 1;
            try
            {
                if (baiduRankThread != null)
                {
                    // Each Abort sits in its own try, so a failure on the Baidu thread still lets
                    // the Sogou thread and both pools be stopped.
                    try
                    {
                        baiduRankThread.Abort();
                    }
                    catch (Exception e)
                    {
                        CLLog.Error(e.Message, e);
                    }
                }
                 
                 if (sogouRankThread != null)
                 {
                     try
                     {
                        sogouRankThread.Abort();
                     }
                     catch (Exception e)
                     {
                         CLLog.Error(e.Message, e);
                     }
                 }

                 if (baiduThreadPool != null)
                 {
                     baiduThreadPool.CancelExcution();
                 }
                 if (sogouThreadPool != null)
                 {
                     sogouThreadPool.CancelExcution();
                 }
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
                result = 0;
            }
            return result;
        } 

        public void AddShowEvent(I_Event_Show eventShow)
        {
            // Handlers are combined with +=, so registering the same handler twice makes it run
            // twice per event.
            ShowMsg += eventShow;
        }

        public void AddFinishedEvent(I_Event_Finished eventFinished)
        {
            Finished += eventFinished;
        }
        #endregion
        
        private void rankBySEType(object se)
        {
            SearchEngine seType = (SearchEngine)se;
            List<object> kwList = new List<object>();
            // The new pool is stored in the matching field before any work is queued, which is
            // what lets Stop reach it.
            AGThreadPool threadPool = getThreadPoolBySearchEngine(seType);
            threadPool.Frequency = getFrequency(seType);
            // keywordDic[seType] exists because this thread was started for a key of that
            // dictionary.
            for (int i = 0; i < keywordDic[seType].Count; i++)
            {
                kwList.Add(keywordDic[seType][i]);
            }
            threadPool.QueueUserWorkItem(taskRankMonitor, kwList);
            // Example: with keys BAIDU, SOGOU and GOOGLE the target count is 2, so Finished fires
            // on whichever thread arrives here second, right after it has queued its list, not
            // after the pools finish crawling.
            lock (_lock)
            {
                seCnt++;
                if (seCnt == keywordDic.Keys.Count(k => k == SearchEngine.BAIDU || k == SearchEngine.SOGOU))
                {
                    if (Finished != null)
                        Finished.Invoke();
                }
            }
        }

        private AGThreadPool getThreadPoolBySearchEngine(SearchEngine se)
        {
            // Stays null for engines other than SOGOU and BAIDU; rankBySEType is only started for
            // those two.
            AGThreadPool result = null;
            switch (se)
            {
                case SearchEngine.SOGOU:
                    sogouThreadPool = new AGThreadPool();
                    result = sogouThreadPool;
                    break;
                case SearchEngine.BAIDU:
                    baiduThreadPool = new AGThreadPool();
                    result = baiduThreadPool;
                    break;
            }
            return result;
        }

        private int getFrequency(SearchEngine seType)
        {
            // 30 is the fallback for any engine not listed, such as BAIDUMOBILE; the value goes to
            // AGThreadPool.Frequency unchanged.
            int frequency = 30;
            switch (seType)
            {
                case SearchEngine.BAIDU:
                    frequency = 120;
                    break;
                case SearchEngine.GOOGLE:
                    frequency = 30;
                    break;
                case SearchEngine.SOGOU:
                    frequency = 50;
                    break;
            }
            return frequency;
        }

        private void taskRankMonitor(object obj)
        {
            try
            {
                KeywordRecord keywordRecord = obj as KeywordRecord;
                excuteLocalRankMonitor(keywordRecord);
            }
            catch (Exception e)
            {
                CLLog.Error("排名监测出错！", e);
            }
            
        }

        /// <summary>
        /// 榜单监测
        /// </summary>
        /// <param name="keywordRecord"></param>
        private void excuteLocalRankMonitor(KeywordRecord keywordRecord)
        {
            // Stamped when the crawl starts, before any page is fetched.
            keywordRecord.Date = DateTime.Now;
            keywordRecord.Status = MonitorStatus.RUNNING; 
            try
            {
                // Pages are 1-based; a PageCount of 0 or less crawls nothing and raises no
                // ShowMsg.
                for (int pageNo = 1; pageNo <= keywordRecord.PageCount; pageNo++)
                {
                    PageRecord pageRecordInfo = CrawlerTool.GetPageRecordV2(keywordRecord, pageNo, monitorType, false);
                    if (pageRecordInfo.RecordItems != null)
                    {
                        // Dictionary.Add throws if this page number is already present, for
                        // example when the same record is crawled again without clearing it; that
                        // exception reaches the catch below.
                        keywordRecord.PageRecordInfoDic.Add(pageNo, pageRecordInfo);
                        keywordRecord.RecordMsgDic.Add(pageNo, pageRecordInfo.Description);
                    }
                    else
                    {
                        keywordRecord.PageRecordInfoDic.Add(pageNo, pageRecordInfo);
                        keywordRecord.RecordMsgDic.Add(pageNo, pageRecordInfo.Description);
                    }
                    // Handlers run on the pool's worker thread, not on the thread that called
                    // Execute.
                    if (ShowMsg != null)
                        ShowMsg.Invoke(keywordRecord, pageNo);
                    // The 3-second pause follows every page, including the last, so a record with
                    // PageCount 3 takes at least 9 seconds plus crawl time.
                    Thread.Sleep(3000);
                }
            }
            catch (Exception e)
            {
                // Logged here and then rethrown, so taskRankMonitor logs the same failure a second
                // time.
                CLLog.Error(e.Message, e);
                throw e;
            }
        }
    }
}
