/*
 * Runs a singleton crawl service that turns keyword records into parsed search result pages.
 * Callers Put a record and then poll GetResult, while the worker that Start launches batches
 * queued records by region and fills a shared result dictionary. Each batch goes to the cloud
 * preview or the web-service preview, depending on CrawlState. Pages, per-keyword failures and
 * account-wide failures all land in resultSet, keyed by the original record. GetResult re-queues
 * records whose result is retryable or has no SEM items, within per-channel limits. Web-service
 * outcomes tune per-account pause lengths, which are kept in Config/crawl.ini.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AGBaseEntity.Entity;
using AGBidHelper.Entity;
using AGBidHelper.Log;
using AGBidHelper.Utils;
using AGBaseUtils.Utils;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using TeltaLix.Bid.Baidu;
using TeltaLix.Common;
using GarraVia;
using GarraVia.Entity;
using BaiduServerCrawler;
using BaiduServerCrawler.Entity;
using BaiduServerCrawler.Interface;
using SEAPICommons.API.baiduV3;
using SEAPICommons.common;
using SEAPICommons.common.Entity.baiduV3;

namespace TeltaLix.Bid
{
    /// <summary>
    /// The ICrawlUtil members are implemented only explicitly, and each of them throws
    /// NotSupportedException. The working Put, GetResult and Start are therefore reachable only
    /// through a CrawlUtil reference obtained from GetInstance.
    /// </summary>
    public class CrawlUtil : ICrawlUtil
    {
        #region 单例

        /// <summary>
        /// Guards only the creation of the single instance in GetInstance; no other state is
        /// protected by it.
        /// </summary>
        private static object _lock = new object();
        private static CrawlUtil _crawlUtil = null;
      
        /// <summary>
        /// Private, so GetInstance is the only way in. Queues and resultSet exist before InitTime
        /// loads the per-account pause table from the config file, so the first crawl already sees
        /// saved pause lengths.
        /// </summary>
        private CrawlUtil()
        {
            previewWS = new AgPreviewWS();
            waitAPIQueue = new Queue<SmbBidRuleKeywordRecord>();
            waitBaiduCloudAPIQueue = new Queue<SmbBidRuleKeywordRecord>();
            waitHoutaiQueue = new Queue<SmbBidRuleKeywordRecord>();
            waitGlobalApiQueue = new Queue<SmbBidRuleKeywordRecord>();
            resultSet = new Dictionary<SmbBidRuleKeywordRecord, SmbPageRecord>();

            InitTime();

            // This callback is set on ServicePointManager, so it is process-wide and applies to
            // every HTTPS request made through that stack, not just those of this class.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);  
        }
        /// <summary>
        /// Accepts a server certificate only when the handshake reported SslPolicyErrors.None. A
        /// name mismatch or an untrusted chain makes it return false, and the request then fails.
        /// </summary>
        private bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }
        /// <summary>
        /// Double-checked locking. The unlocked null test skips the lock once the instance exists.
        /// The second test inside the lock stops two racing first callers from each building an
        /// instance, which would also rerun InitTime and replace the certificate callback.
        /// </summary>
        public static CrawlUtil GetInstance()
        {
            if (_crawlUtil == null)
            {
                lock (_lock)
                {
                    if (_crawlUtil == null)
                        _crawlUtil = new CrawlUtil();
                }
            }
            return _crawlUtil;
        }

        #endregion

        #region 抓取百度云

        /// <summary>
        /// Feeds the queue that executeCrawlByBaiduCloudAPI drains. The enqueue happens under the
        /// queue's own lock because that worker dequeues and re-enqueues under the same lock.
        /// </summary>
        private void PuttoWaitAPIBaiduCloudQueue(SmbBidRuleKeywordRecord keywordRecord)
        {
            CrawlLogger.Error(string.Format("BaiduCrawlUtil.PuttoWaitAPIBaiduCloudQueue({0})", keywordRecord.Keyword));
            lock (waitBaiduCloudAPIQueue)
            {
                if (keywordRecord == null)
                {
                    CLLog.Error("BaiduCrawlUtil.Put====>enqueue null object.");
                }
                waitBaiduCloudAPIQueue.Enqueue(keywordRecord);
            }
        }

        #endregion

        /// <summary>
        /// Feeds waitGlobalApiQueue, the queue ExecuteCrawlV2 batches from; Put and every retry
        /// made by GetResult land here. The lock matches the worker, which dequeues and puts back
        /// records of a different region under the same lock.
        /// </summary>
        private void PuttoGlobalAPIQueue(SmbBidRuleKeywordRecord keywordRecord)
        {
            CrawlLogger.Error(string.Format("BaiduCrawlUtil.PuttoGlobalAPIQueue({0})", keywordRecord.Keyword));
            lock (waitGlobalApiQueue)
            {
                if (keywordRecord == null)
                {
                    CLLog.Error("BaiduCrawlUtil.PuttoGlobalAPIQueue====>enqueue null object.");
                }
                waitGlobalApiQueue.Enqueue(keywordRecord);
            }
        }

        #region 以下方法2012.09.15 发送百度推广关键词加入API队列中

        /// <summary>
        /// Feeds waitAPIQueue, whose length CountOfAPIQueue reports and which Start and Stop clear.
        /// </summary>
        private void PuttoWaitAPIQueue(SmbBidRuleKeywordRecord keywordRecord)
        {
            CrawlLogger.Error(string.Format("BaiduCrawlUtil.PuttoWaitAPIQueue({0})", keywordRecord.Keyword));
            lock (waitAPIQueue)
            {
                if (keywordRecord == null)
                {
                    CLLog.Error("BaiduCrawlUtil.Put====>enqueue null object.");
                }
                waitAPIQueue.Enqueue(keywordRecord);
            }
        }

        #endregion

        #region 以下方法暂时不用

        /// <summary>
        /// Feeds waitHoutaiQueue, which executeCrwal drains one record at a time through the
        /// backend crawler.
        /// </summary>
        private void PuttoWaitHoutaiQueue(SmbBidRuleKeywordRecord keywordRecord)
        {
            CrawlLogger.Error(string.Format("BaiduCrawlUtil.PuttoWaitHoutaiQueue({0})", keywordRecord.Keyword));
            lock (waitHoutaiQueue)
            {
                waitHoutaiQueue.Enqueue(keywordRecord);
            }
        }

        #endregion

        /// <summary>
        /// Public entry point: every record goes to the global queue, and
        /// InvokeBaiduCloudAndWebservice picks the channel later, per batch. Pair each call with
        /// GetResult on the same record, since that record is the key its result is stored under.
        /// </summary>
        public void Put(SmbBidRuleKeywordRecord keywordRecord)
        {
            PuttoGlobalAPIQueue(keywordRecord);
        }

        #region 是否为服务器内部错误

        /// <summary>
        /// GetResult treats these two codes as retryable on either channel. AfterHandleFailsResult
        /// ignores 90191808 when it arrives as an account-wide failure.
        /// </summary>
        public static bool IsServerInternalError(int code)
        {
            return (code == 93091808 || code == 90191808);
        }

        #endregion

        #region GetResult_V2

        /// <summary>
        /// Blocks the caller, polling resultSet every 100 ms until a result for keywordRecord
        /// appears, then either accepts it or re-queues the record through Put. isBreak is passed
        /// by ref, so a change made to the caller's variable during the wait is seen on the next
        /// pass. Returns the last page taken, which can still carry an error code or no SEM items
        /// once a limit is reached.
        /// </summary>
        public SmbPageRecord GetResult(SmbBidRuleKeywordRecord keywordRecord, ref bool isBreak)
        {
            SmbPageRecord result = null;

            // Counts results taken out of resultSet; it is used only in the final log line.
            int totalTryCnt = 0;

            // Per-channel counters. Both rise on server-internal errors and on SEM-less pages, but
            // only the SEM-less path compares them with MaxBaiduCloudTryCnt and
            // MaxWebserviceTryCnt.
            int retryCntOfCloud=0;
            int retryCntOfWebservice=0;
            SmbPageRecord sp = null;
            while (true)
            {
                // ContainsKey runs under the same lock the worker threads use to add to resultSet,
                // and the read under the lock below takes the result out.
                bool hasResult;
                lock (resultSet)
                {
                    hasResult = resultSet.ContainsKey(keywordRecord);
                }
                if (hasResult)
                {
                    totalTryCnt++;
                    bool breakLoop=true;
                    lock (resultSet)
                    {
                        // Removing the entry before any retry matters: every producer adds only
                        // when the key is absent, so a leftover entry would keep the retried
                        // result from ever being stored.
                        result = resultSet[keywordRecord];
                        resultSet.Remove(keywordRecord);

                        if (result.ErrorCode != 0)
                        {
                            
                            if (IsServerInternalError(result.ErrorCode))//服务器内部错误
                            {
                                breakLoop = false;

                                if(result.Channel==CrawlChannel.BaiduCloud)
                                    retryCntOfCloud ++;
                                else
                                    retryCntOfWebservice++;

                            }
                            else
                            {
                                // Other errors are final, except on the cloud channel while
                                // CrawlState marks the cloud unreachable. The retry then passes
                                // through the global queue, and InvokeBaiduCloudAndWebservice
                                // sends it to the web-service channel instead.
                                CrawlState state = CrawlState.GetInstance();
                                if (result.Channel == CrawlChannel.BaiduCloud && !state.IsBaiduCloudAccessible)//如果是百度云错误
                                {
                                    breakLoop = false;
                                }
                            }
                            CLLog.Error(string.Format("keyword={0}\terrorcode={1}\terrmsg={2}\tretryCntOfCloud={3}\tretryCntOfWebservice={4}", result.Keyword,result.ErrorCode,result.Description, retryCntOfCloud,retryCntOfWebservice));
                        }
                        else
                        {
                            sp = result;

                            // A page with no item having SemPos > 0 counts as a miss. Example on
                            // the cloud channel with a limit of 5: the first four misses raise
                            // retryCntOfCloud to 1, 2, 3 and 4, each followed by a retry. The
                            // fifth miss makes it 5, so the loop ends and that fifth empty page is
                            // returned.
                            if (!result.IsSemExist)
                            {
                                if (result.Channel == CrawlChannel.BaiduCloud)
                                    retryCntOfCloud++;
                                else
                                    retryCntOfWebservice++;

                                CLLog.Error(
                                    string.Format(
                                        "{0} not exists any sem in api.[retryCntOfCloud={1}][retryCntOfWebservice={2}]",
                                        keywordRecord.Keyword, retryCntOfCloud, retryCntOfWebservice));
                                breakLoop = false;
                                if (result.Channel == CrawlChannel.BaiduCloud)
                                {
                                    // The counter also moves up on server errors, so the limit
                                    // is tested with >=. The break leaves the while loop
                                    // directly, and result still holds the last empty page.
                                    if (retryCntOfCloud >= MaxBaiduCloudTryCnt)
                                    {
                                        breakLoop = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (retryCntOfWebservice >= MaxWebserviceTryCnt)
                                    {
                                        breakLoop = true;
                                        break;
                                    }
                                }
                            }
                        }

                      
                    }

                    if (breakLoop)
                    {
                        break;
                    }
                    else
                    {
                        // A retry is queued only when the caller has not cancelled; a cancelled
                        // caller falls through to the isBreak check below.
                        if (!isBreak)
                        {
                            CLLog.Error(string.Format("{0},需要重试", keywordRecord.Keyword));
                            Put(keywordRecord);//重试
                        }
                    }
                }

                // Checked on every pass, including passes where nothing arrived, so cancellation
                // ends the wait within about 100 ms. A result stored later for this record stays
                // in resultSet until the same key is polled again or Start clears the dictionary.
                if (isBreak)
                {
                    CLLog.Error(string.Format("抓取 {0} 的过程中，被用户【取消】", keywordRecord.Keyword));

                    result = new SmbPageRecord();
                    result.CanceledByUser = true;
                    break;
                }

                System.Threading.Thread.Sleep(100);
            }

            Error(string.Format("{0} 返回抓取结果，totalTryCnt={1}", (keywordRecord.Keyword), totalTryCnt));

            return result;
        }

        #endregion

        #region 2012.09.15 接口返回被禁提示

        /// <summary>
        /// Pause of 60 000 ms that WaitUntilAPIUnForbidden applies when the web-service channel
        /// reports an account-wide 8904 failure.
        /// </summary>
        private int waitTime_forbidden = 60 * 1000;
        /// <summary>
        /// Counts web-service batches that returned at least one page since the last reset.
        /// AdjustSleepTime steps the pause down once the count reaches 50. Start (on an account
        /// change) and WaitUntilAPIUnForbidden reset it.
        /// </summary>
        private int successiveInvokeCount = 0; //连续实况接口调用次数
        private Stopwatch successiveWatch = null;
        private DateTime lastForbiddenTime = DateTime.MinValue;

        // 睡眠他基准
        private const int Level1_SleepTime = 6500;
        /// <summary>
        /// These constants form a ladder of per-account pause lengths in milliseconds used by
        /// AdjustSleepTime. A forbidden response moves the account one step up, and 50 successful
        /// batches move it one step down. Level5 is also the value the SleepTime getter gives an
        /// account it has not seen.
        /// </summary>
        private const int Level2_SleepTime = 7000;
        private const int Level3_SleepTime = 8000;
        private const int Level4_SleepTime = 9000;
        private const int Level5_SleepTime = 10000;
        private const int Level6_SleepTime = 12000;
        private const int Level7_SleepTime = 15000;
        private const int Level8_SleepTime = 20000;
        private const int Level9_SleepTime = 30000;

        /// <summary>
        /// Key for a failure that applies to the whole request rather than one keyword. GetErrDic
        /// matches it against lowercased positions, so it must stay lowercase.
        /// </summary>
        private const string FailerHeader_USER = "_user";
        public const string HoutaiError = "houtaierror";

        /// <summary>
        /// 调用百度云与实况接口2次之间必须的间隔
        /// </summary>
        private int[] SleepTimeArr1 = new int[]{0,30000,60000}; // 必须的2次调用间隔
        /// <summary>
        /// Limits GetResult applies to SEM-less pages, counted separately per channel.
        /// </summary>
        private int MaxBaiduCloudTryCnt = 5;
        private int MaxWebserviceTryCnt = 3;
        
        #region 标积

        /// <summary>
        /// Sleeps in 500 ms steps and checks breakAll before each one; because breakOut is passed
        /// by ref, Stop can cut the wait short. Any remainder under 500 ms is dropped: 30 000 gives
        /// 60 steps, 1 200 gives 2 steps (1 000 ms), and anything below 500 does not sleep at all.
        /// </summary>
        private void _sleep(int milleSecond, ref bool breakAll)
        {
            int sec = 500;
            int cnt = milleSecond / 500;
            for (int i = 0; i < cnt; i++)
            {
                if (breakAll) return;
                System.Threading.Thread.Sleep(sec);
            }
        }

        #endregion

        /// <summary>
        /// 更改睡眠时间
        /// </summary>
        /// <param name="isApiForbidden">当前接口调用是否被禁止</param>
        private void AdjustSleepTime(bool isApiForbidden)
        {
            // Forbidden: raise the current account's pause to the next ladder step above its
            // value. For example, 10 000 lies in [Level5, Level6) and becomes 12 000, and 20 000
            // becomes 30 000. Values at or above Level9, or below Level1, take the else branch and
            // grow by 1 000, so 30 000 becomes 31 000 and 5 000 becomes 6 000. The first SleepTime
            // read adds a missing account at Level5, so the indexer in the else branch always
            // finds the key.
            if (isApiForbidden)
            {
                if (SleepTime >= Level8_SleepTime && SleepTime < Level9_SleepTime)
                {
                    sleepDic[curAccName] = Level9_SleepTime;
                }
                else if (SleepTime >= Level7_SleepTime && SleepTime < Level8_SleepTime)
                {
                    sleepDic[curAccName] = Level8_SleepTime;
                }
                else if (SleepTime >= Level6_SleepTime && SleepTime < Level7_SleepTime)
                {
                    sleepDic[curAccName] = Level7_SleepTime;
                }
                else if (SleepTime >= Level5_SleepTime && SleepTime < Level6_SleepTime)
                {
                    sleepDic[curAccName] = Level6_SleepTime;
                }
                else if (SleepTime >= Level4_SleepTime && SleepTime < Level5_SleepTime)
                {
                    sleepDic[curAccName] = Level5_SleepTime;
                }
                else if (SleepTime >= Level3_SleepTime && SleepTime < Level4_SleepTime)
                {
                    sleepDic[curAccName] = Level4_SleepTime;
                }
                else if (SleepTime >= Level2_SleepTime && SleepTime < Level3_SleepTime)
                {
                    sleepDic[curAccName] = Level3_SleepTime;
                }
                else if (SleepTime >= Level1_SleepTime && SleepTime < Level2_SleepTime)
                {
                    sleepDic[curAccName] = Level2_SleepTime;
                }
                else
                {
                    sleepDic[curAccName] = sleepDic[curAccName] + 1000;
                }

                CLLog.Error(string.Format("{0}的调用间隔调整为{1}", curAccName, SleepTime));
            }
            else
            {
                // Success path: only after 50 successful batches, drop the pause to the highest
                // step strictly below it. For example, 12 000 is not above Level6 (12 000) but is
                // above Level5, so it becomes 10 000; 31 000 becomes 20 000. At 6 500 or below
                // nothing changes and the counter is not reset, so each further success tries the
                // step-down again.
                if (successiveInvokeCount >= 50)
                {
                    bool changedOrNot = false;
                    if (SleepTime > Level8_SleepTime)
                    {
                        sleepDic[curAccName] = Level8_SleepTime;
                        changedOrNot = true;
                    }
                    else if (SleepTime > Level7_SleepTime)
                    {
                        sleepDic[curAccName] = Level7_SleepTime;
                        changedOrNot = true;
                    }
                    else if (SleepTime > Level6_SleepTime)
                    {
                        sleepDic[curAccName] = Level6_SleepTime;
                        changedOrNot = true;
                    }
                    else if (SleepTime > Level5_SleepTime)
                    {
                        sleepDic[curAccName] = Level5_SleepTime;
                        changedOrNot = true;
                    }
                    else if (SleepTime > Level4_SleepTime)
                    {
                        sleepDic[curAccName] = Level4_SleepTime;
                        changedOrNot = true;
                    }
                    else if (SleepTime > Level3_SleepTime)
                    {
                        sleepDic[curAccName] = Level3_SleepTime;
                        changedOrNot = true;
                    }
                    else if (SleepTime > Level2_SleepTime)
                    {
                        sleepDic[curAccName] = Level2_SleepTime;
                        changedOrNot = true;
                    }
                    else if (SleepTime > Level1_SleepTime)
                    {
                        sleepDic[curAccName] = Level1_SleepTime;
                        changedOrNot = true;
                    }

                    // The counter restarts only when the pause actually moved, so the next
                    // step-down again needs 50 successes.
                    if (changedOrNot)
                    {
                        CLLog.Error(string.Format("已连续调用实况接口API{0}次", successiveInvokeCount));
                        CLLog.Error(string.Format("{0}的调用间隔调整为{1}", curAccName, SleepTime));
                        CLLog.Error("重置连续调用次数");
                        successiveInvokeCount = 0;
                    }
                }
            }
        }

        #region WaitUntilAPIUnForbidden

        /// <summary>
        /// Reached directly from AfterHandleFailsResult, it runs on the worker thread, so that
        /// worker pauses for waitTime_forbidden before its next batch. It logs the count reached,
        /// zeroes it, then sleeps.
        /// </summary>
        private void WaitUntilAPIUnForbidden()
        {
            try
            {
                CLLog.Error("实况接口被封之前，连续调用了" + successiveInvokeCount + "次");

                successiveInvokeCount = 0;
                Error(string.Format("=============>Cause too much request,need to sleep {0}ms", waitTime_forbidden));
                System.Threading.Thread.Sleep(waitTime_forbidden);
                Error("=============>wake up!try again.Forbid.");
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Runs the same wait on a background thread so the caller is not blocked; the only lasting
        /// effect is the counter reset.
        /// </summary>
        private void InvokeThread_WaitUntilAPIUnForbidden()
        {
            Thread thread_WaitUntilAPIUnForbidden = new Thread(WaitUntilAPIUnForbidden);
            thread_WaitUntilAPIUnForbidden.IsBackground = true;
            thread_WaitUntilAPIUnForbidden.Start();
        }

        #endregion

        /// <summary>
        /// AfterHandleFailsResult clears this on an unrecognised account-wide failure, and
        /// ApiUnavailable sets it back after UnavailableWaitTime. While it is false, further such
        /// failures start no extra timer thread.
        /// </summary>
        private bool isApiEnabled = true;
        /// <summary>
        /// The account whose pause AdjustSleepTime changes; the batch workers set it to the first
        /// record's account before each batch. It starts empty, so a SleepTime read before any
        /// batch creates an empty-name entry, which GetSleepDicStr skips when saving.
        /// </summary>
        private string curAccName = string.Empty; //当前百度账户
        /// <summary>
        /// Number of attempts GetPreview makes at the preview call while it throws.
        /// </summary>
        readonly int MaxSuccessiveCnt = 10;
        private bool loginBaiduSuccess = false;
        private string loginBaiduMessage = null;

        /// <summary>
        /// Five minutes, in milliseconds.
        /// </summary>
        private int UnavailableWaitTime = 5 * 60 * 1000;

        public string CurAccName
        {
            get { return curAccName; }
            set { curAccName = value; }
        }

        /// <summary>
        /// Pause in milliseconds for CurAccName. The getter writes as well as reads: an unseen
        /// account is inserted at Level5_SleepTime (10 000).
        /// </summary>
        private int SleepTime
        {
            get
            {
                if (!sleepDic.ContainsKey(CurAccName))
                {
                    sleepDic.Add(CurAccName, Level5_SleepTime);
                }
                return sleepDic[CurAccName];
            }
        }

        #endregion

        #region 2012.09.15 接口返回服务器维护的处理

        /// <summary>
        /// Starts the unavailability timer on a background thread so the worker is not blocked;
        /// ApiUnavailable sets isApiEnabled again when it wakes.
        /// </summary>
        private void WaitTime_ApiUnavailable()
        {
            Thread _apiUnAvailableThread = new Thread(ApiUnavailable);
            _apiUnAvailableThread.IsBackground = true;
            _apiUnAvailableThread.Start();
        }

        private void ApiUnavailable()
        {
            Error(string.Format("=============>Cause API has exception,need to sleep {0}ms", UnavailableWaitTime));
            System.Threading.Thread.Sleep(UnavailableWaitTime);
            isApiEnabled = true;
            Error("=============>wait up!ApiAvailable.");
        }

        #endregion

        #region 2012.09.15 多线程程序相关

        //切换开关成ON/OFF
        private NorraTor.Entity.ZallaBexInfo preAccountInfo = null;
        private ZallaBexInfo curAccountInfo = null;
        /// <summary>
        /// Start turns this on. executeCrwal allows one login attempt while it is on and turns it
        /// off right after that attempt.
        /// </summary>
        public bool SwitchOn
        {
            get { return switchOn; }
            set
            {
                CLLog.Error(string.Format("BaiduCrawlUtil.SwitchOn={0}",value)); 
                switchOn = value;
            }
        }

        #endregion

        #region 业务方法

        public bool IsCrawlByService
        {
            get
            {
                return isCrawlByService;
            }
            set
            {
                isCrawlByService = value;
            }
        }

        bool isCrawlByService = false;
        /// <summary>
        /// Backend crawler held by the singleton and shared by Login, GetPageRecordByBaiduService
        /// and GetWebClient, so one login session serves every backend crawl.
        /// </summary>
        BaiduServerCrawler.Interface.IBaiduServerCrawler sc = new BaiduServerCrawler.BaiduServerCrawler();

        /// <summary>
        /// The backend crawler that logs in and crawls, seen as its web client.
        /// </summary>
        public IServerCrawler.IWebClient GetWebClient()
        {
            // An explicit cast, which throws InvalidCastException if the crawler instance does not
            // implement IWebClient.
            return (IServerCrawler.IWebClient)sc;
        }

        /// <summary>
        /// Logs in with the stored password of the named account, considering only accounts with SE
        /// equal to 1; if several match, the last one in the list supplies the password. Sets
        /// loginBaiduMessage: null on success, specific texts for statuses -8, -2 and -9, and texts
        /// for a missing account or a null list.
        /// </summary>
        private bool LoginBaiduHoutaiByAccount(string accname)
        {
            bool loginSuccess = false;
            loginBaiduMessage = null;
            string accpass = null;

            List<ZallaBexInfo> accList = BaseGlobalData.GetInstance().AccountList;
            if(accList!=null)
            {
                bool hasFlag = false;
                foreach(NorraTor.Entity.ZallaBexInfo acc in accList)
                {
                    if(acc.Accname==accname && acc.SE==1)
                    {
                        accpass = acc.Accpass;
                        hasFlag = true;
                    }
                }
                if(hasFlag)
                {
                    BaiduLoginInfo info = Login(accname, accpass);
                    if (info.Code == 0 || info.Code == -8 || info.Code==-2 || info.Code == -9)
                    {
                        if (info.Code == 0)
                        {
                            loginBaiduMessage = null;
                            loginSuccess = true;
                        }
                        else if (info.Code == -8)
                        {
                            loginBaiduMessage = ErrorContainer.GetInstance().TextValidMsg;
                            loginSuccess = false;
                        }
                        else if (info.Code == -2)
                        {
                            loginBaiduMessage = "UU云不可用，请联系客服";
                            loginSuccess = false;
                        }
                        else if (info.Code == -9)
                        {
                            loginBaiduMessage = ErrorContainer.GetInstance().UserPasswordError_baidu;
                            loginSuccess = false;
                        }
                    }
                }
                else
                {
                    loginBaiduMessage = string.Format("{0}不存在",accname);
                }
            }
            else
            {
                loginBaiduMessage = "全局变量为空";
            }

            // A failure that set no message, such as a login status outside the four handled ones,
            // gets the generic text, so a false return always comes with a message.
            if (!loginSuccess)
            {
                if (loginBaiduMessage == null)
                {
                    loginBaiduMessage = "登录百度推广实况失败";
                }
            }
            return loginSuccess;
        }
        /// <summary>
        /// Tries accounts with SE equal to 1 in list order and stops at the first whose login ends
        /// with status 0, -8 or -2; any other status, -9 included, moves on to the next account.
        /// Only status 0 returns true, and a false result always leaves a message in
        /// loginBaiduMessage.
        /// </summary>
        public bool LoginBaiduHoutai()
        {
            bool loginSuccess = false; //登录百度失败标识
            loginBaiduMessage = null;

            List<ZallaBexInfo> accList = BaseGlobalData.GetInstance().AccountList;
            if (accList != null)
            {
                foreach( NorraTor.Entity.ZallaBexInfo account in accList)
                {
                    if (account.SE == 1)
                    {
                        BaiduLoginInfo info = Login(account.Accname, account.Accpass);
                        if (info.Code == 0 || info.Code == -8 || info.Code==-2)
                        {
                            if (info.Code == 0)
                            {
                                loginBaiduMessage = null;
                                loginSuccess = true;
                            }
                            else if (info.Code == -8)
                            {
                                loginBaiduMessage = ErrorContainer.GetInstance().TextValidMsg;
                                loginSuccess = false;
                            }
                            else if (info.Code == -2)
                            {
                                loginBaiduMessage = "UU云不可用，请联系客服";
                                loginSuccess = false;
                            }
                            else
                            {
                                loginBaiduMessage = "登录百度推广实况失败";
                                loginSuccess = false;
                            }
                            break;
                        }
                    }
                }
            }
           
            if (!loginSuccess)
            {
                if(loginBaiduMessage==null)
                {
                    loginBaiduMessage = "登录百度推广实况失败";
                }
            }
            return loginSuccess;
        }

        /// <summary>
        /// Login百度推广后台
        /// </summary>
        /// <param name="accname"></param>
        /// <param name="accpass"></param>
        /// <returns></returns>
        private BaiduLoginInfo Login(string accname, string accpass)
        {
            // Passes the window stored by Start to the crawler before logging in; it stays null
            // until Start receives one.
            sc.SetWindowOwner(window);
            BaiduLoginInfo resultInfo = new BaiduLoginInfo();
            int successiveFailCount = 0;
            // Up to five attempts. Success, or status -8, -2 or -9, ends the loop at once, and any
            // other failure is retried. The returned info holds the status and message of the last
            // attempt.
            while (successiveFailCount < 5)
            {
                LoginResp loginInfo = sc.Login(accname, accpass);
                resultInfo.Code = loginInfo.Status;
                resultInfo.Message = loginInfo.Message;

                //两种情况：1：账户密码正确；2：账户允许多次登陆
                successiveFailCount++;
                if (!loginInfo.Failed
                    || loginInfo.Status == -8
                    || loginInfo.Status==-2
                    || loginInfo.Status == -9
                    )
                {
                    if (!loginInfo.Failed)
                    {
                        Error(string.Format("{0} login success.", accname));
                    }
                    else
                    {
                        Error(string.Format("Login failed:accname={0}\taccpass={1}\tstatus={2}\tmessage={3}", accname, "******", loginInfo.Status, loginInfo.Message));
                    }
                    break;
                }
                else
                {
                    Error(string.Format("Login failed:accname={0}\taccpass={1}\tstatus={2}\tmessage={3}", accname, "******", loginInfo.Status, loginInfo.Message));
                }
            }

            return resultInfo;
        }



        /// <summary>
        /// True while the backend session still needs a login; executeCrwal and
        /// getLocaPageRecordByService set it to the negation of the last login result.
        /// </summary>
        private bool firstLoginHoutai = true;
        bool switchOn = false;
        /// <summary>
        /// 启动 抓取
        /// </summary>
        /// <param name="window"></param>
        public void Start(IWin32Window window = null)
        {
            // Order matters here: breakOut is cleared before StartV4. A worker from an earlier run
            // that has not exited yet therefore keeps looping instead of stopping, and StartV4
            // skips creating a second one while isCrawlThreadStarted4 is still true.
            SwitchOn = true;
            this.window = window;
            curAccountInfo = BaseGlobalData.GetInstance().CurrentAccountInfo;
            // Only a change of the current account resets successiveInvokeCount, so the count
            // toward the 50-batch step-down starts again for the new account.
            if (preAccountInfo != null)
            {
                if (curAccountInfo.Accname != preAccountInfo.Accname)
                {
                    successiveInvokeCount = 0;
                    CLLog.Error(string.Format("preAccName={0}\tcurAccName={1}", preAccountInfo.Accname, curAccountInfo.Accname));
                    preAccountInfo = curAccountInfo;
                }
            }

            // Drops pending cloud and API records and any results left uncollected from an earlier
            // run. The global queue keeps its pending records; Stop is what clears it.
            waitBaiduCloudAPIQueue.Clear();
            waitAPIQueue.Clear();
            resultSet.Clear();
            breakOut = false;

            StartV4();
        }

        /// <summary>
        /// Starts executeCrwal on a background thread registered with ThreadManager, unless
        /// isCrawlThreadStarted1 shows one is running. The flag is set inside the thread body, so
        /// it turns true only once that body begins.
        /// </summary>
        private void StartV1()
        {
            if (!isCrawlThreadStarted1)
            {
                _workThread = new Thread(executeCrwal);
                ThreadManager.GetInstance().RegisterThread(_workThread);
                _workThread.IsBackground = true;
                _workThread.Start();
            }
        }

        Thread _workThread = null;
        Thread _workThread_v3 = null;
        Thread _workThread_v4 = null;

        /// <summary>
        /// Starts executeCrawlByBaiduCloudAPI on a background registered thread, unless
        /// isCrawlThreadStarted3, which that method sets while it runs, is already true.
        /// </summary>
        private void StartV3()
        {
            if (!isCrawlThreadStarted3)
            {
                _workThread_v4 = new Thread(executeCrawlByBaiduCloudAPI);
                ThreadManager.GetInstance().RegisterThread(_workThread_v4);
                _workThread_v4.IsBackground = true;
                _workThread_v4.Start();
            }
        }
        /// <summary>
        /// Starts ExecuteCrawlV2, the worker that serves Put and GetResult, on a background
        /// registered thread unless isCrawlThreadStarted4 shows it is running.
        /// </summary>
        private void StartV4()
        {
            if (!isCrawlThreadStarted4)
            {
                Thread thread =new Thread(ExecuteCrawlV2);
                ThreadManager.GetInstance().RegisterThread(thread);
                thread.IsBackground = true;
                thread.Start();
            }
        }
        /// <summary>
        /// Clears every queue under its own lock, matching the workers, then sets breakOut. Workers
        /// leave only after their inner drain loop ends, so a batch already in a worker's kList is
        /// still sent before the thread exits. Results waiting in resultSet are kept.
        /// </summary>
        public void Stop()
        {
            lock(waitAPIQueue)
            {
                waitAPIQueue.Clear();
            }
            lock(waitHoutaiQueue)
            {
                waitHoutaiQueue.Clear();
            }
            lock(waitBaiduCloudAPIQueue)
            {
                waitBaiduCloudAPIQueue.Clear();
            }
            lock(waitGlobalApiQueue)
            {
                waitGlobalApiQueue.Clear();
            }
            breakOut = true;
        }

        #endregion

        #region 。
        /// <summary>
        /// Stop flag read by every worker loop and by _sleep; Start clears it.
        /// </summary>
        private bool breakOut = false;
        // sub-thread breaker

        private Queue<SmbBidRuleKeywordRecord> waitBaiduCloudAPIQueue = null;
        private Queue<SmbBidRuleKeywordRecord> waitAPIQueue = null; //等待加入到等待队列的队列。Queue<string> nextQueue 修改为KeywordRecord 2012.09.15
        private Queue<SmbBidRuleKeywordRecord> waitHoutaiQueue = null;
        private Queue<SmbBidRuleKeywordRecord> waitGlobalApiQueue = null;
        /// <summary>
        /// Results keyed by the record passed to Put, using the record type's own equality.
        /// Producers add only when the key is absent, and GetResult removes on read, so each key
        /// holds at most one pending result. Workers and GetResult touch it only under
        /// lock(resultSet).
        /// </summary>
        private Dictionary<SmbBidRuleKeywordRecord, SmbPageRecord> resultSet = null; //2012.09.15										//获取抓取结果 使用KeywordRecord作为键

        private AgPreviewWS previewWS = null;
        /// <summary>
        /// Per-account caches filled on first use by GetPassword and GetAuthHeader. Entries are
        /// added once and not replaced by anything here.
        /// </summary>
        private Dictionary<string, string> passDic = new Dictionary<string, string>();
        private Dictionary<string, SEAuthHeader> authDic = new Dictionary<string, SEAuthHeader>();
        private BaiduV3PreviewService previewClient = null;
        /// <summary>
        /// Pause in milliseconds per account name: loaded by ParseConfFile, changed by
        /// AdjustSleepTime, saved by WriteSleepConfig.
        /// </summary>
        private Dictionary<string, int> sleepDic = new Dictionary<string, int>();

        #endregion

        #region 预览接口

        /// <summary>
        /// A scheme id of 0 is logged and treated as PC (false). Any other id counts as mobile when
        /// SchemeUtil says it is not a PC device.
        /// </summary>
        public bool IsMobile(int schemeId)
        {
            bool isMobile = false;
            if (schemeId == 0)
            {
                CLLog.Error(string.Format("System Logical Error:schemeId is illegal【schemeId={0}】", schemeId));
            }
            else
            {
                isMobile = !SchemeUtil.GetInstance().IsPcDevice(schemeId);
            }
            return isMobile;
        }

        /// <summary>
        /// Looks up and caches the account's password. If the account is missing, the log line is
        /// written and the final indexer then throws KeyNotFoundException to the caller.
        /// </summary>
        private string GetPassword(string accname)
        {
            if (!passDic.ContainsKey(accname))
            {
                bool found = false;
                foreach (ZallaBexInfo acc in BaseGlobalData.GetInstance().AccountList)
                {
                    if (acc.Accname == accname)
                    {
                        found = true;
                        passDic.Add(accname, acc.Accpass);
                        break;
                    }
                }
                if (!found)
                {
                    CLLog.Error("AccountList里没有" + accname);
                }
            }
            return passDic[accname];
        }

        /// <summary>
        /// Builds one header per account and reuses it on later calls. The password comes from
        /// GetPassword, so an unknown account throws there before anything is cached.
        /// </summary>
        private SEAuthHeader GetAuthHeader(string accname)
        {
            if (!authDic.ContainsKey(accname))
            {
                SEAuthHeader header = new SEAuthHeader();
                header.Token = "YOUR_API_TOKEN";
                header.User = accname;
                header.Password = GetPassword(accname);
                authDic.Add(accname, header);
            }
            return authDic[accname];
        }

        /// <summary>
        /// Sends every keyword of dic in one preview request, authenticated as the account of the
        /// first keyword's first record. Returns decoded HTML per keyword and sets errDic from the
        /// response failures. When every attempt threw, errDic instead holds a single _user failure
        /// with CustomCrawlCode.ServerError, which HandleFailsResult then applies to every record.
        /// </summary>
        private Dictionary<string, string> GetPreview(Dictionary<string, List<SmbBidRuleKeywordRecord>> dic, int device, int region, int page, int display, out Dictionary<string, Failure_preview> errDic)
        {
            errDic = null;
            Dictionary<string, string> result = new Dictionary<string, string>();
            List<string> keywordList = new List<string>();
            SEAuthHeader header = null;
            string accname = null;
            foreach (string keyword in dic.Keys)
            {
                keywordList.Add(keyword);
                if (header == null)
                {
                    header = GetAuthHeader(dic[keyword][0].AccountName);
                    accname = dic[keyword][0].AccountName;
                }
            }

            // The client is rebuilt on each call and kept in previewClient, so the field reflects
            // the account of the last request.
            previewClient = new BaiduV3PreviewService(header);
            ResHeader_preview res = null;
            bool success = false;
            int cnt = 0;
            while (!success && cnt < MaxSuccessiveCnt)
            {
                try
                {
                    res = previewClient.GetPreview(keywordList.ToArray(), device, region, page, display, 1);
                    success = true;
                }
                catch (Exception e)
                {
                    CLLog.Error(e.Message, e);
                }
                cnt++;
            }

            if (res != null)
            {
                CLLog.Error(string.Format("accname={0}\tquota:{1}\trquota:{2}", accname, res.Quota, res.Rquota));
                // Failures and successes can arrive in the same response: failures are mapped by
                // GetErrDic, while successful entries are still decoded below.
                if (res.Failures != null)
                {
                    CLLog.Error(res.Desc);
                    errDic = GetErrDic(keywordList, res.Failures);
                }
                if (res.Infos != null && res.Infos.Length > 0)
                {
                    foreach (Info_preview info in res.Infos)
                    {
                        // Each entry is a base64 gzip payload. A malformed entry throws out of
                        // this method, since only the network call is inside the try.
                        string html = unzip(info.Data);
                        result.Add(info.Keyword, html);
                    }
                }
            }
            else
            {
                CLLog.Error("GetPreview->cnt=" + cnt.ToString());
                errDic = new Dictionary<string, Failure_preview>();
                Failure_preview failer = new Failure_preview();
                failer.Code = CustomCrawlCode.ServerError;
                failer.Message = "Server throwed exception while calling method GetPreview.";
                errDic.Add(FailerHeader_USER, failer);
            }
            return result;
        }

        /// <summary>
        /// Maps each failure to the key HandleFailsResult expects. A position such as
        /// ..._sys.getpreviewrequest.keywords[2] is lowercased, cut after keywords and stripped of
        /// brackets to 2, which selects keywordList[2]. Positions containing _user map to that key,
        /// and anything else is stored under its original text. The first failure per keyword wins.
        /// An exception, such as a non-numeric index or a second _user entry, stops the loop and
        /// returns what was mapped so far.
        /// </summary>
        private Dictionary<string, Failure_preview> GetErrDic(List<string> keywordList, Failure_preview[] fails)
        {
            Dictionary<string, Failure_preview> errDic = new Dictionary<string, Failure_preview>();
            try
            {
                foreach (Failure_preview fail in fails)
                {
                    int code = fail.Code;
                    string errMsg = fail.Message;
                    string position = fail.Position;
                    if (position != null)
                    {
                        position = position.ToLower();
                        if (position.Contains("_sys.getpreviewrequest") && position.Contains("keywords"))
                        {
                            string index = position.Substring(position.IndexOf("keywords") + "keywords".Length).Trim(new char[] { '[', ']' });
                            int idx = Convert.ToInt32(index);
                            string keyword = keywordList[idx];
                            if (!errDic.ContainsKey(keyword))
                                errDic.Add(keyword, fail);
                        }
                        else if (position.Contains(FailerHeader_USER))
                        {
                            errDic.Add(FailerHeader_USER, fail);
                        }
                        else
                        {
                            if (!errDic.ContainsKey(fail.Position))
                                errDic.Add(fail.Position, fail);
                            CLLog.Error(string.Format("unrecognized error message code={0}\tcontent={1}\tmessage={2}\tposition={3}", fail.Code, fail.Content, fail.Message, fail.Position));
                        }
                    }
                    CLLog.Error(string.Format("code={0}\terrMsg={1}\tposition={2}", code, errMsg, position));
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return errDic;
        }

        /// <summary>
        /// Decodes base64, gunzips the bytes and reads them as UTF-8. Invalid base64 throws
        /// FormatException, and invalid gzip data throws from the stream.
        /// </summary>
        public static string unzip(string content)
        {
            byte[] zipped = Convert.FromBase64String(content);
            return Encoding.UTF8.GetString(Decompress(zipped));
        }

        /// <summary>
        /// Copies the decompressed stream in 1 024-byte blocks until Read returns 0, then returns
        /// the whole buffer.
        /// </summary>
        public static byte[] Decompress(byte[] zippedData)
        {
            MemoryStream ms = new MemoryStream(zippedData);
            GZipStream zipStream = new GZipStream(ms, CompressionMode.Decompress);
            MemoryStream outBuffer = new MemoryStream();
            byte[] block = new byte[1024];
            while (true)
            {
                int bytesRead = zipStream.Read(block, 0, block.Length);
                if (bytesRead <= 0)
                {
                    break;
                }
                outBuffer.Write(block, 0, bytesRead);
            }
            zipStream.Close();
            return outBuffer.ToArray();
        }

        /// <summary>
        /// First account with SE equal to 1, or null when there is none or the list is null.
        /// </summary>
        private ZallaBexInfo AccInfo
        {
            get
            {
                ZallaBexInfo account = null;
                List<ZallaBexInfo> accList = BaseGlobalData.GetInstance().AccountList;
                if (accList != null)
                {
                    foreach (ZallaBexInfo acc in accList)
                    {
                        if (acc.SE == 1)
                        {
                            account = acc;
                            break;
                        }
                    }
                }
                return account;
            }
        }

        #endregion

        #region 抓取 百度实况

        /// <summary>
        /// Groups the batch by keyword text, so duplicate keywords from different records share one
        /// request entry while each record still gets its own result. device becomes 1 if any
        /// record's scheme is mobile. region comes from the last record, which both batching
        /// workers keep equal across a batch. Pages go into resultSet before failures are handled;
        /// that order lets HandleFailsResult's consistency pass skip keys that already succeeded.
        /// An exception gives every record still without a result an error -1 entry.
        /// </summary>
        private void Invoke_BaiduCloud(List<SmbBidRuleKeywordRecord> keywordList)
        {
            CrawlLogger.Error(string.Format("调用百度云接口，queue={0},kList={1}",waitBaiduCloudAPIQueue.Count, keywordList.Count));
            try
            {
                int cntOfKeyword = 0;
                int device = 0;
                int region = 0;

                Dictionary<string, List<SmbBidRuleKeywordRecord>> dic = new Dictionary<string, List<SmbBidRuleKeywordRecord>>();
                foreach (SmbBidRuleKeywordRecord k in keywordList)
                {
                    if (IsMobile(k.SchemeId))
                        device = 1;
                    region = k.Region.RegionId;

                    if (!dic.ContainsKey(k.Keyword))
                        dic.Add(k.Keyword, new List<SmbBidRuleKeywordRecord> { k });
                    else
                        dic[k.Keyword].Add(k);

                    cntOfKeyword++;
                }

                // A region of 0 or 9999999 is replaced with the region code IPSearch reports.
                if (region == 0 || region == 9999999)
                {
                    region = IPSearch.GetInstance().CurrentRegionCode;
                }

                Dictionary<string, string> result = null;
                CLLog.Error(string.Format("===>调用百度云接口API:{0}个词", keywordList.Count));
                Dictionary<string, Failure_preview> failDic;
                result = this.previewWS.GetPreviewFromBaiduCloud(dic, device, region, 0, 0, out failDic);
                PutPageInfoToResultSet_baiducloud(result, dic, device);

                if (failDic != null)
                {
                    HandleFailsResult(failDic, dic,result.Keys.ToList(), CrawlChannel.BaiduCloud);
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                PutErrorToResultSet(keywordList, e.Message, CrawlChannel.BaiduCloud);
            }
        }

        #endregion

        #region 抓取 实况

        /// <summary>
        /// Same grouping as Invoke_BaiduCloud, but sent through the web-service preview. A fixed 6
        /// s pause precedes every call, and each call counts toward CrawlState.CntOfWebService.
        /// Only this path calls AfterHandleFailsResult, so account-wide pauses and the ladder
        /// step-up apply to the web-service channel alone.
        /// </summary>
        private void Invoke_Shikuang(List<SmbBidRuleKeywordRecord> keywordList)
        {
            try
            {
                System.Threading.Thread.Sleep(6000);
                CrawlState state = CrawlState.GetInstance();
                state.CntOfWebService += 1;

                int cntOfKeyword = 0;
                int device = 0;
                int region = 0;

                Dictionary<string, List<SmbBidRuleKeywordRecord>> dic = new Dictionary<string, List<SmbBidRuleKeywordRecord>>();
                foreach (SmbBidRuleKeywordRecord k in keywordList)
                {
                    if (IsMobile(k.SchemeId))
                        device = 1;
                    region = k.Region.RegionId;

                    if (!dic.ContainsKey(k.Keyword))
                        dic.Add(k.Keyword, new List<SmbBidRuleKeywordRecord> { k });
                    else
                        dic[k.Keyword].Add(k);

                    cntOfKeyword++;
                }

                if (region == 0 || region == 9999999)
                {
                    region = IPSearch.GetInstance().CurrentRegionCode;
                }

                Dictionary<string, string> result = null;
                CLLog.Error(string.Format("===>调用实况接口API:{0}个词", keywordList.Count));
                Dictionary<string, Failure_preview> failDic;
                result = this.previewWS.GetPreview(dic, device, region, 0, 0, out failDic);
                PutPageInfoToResultSet(result, dic,device);
                
                if(failDic!=null)
                {
                    HandleFailsResult(failDic, dic, result.Keys.ToList(),CrawlChannel.AgWebservice);
                    //从出现用户异常开始，之后的必须seperator下，不然就误判连续调用次数了
                    AfterHandleFailsResult(failDic);
                }


                //test Data 抓取次数清0
                if (state.CntOfWebService == 50)
                {
                    // Reaching exactly 50 web-service batches switches
                    // InvokeBaiduCloudAndWebservice back to the cloud channel for the next batch
                    // and restarts the count.
                    state.IsBaiduCloudAccessible = true;
                    state.CntOfWebService = 0;
                    CLLog.Error("IsBaiduCloudAccessible=true");
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                PutErrorToResultSet(keywordList, e.Message, CrawlChannel.AgWebservice);
            }
        }

        /// <summary>
        /// Gives every record still without a result an error entry with code -1 and the exception
        /// text, which releases waiting GetResult callers; existing entries and null records are
        /// skipped. Code -1 is not a server-internal error, so GetResult retries it only on the
        /// cloud channel while the cloud is marked unreachable.
        /// </summary>
        private void PutErrorToResultSet(List<SmbBidRuleKeywordRecord> keywordList, string msg, CrawlChannel channel)
        {
            lock (resultSet)
            {
                foreach (SmbBidRuleKeywordRecord k in keywordList)
                {
                    if (k == null || resultSet.ContainsKey(k))
                        continue;
                    SmbPageRecord pageRecord = new SmbPageRecord();
                    pageRecord.Keyword = k.Keyword;
                    pageRecord.PageNo = 1;
                    pageRecord.Description = msg;
                    pageRecord.ErrorCode = -1;
                    pageRecord.Channel = channel;
                    resultSet.Add(k, pageRecord);
                }
            }
        }

        /// <summary>
        /// 当API调用存在用户异常时，需要一次性处理url中的所有keyword
        /// </summary>
        /// <param name="failsDic"></param>
        private void AfterHandleFailsResult(Dictionary<string, Failure_preview> failsDic)
        {
            // Reacts only to account-wide failures. Codes 0 and 90191808 change nothing. 8904
            // records the error, moves the account's pause one step up and blocks this worker for
            // 60 s. Any other code records the error and disables the API flag for five minutes,
            // starting the timer only if the flag was still set.
            if (failsDic.ContainsKey(FailerHeader_USER))
            {
                int code = failsDic[FailerHeader_USER].Code;
                string msg = failsDic[FailerHeader_USER].Message;

                switch (code)
                {
                    case 0:
                        break;
                    case 8904:
                        curUserErrCode = code;
                        curUserErrMsg = msg;
                        AdjustSleepTime(true);
                        WaitUntilAPIUnForbidden(); // 超出请求限制--通过接口返回code=8904
                        break;
                    case 90191808:
                        break;
                    default:
                        curUserErrCode=code;
                        curUserErrMsg = msg;
                        if (isApiEnabled)
                        {
                            isApiEnabled = false;
                            WaitTime_ApiUnavailable();
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// 处理Webservice接口返回的Failure
        /// 将线程中处理部分提取出可重用代码
        /// </summary>
        /// <param name="failDic"></param>
        /// <param name="dic"></param>
        /// <param name="successKList"></param>
        /// <param name="channel"></param>
        private void HandleFailsResult(Dictionary<string, Failure_preview> failDic,Dictionary<string, List<SmbBidRuleKeywordRecord>> dic, List<string> successKList,CrawlChannel channel)
        {
            // Writes error results for failed keywords without replacing results already in
            // resultSet. A _user failure marks every record of every keyword as a user error and
            // ends the scan. A keyword position marks that keyword's records, which share one page
            // record. An unknown position is logged and also ends the scan, leaving later keywords
            // to the consistency pass below.
            try
            {
                int successCount = (successKList == null ? 0 : successKList.Count);
                Failure_preview failer = null;
                if (failDic != null)
                {
                    #region 解析失败条目
                    Dictionary<string, string> dicPostion = new Dictionary<string, string>();

                    foreach (string pos in failDic.Keys)
                    {
                        failer = failDic[pos];
                        int code = failer.Code;
                        string errMsg = failer.Message;

                        if (successKList != null  && successKList.Count>0 && pos==FailerHeader_USER)
                        {
                            CLLog.Error("_user error,but with some keyword success.");
                        }
                        if (pos == FailerHeader_USER)
                        {
                            //用户信息存在问题
                            foreach (string key in dic.Keys)
                            {
                                string word = key;
                                List<SmbBidRuleKeywordRecord> krList = dic[word];
                                foreach (SmbBidRuleKeywordRecord bidRecord in krList)
                                {

                                    SmbBidRuleKeywordRecord kRecord = bidRecord;
                                    SmbPageRecord pageRecord = new SmbPageRecord();
                                    pageRecord.Keyword = word;
                                    pageRecord.PageNo = 1;
                                    pageRecord.Description = errMsg;
                                    pageRecord.ErrorCode = code;
                                    pageRecord.IsUserError = true;
                                    pageRecord.Channel = channel;

                                    lock (resultSet)
                                    {
                                        if (!resultSet.ContainsKey(kRecord))
                                            resultSet.Add(kRecord, pageRecord);
                                    }

                                    if (!dicPostion.ContainsKey(word))
                                        dicPostion.Add(word, word);
                                }
                            }
                            break;
                        }
                        else
                        {
                            if (dic.ContainsKey(pos))
                            {
                                SmbPageRecord pageRecord = new SmbPageRecord();
                                pageRecord.Keyword = pos;
                                pageRecord.PageNo = 1;
                                pageRecord.Description = errMsg;
                                pageRecord.ErrorCode = code;
                                pageRecord.Channel = channel;

                                List<SmbBidRuleKeywordRecord> recordList = dic[pos];
                                foreach (SmbBidRuleKeywordRecord bidRecord in recordList)
                                {

                                    SmbBidRuleKeywordRecord kRecord = bidRecord;
                                    lock (resultSet)
                                    {
                                        if (!resultSet.ContainsKey(kRecord))
                                            resultSet.Add(kRecord, pageRecord);
                                    }
                                }

                                if (!dicPostion.ContainsKey(pos))
                                    dicPostion.Add(pos, pos);
                            }
                            else
                            {
                                CLLog.Error("-------------------ACCIDENT----------------------");
                                CLLog.Error(string.Format("position:{0}\tmessage:{1}\tcode:{2}", failer.Position,failer.Message,failer.Code));
                                CLLog.Error("-------------------------------------------------");
                                break;
                            }
                        }
                    }
                    //增加数据一致性检查（数组）存在失败结果丢失的情况
                    //解决方案，针对未获取到信息，即失败集合中不包含信息
                    if (successCount + dicPostion.Count < dic.Keys.Count)
                    {
                        // Example: 5 keywords, 2 pages returned and 2 failures mapped gives 4 < 5.
                        // Every keyword not in dicPostion then gets the last failure's code and
                        // message, or -1 with a generic text when no failure was read. Successful
                        // keywords are also outside dicPostion, but their entries already exist,
                        // so the ContainsKey check leaves them alone.
                        CLLog.Error("failureCount + successCount < total");
                        foreach (string key in dic.Keys)
                        {
                            string pos = key;
                            if (!dicPostion.ContainsKey(pos))
                            {
                                SmbPageRecord pageRecord = new SmbPageRecord();
                                pageRecord.Keyword = pos;
                                pageRecord.PageNo = 1;
                                if (failer != null)
                                {
                                    pageRecord.Description = failer.Message;//失败原因 待检查
                                    pageRecord.ErrorCode = failer.Code;
                                }
                                else
                                {
                                    pageRecord.Description = "抓取排名出现异常";//失败原因 待检查
                                    pageRecord.ErrorCode = -1;
                                }

                                pageRecord.Channel = channel;

                                List<SmbBidRuleKeywordRecord> recordList = dic[pos];
                                foreach (SmbBidRuleKeywordRecord bidRecord in recordList)
                                {
                                    SmbBidRuleKeywordRecord kRecord = bidRecord;
                                    lock (resultSet)
                                    {
                                        if (!resultSet.ContainsKey(kRecord))
                                            resultSet.Add(kRecord, pageRecord);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        #endregion

        #region 2014.5.9
        /// <summary>
        /// 将百度云抓取到的信息放入结果集合 by 2014-05-9
        /// </summary>
        /// <param name="result"></param>
        /// <param name="dic"></param>
        /// <param name="device"></param>
        private void PutPageInfoToResultSet_baiducloud(Dictionary<string, string> result, Dictionary<string, List<SmbBidRuleKeywordRecord>> dic, int device)
        {
            // Parses each returned HTML once per record, because the parser takes the record; the
            // mobile parser is used when device is 1. Each page is marked with whether any SEM
            // item exists and stored unless the key already has a result. CalledBaiduCloud is set
            // only on records whose result was stored here. An exception, such as a returned
            // keyword missing from dic, is only logged, and the remaining keywords get no result
            // from this method.
            try
            {
                if (result != null && result.Keys.Count > 0)
                {
                    foreach (string keyword in result.Keys)
                    {
                        List<SmbBidRuleKeywordRecord> kRecordList = dic[keyword];
                        foreach (SmbBidRuleKeywordRecord kr in kRecordList)
                        {
                            SmbPageRecord smbPageRecord = null;
                            if (device == 1)
                            {
                                smbPageRecord = SmbPageRecord.GetInstance(GarraVia.CrawlerTool.GetMobilePageRecord(kr, 1, result[keyword], 0, true));
                            }
                            else
                            {
                                smbPageRecord = SmbPageRecord.GetInstance(GarraVia.CrawlerTool.GetPageRecord(kr, 1, result[keyword], 0, true));
                            }

                            smbPageRecord.IsSemExist = isSEMExist(smbPageRecord); //是否抓取到SEM
                            smbPageRecord.Channel = CrawlChannel.BaiduCloud;
                            smbPageRecord.Description = null;
                            LogPageRecord(smbPageRecord, kr, true);
                            lock (resultSet)
                            {
                                if (!resultSet.ContainsKey(kr))
                                {
                                    kr.CalledBaiduCloud = true;
                                    resultSet.Add(kr, smbPageRecord);
                                }
                            }
                        }//end kr
                    }//end keyword
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// 将API抓取到的信息放入结果集合 by 2012-9-13
        /// </summary>
        /// <param name="result"></param>
        /// <param name="dic"></param>
        /// <param name="device"></param>
        private void PutPageInfoToResultSet(Dictionary<string, string> result, Dictionary<string, List<SmbBidRuleKeywordRecord>> dic, int device)
        {
            try
            {
                if (result != null && result.Keys.Count > 0)
                {
                    // A batch counts as a successful web-service call only when at least one page
                    // came back; AdjustSleepTime then steps the pause down once 50 such batches
                    // have accumulated.
                    successiveInvokeCount++;
                    CLLog.Error(string.Format("已连续调用实况接口{0}次", successiveInvokeCount));
                    AdjustSleepTime(false);

                    foreach (string keyword in result.Keys)
                    {
                        List<SmbBidRuleKeywordRecord> kRecordList = dic[keyword];
                        foreach (SmbBidRuleKeywordRecord kr in kRecordList)
                        {
                            SmbPageRecord smbPageRecord = null;
                            if (device == 1)
                            {
                                smbPageRecord = SmbPageRecord.GetInstance(GarraVia.CrawlerTool.GetMobilePageRecord(kr, 1, result[keyword], 0, true));
                            }
                            else
                            {
                                smbPageRecord = SmbPageRecord.GetInstance(GarraVia.CrawlerTool.GetPageRecord(kr, 1, result[keyword], 0, true));
                            }

                            smbPageRecord.Channel = CrawlChannel.AgWebservice;
                            smbPageRecord.IsSemExist = isSEMExist(smbPageRecord); //是否抓取到SEM
                            smbPageRecord.Description =null;
                            // An empty array instead of null lets consumers of the record iterate
                            // its items without a null check.
                            if (smbPageRecord.RecordItems == null)
                                smbPageRecord.RecordItems = new RecordItem[0];
                            LogPageRecord(smbPageRecord, kr,true);
                            lock (resultSet)
                            {
                                if (!resultSet.ContainsKey(kr))
                                    resultSet.Add(kr, smbPageRecord);
                            }
                        }//end kr
                    }//end keyword
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        #endregion

        #region 抓取 passport后台

        /// <summary>
        /// Backend worker for waitHoutaiQueue. It takes one record at a time, logs in once per
        /// switch-on using that record's account, then crawls through the backend crawler and
        /// stores the page unless a result already exists. If the login failed, each record gets a
        /// page carrying loginBaiduMessage without crawling. It sleeps 3 s between records and 1 s
        /// between empty passes, and exits when breakOut is set after the queue empties.
        /// </summary>
        private void executeCrwal()
        {
            try
            {
                isCrawlThreadStarted1 = true;
                CLLog.Error("调用executeCrawl()");
                Stopwatch singleCntSw = Stopwatch.StartNew(); //1分钟内执行抓取计数器
                int cnt = 0;

                int useRegion = IPSearch.GetInstance().CurrentRegionCode;
                int count = 0;
                while (true)
                {
                    while (waitHoutaiQueue.Count > 0)
                    {
                        SmbBidRuleKeywordRecord keyword = null;

                        lock (waitHoutaiQueue)
                        {
                            keyword = waitHoutaiQueue.Dequeue();
                        }

                        // Login runs only while one is still needed and SwitchOn is set. Clearing
                        // SwitchOn afterwards means a failed login is not retried until Start sets
                        // it again, and every later record in this run gets the failure message.
                        if (firstLoginHoutai && SwitchOn)
                        {
                            loginBaiduSuccess = LoginBaiduHoutaiByAccount(keyword.AccountName);
                            firstLoginHoutai = !loginBaiduSuccess;
                            SwitchOn = false;
                        }

                        SmbPageRecord pageRecord = null;

                        if (loginBaiduSuccess)
                        {
                            if (keyword == null)
                            {
                                CLLog.Error("BaiduCrawlUtil.executeCrawl:keyword is null");
                                continue;
                            }
                            pageRecord = getLocaPageRecordByService(keyword);
                            count++;
                            CLLog.Error("连续调用后台抓取次数：" + count);
                        }
                        else
                        {
                            //该账户抓取信息失败
                            pageRecord = new SmbPageRecord();
                            pageRecord.Keyword = keyword.Keyword;
                            pageRecord.Description = loginBaiduMessage;
                            pageRecord.ResultOfAPI = false;
                        }

                        if (pageRecord != null)
                        {
                            cnt += 1;
                            lock (resultSet)
                            {
                                if (!resultSet.ContainsKey(keyword))
                                    resultSet.Add(keyword, pageRecord);
                            }
                        }

                        // Per-minute throughput: once a minute has passed, the stopwatch restarts
                        // and cnt starts over.
                        if (singleCntSw.ElapsedMilliseconds >= 60 * 1000)
                        {
                            singleCntSw.Stop();
                            singleCntSw = Stopwatch.StartNew();
                            CLLog.Error("【后台：The Crawl count in latest 1 minute:" + cnt + "个】");
                            cnt = 0;
                        }

                        System.Threading.Thread.Sleep(3000);
                    }

                    if (breakOut)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }

                singleCntSw.Stop();
                CLLog.Error(DateTime.Now.ToString("【yyyy-MM-dd HH:mm:ss : " + cnt + "个】"));
                CLLog.Error("已退出抓取循环！");
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            isCrawlThreadStarted1 = false;
        }



        /// <summary>
        /// 被操作类调用获取关键词排名--使用通用API
        /// </summary>
        /// <param name="kr"></param>
        /// <param name="page"></param>
        /// <param name="mt"></param>
        /// <param name="isSaveDp"></param>
        /// <returns></returns>
        private SmbPageRecord GetPageRecordByBaiduService(SmbBidRuleKeywordRecord kr, int page, MonitorType mt, bool isSaveDp)
        {
            // Builds the request from the keyword, a mobile flag from DeviceType 1, and the
            // region. The region is translated through AreaCodeMap_keyofapi when the map has it,
            // otherwise the raw id is used, or 0 without a region. Non-empty HTML is parsed with
            // the mobile or PC parser, chosen by SchemeId. Otherwise the backend error code and
            // message are copied into a bare page record for getLocaPageRecordByService to act on.
            SmbPageRecord pageRecord = null;
            CrawlLogger.Error(string.Format("调用蜂巢后台:{0}，queue={1}", kr.Keyword,CountOfHoutaiQueue));
            CrawlWordReq word = null;
            Dictionary<int, int> areaCodeMap = BaseAppSetting.GetInstance().AreaCodeMap_keyofapi;
            CrawlWordResp resp = null;
            if (sc != null)
            {
                if (kr.Region != null)
                {
                    if(areaCodeMap.ContainsKey(kr.Region.RegionId))
                        word = new CrawlWordReq(kr.Keyword, areaCodeMap[kr.Region.RegionId], kr.DeviceType == 1);
                    else
                        word = new CrawlWordReq(kr.Keyword, kr.Region.RegionId, kr.DeviceType == 1);
                }
                else
                    word = new CrawlWordReq(kr.Keyword, 0, kr.DeviceType == 1);

                CLLog.Error(string.Format("关键词===={0}====进", kr.Keyword));
                resp = sc.CrawlWord(word);
                CLLog.Error(string.Format("关键词===={0}====出", kr.Keyword));
            }
            if (resp != null && !String.IsNullOrEmpty(resp.Html))
            {
                if (IsMobile(kr.SchemeId))
                {
                    pageRecord = SmbPageRecord.GetInstance(GarraVia.CrawlerTool.GetMobilePageRecord(kr, page, resp.Html, 0, true));
                }
                else
                {
                    pageRecord = SmbPageRecord.GetInstance(GarraVia.CrawlerTool.GetPageRecord(kr, page, resp.Html, 0, true));
                }
            }
            else
            {
                CLLog.Error(string.Format("********houtai fails:keyword:{0}\terrcode:{1}\terrorMessage:{2}", kr.Keyword, resp.ErrorCode, resp.ErrorMessage));

                pageRecord = new SmbPageRecord();
                pageRecord.ErrorCodeOfHoutai = resp.ErrorCode;
                pageRecord.Keyword = kr.Keyword;
                pageRecord.Description = resp.ErrorMessage;
                pageRecord.LocalFilePath = null;
            }
            return pageRecord;
        }

        /// <summary>
        /// 被操作类调用获取关键词排名--使用passport后台抓取关键词排名
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <returns></returns>
        private SmbPageRecord getLocaPageRecordByService(SmbBidRuleKeywordRecord keywordRecord)
        {
            // Crawls one record through the backend. Errors -5 and -2 trigger a fresh login and a
            // recrawl, repeated as long as logins succeed and the recrawl keeps returning those
            // codes. A failed login clears switchOn and keeps the error page. Negative codes get
            // the standard fetch-error description, and -4 also waits Level9 (30 s) in steps Stop
            // can cut short. Any exception becomes a page holding the exception text.
            SmbPageRecord smbPageRecord = null;
            BaseStrategy strategy = keywordRecord.BidStragegy;
            // 后台抓取默认只抓取第一页
            int page = 1;
            try
            {
                SmbPageRecord pageRecordAPI = null;
                Stopwatch sw = Stopwatch.StartNew();
                pageRecordAPI = GetPageRecordByBaiduService(keywordRecord, page, MonitorType.Page, true);
                while (pageRecordAPI.ErrorCodeOfHoutai == -5 || pageRecordAPI.ErrorCodeOfHoutai == -2)
                {
                    firstLoginHoutai = true;
                    loginBaiduSuccess = LoginBaiduHoutaiByAccount(keywordRecord.AccountName);
                    firstLoginHoutai = !loginBaiduSuccess;
                    if(loginBaiduSuccess)
                        pageRecordAPI = GetPageRecordByBaiduService(keywordRecord, page, MonitorType.Page, true);
                    else
                    {
                        switchOn = false;
                        break;
                    }
                }

                if (pageRecordAPI.ErrorCodeOfHoutai < 0)
                {
                    pageRecordAPI.Description = ErrorContainer.GetInstance().FetchPageError1;
                    if (pageRecordAPI.ErrorCodeOfHoutai == -4)
                    {
                        _sleep(CrawlUtil.Level9_SleepTime, ref breakOut);
                    }
                }

                LogPageRecord(pageRecordAPI, keywordRecord, false);

                sw.Stop();
                if (sw.ElapsedMilliseconds >= 4000)
                {
                    CLLog.Error(string.Format("抓取【{0}】排名所耗的时间为{1}", keywordRecord.Keyword, sw.ElapsedMilliseconds));
                }
                smbPageRecord = pageRecordAPI;
                // A description containing the success text is cleared, so callers read null as no
                // error.
                if (smbPageRecord.Description != null && smbPageRecord.Description.Contains("获取成功"))
                    smbPageRecord.Description = null;
                smbPageRecord.ResultOfAPI = false;
                //根据API页面正则测试 匹配到sem结果则进行策略过滤否则；视为无sem结果，放入passport队列抓取,
                //存在API 无sem结果，passport有sem结果现象
                smbPageRecord.IsSemExist = isSEMExist(pageRecordAPI); //是否抓取到SEM
            }
            catch (Exception ex)
            {
                smbPageRecord = new SmbPageRecord();
                smbPageRecord.Keyword = keywordRecord.Keyword;
                smbPageRecord.Description = ex.Message;
                smbPageRecord.ResultOfAPI = false;
                CLLog.Error(ex.Message, ex);
            }
            return smbPageRecord;
        }

        /// <summary>
        /// 当前pageRecord中时候存在SemPos>0的记录
        /// </summary>
        /// <param name="pr"></param>
        /// <returns></returns>
        public bool isSEMExist(PageRecord pr)
        {
            // True when any item has SemPos greater than 0; a null record or a null item array
            // gives false.
            bool isSemPosExist = false;
            if (pr != null && pr.RecordItems != null)
            {
                int len = pr.RecordItems.Length;
                for (int i = 0; i < len; i++)
                {
                    RecordItem item = pr.RecordItems[i];
                    if (item.SemPos > 0)
                        isSemPosExist = true;
                }
            }
            else
                isSemPosExist = false;
            return isSemPosExist;
        }
        public bool isLeftSEMExist(PageRecord pr)
        {
            // Same test, limited to items with IsLeft set.
            bool isLeftSemPosExist= false;
            if (pr != null && pr.RecordItems != null)
            {
                int len = pr.RecordItems.Length;
                for (int i = 0; i < len; i++)
                {
                    RecordItem item = pr.RecordItems[i];
                    if (item.IsLeft && item.SemPos > 0)
                        isLeftSemPosExist = true;
                }
            }
            else
            {
                isLeftSemPosExist = false;
            }

            return isLeftSemPosExist;
        }
        /// <summary>
        /// 记录记录信息到日志
        /// </summary>
        /// <param name="pr"></param>
        /// <param name="keywordRecord"></param>
        /// <param name="isApi"></param>
        public void LogPageRecord(PageRecord pr, SmbBidRuleKeywordRecord keywordRecord,bool isApi)
        {
            // Splits items by Seopos: an item with Seopos > 0 is listed as SEO, and every other
            // item, including ones with SemPos 0, is listed as SEM, each as url:position(side)|.
            // An empty list prints a placeholder, and a null region prints 0. A record without
            // items logs that no HTML was obtained. Exceptions are only logged, so this call does
            // not break a crawl path.
            try
            {
                if (pr != null && pr.RecordItems != null)
                {
                    string seoDp = string.Empty;
                    string semDp = string.Empty;
                    int len = pr.RecordItems.Length;
                    for (int i = 0; i < len; i++)
                    {
                        if (pr.RecordItems[i].Seopos > 0)
                            seoDp += string.Format("{0}:{1}({2})|", pr.RecordItems[i].Url, pr.RecordItems[i].Seopos, pr.RecordItems[i].IsLeft ? "左" : "右");
                        else
                            semDp += string.Format("{0}:{1}({2})|", pr.RecordItems[i].Url, pr.RecordItems[i].SemPos, pr.RecordItems[i].IsLeft ? "左" : "右");
                    }
                    if (string.IsNullOrEmpty(seoDp)) seoDp = "无";
                    if (string.IsNullOrEmpty(semDp)) semDp = "无";
                    string logInfo =string.Format( "AreaId:{0}   {1}\r\n【SEM】{2}\r\n【SEO】{3}\r\nisApi={4}",
                                (keywordRecord.Region==null ? 0 : keywordRecord.Region.RegionId), keywordRecord.Keyword, semDp, seoDp,isApi.ToString());

                    CLLog.Error(logInfo);
                }
                else
                {
                    CLLog.Error(string.Format("{0}    没有拿到HTML", keywordRecord.Keyword));
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// 检查当前keywordRecord中的域名是否属于pageRecord记录集合中
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="pageRecord"></param>
        /// <returns></returns>
        private bool belongDomainYn(SmbBidRuleKeywordRecord keywordRecord, PageRecord pageRecord)
        {
            // True when the page contains the record's own domain. For a LocRivalStrategy it is
            // also true when any domain from RivalList appears, stopping at the first match.
            string domain = keywordRecord.OurDomain;
            List<string> rivalList = BaseAppSetting.GetInstance().RivalList;
            bool belongOrNot = RankAnalysisTool.PageBelongDomainYn(pageRecord, domain); //filterDomain

            BaseStrategy bs = keywordRecord.BidStragegy;
            if (bs != null && bs is LocRivalStrategy)
            {
                int cnt = rivalList.Count;

                for (int i = 0; i < cnt; i++)
                {
                    string curBnfdomain = rivalList[i];
                    if (RankAnalysisTool.PageBelongDomainYn(pageRecord, curBnfdomain))
                    {
                        belongOrNot = true;
                        break;
                    }
                }
            }

            return belongOrNot;
        }

        /// <summary>
        /// Re-crawls through CrawlerTool.GetPageRecordV2 while the page description contains
        /// PageRecord.SealedError, at most five times, and returns the last page; a null page or an
        /// empty description returns at once. On an exception it is logged, and the page from
        /// before the failing call is returned.
        /// </summary>
        private PageRecord reFetchLocalPageRecord(SmbBidRuleKeywordRecord keywordRecord, PageRecord record, int pageNo)
        {
            PageRecord localpageRecord = record;
            try
            {
                int retryCount = 0;
                while (localpageRecord != null && !string.IsNullOrEmpty(localpageRecord.Description) &&
                       localpageRecord.Description.Contains(PageRecord.SealedError) && retryCount < 5)
                {
                    localpageRecord = CrawlerTool.GetPageRecordV2(keywordRecord, pageNo, MonitorType.Page, true);
                    retryCount++;
                }
                if (retryCount > 0)
                    CLLog.Error("【" + keywordRecord.Keyword + "】因需要输入验证码重试抓取的次数：" + retryCount);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return localpageRecord;
        }

        /// <summary>
        /// Removes saved HTML under the htmls folder beside the executable when it is older than
        /// span months. Folders with eight-character names are read as yyyyMMdd and deleted whole
        /// when older than today minus span months. The DefaultDay folder is instead scanned file
        /// by file, and folders with other names are left alone. Any error outside the per-file
        /// parse ends the whole sweep with a log line.
        /// </summary>
        public void DeleteHtmls(int span)
        {
            try
            {
                DateTime now = DateTime.Now.Date;
                string htmlsPath = Application.StartupPath + "\\htmls";
                if (!Directory.Exists(htmlsPath))
                    return;

                string[] dirs = Directory.GetDirectories(htmlsPath);
                if (dirs != null)
                {
                    int cnt = dirs.Length;
                    string DefaultDay = "00010101";
                    for (int i = 0; i < cnt; i++)
                    {
                        DirectoryInfo di = new DirectoryInfo(dirs[i]);
                        string diName = di.Name;
                        if (diName != DefaultDay)
                        {
                            if (diName.Length == 8)
                            {
                                int year = 0;
                                int.TryParse(diName.Substring(0, 4), out year);
                                int month = 0;
                                int.TryParse(diName.Substring(4, 2), out month);
                                int day = 0;
                                int.TryParse((diName.Substring(6, 2)), out day);
                                // A part that fails to parse stays 0, and DateTime rejects a year,
                                // month or day of 0 with an exception that the outer catch turns
                                // into the end of the sweep.
                                DateTime time = new DateTime(year, month, day);
                                if (time < now.AddMonths(-span))
                                {
                                    Directory.Delete(dirs[i], true);
                                }
                            }
                        }
                        else
                        {
                            string[] ss = Directory.GetFiles(dirs[i]);
                            foreach (string sspath in ss)
                            {
                                FileInfo fi = new FileInfo(sspath);
                                // Keeps the name up to two characters before the last dot, then
                                // takes the second-to-last underscore part as the date. For a name
                                // shaped a_yyyyMMdd_3.html the cut gives a_yyyyMMdd_, which splits
                                // into a, yyyyMMdd and an empty part, so index len - 2 is the
                                // date. A name with no dot or no underscore throws here, outside
                                // the inner try, and ends the sweep.
                                String fName = fi.Name.Substring(0, fi.Name.LastIndexOf(".") - 1);
                                string[] fNames = fName.Split('_');
                                int len = fNames.Length;
                                string ftime = fNames[len - 2];
                                try
                                {
                                    DateTime dateTime = DateTime.ParseExact(ftime, "yyyyMMdd", CultureInfo.CurrentCulture);
                                    // Files are compared with the current time, while folders are
                                    // compared with today's date.
                                    if (dateTime < System.DateTime.Now.AddMonths(-span))
                                    {
                                        File.Delete(sspath);
                                    }
                                }
                                catch (Exception e)
                                {
                                    CLLog.Error(e.Message, e);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        #region 配置文件，可支持动态修改

        /// <summary>
        /// Resolved against the process working directory, not Application.StartupPath as
        /// DeleteHtmls uses.
        /// </summary>
        private const string RelativePath = "Config/crawl.ini";
        //class-level constant
        private void CreateConfFile()
        {
            // Ensures the Config folder and an empty crawl.ini exist so ParseConfFile can open the
            // file; an existing file is left untouched.
            FileStream fs = null;
            StreamReader reader = null;
            try
            {
                if (!Directory.Exists("Config"))
                {
                    Directory.CreateDirectory("Config");
                }

                if (!File.Exists(RelativePath))
                {
                    fs = File.Create(RelativePath);
                    //write the encoding info
                    StreamWriter writer = null;
                    try
                    {
                        writer = new StreamWriter(fs, Encoding.UTF8);
                        writer.Write("");
                    }
                    catch (Exception e)
                    {
                        CLLog.Error(e.Message, e);
                    }
                    finally
                    {
                        if (writer != null)
                            writer.Close();
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Reads lines of the form name=milliseconds into sleepDic. Splitting on = drops empty
        /// pieces, and exactly two pieces are required: acc=12000 stores 12 000, while acc= and
        /// a=b=c are ignored. A name already present keeps its value, so the first line for a name
        /// wins. A non-numeric value stores 0.
        /// </summary>
        private void ParseConfFile()
        {
            FileStream fs = null;
            StreamReader reader = null;
            try
            {
                fs = new FileStream(RelativePath, FileMode.Open);
                reader = new StreamReader(fs, Encoding.UTF8);
                while (!reader.EndOfStream)
                {
                    string strLine = reader.ReadLine();
                    if (!string.IsNullOrEmpty(strLine) && strLine.Contains("="))
                    {
                        string[] strLineArr = strLine.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                        if (strLineArr != null && strLineArr.Length == 2)
                            if (!sleepDic.ContainsKey(strLineArr[0]) && !string.IsNullOrEmpty(strLineArr[0]))
                            {
                                int sleepTime = 0;
                                int.TryParse(strLineArr[1], out sleepTime);
                                sleepDic.Add(strLineArr[0], sleepTime);
                            }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Called from the constructor. Failures are only logged, so an unreadable config leaves
        /// sleepDic empty and accounts start at Level5 on first use.
        /// </summary>
        private void InitTime()
        {
            try
            {
                CreateConfFile();
                ParseConfFile();
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Replaces crawl.ini with the current sleepDic in the format ParseConfFile reads, so
        /// adjusted pauses survive a restart. If writing fails after the delete, the next start
        /// finds no file and creates an empty one.
        /// </summary>
        public void WriteSleepConfig()
        {
            FileStream fs = null;
            try
            {
                if (File.Exists(RelativePath))
                {
                    File.Delete(RelativePath);
                }
                fs = new FileStream(RelativePath, FileMode.Create);

                byte[] byt = Encoding.UTF8.GetBytes(GetSleepDicStr());
                fs.Write(byt, 0, byt.Length);

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Flush();
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Joins entries as name=value lines separated by CRLF. Empty names, such as the one
        /// SleepTime creates while curAccName is still empty, are skipped; ParseConfFile could not
        /// read such a line back anyway.
        /// </summary>
        private string GetSleepDicStr()
        {
            string strConf = string.Empty;
            foreach (string key in sleepDic.Keys)
            {
                if (string.IsNullOrEmpty(key))
                {
                    CLLog.Error("GetSleepDicStr have empty String.");
                    continue;
                }

                if (string.IsNullOrEmpty(strConf))
                    strConf = string.Format("{0}={1}", key, sleepDic[key]);
                else
                    strConf += string.Format("\r\n{0}={1}", key, sleepDic[key]);
            }
            return strConf;
        }
        #endregion


        /// <summary>
        /// Read without the queue lock, so the value is only a snapshot.
        /// </summary>
        public int CountOfAPIQueue { get { return waitAPIQueue.Count; } }

        public int CountOfHoutaiQueue { get { return waitHoutaiQueue.Count; } }


        #endregion


        /// <summary>
        /// These explicit ICrawlUtil members throw NotSupportedException. Code holding only the
        /// interface cannot crawl with this class; the public Put, GetResult and Start are reached
        /// through CrawlUtil itself.
        /// </summary>
        void ICrawlUtil.Put(SmbBidRuleKeywordRecord keywordRecord)
        {
            throw new NotSupportedException();
        }

        SmbPageRecord ICrawlUtil.GetResult(SmbBidRuleKeywordRecord keywordRecord, ref bool isBreak)
        {
            throw new NotSupportedException();
        }

        void ICrawlUtil.Start()
        {
            throw new NotSupportedException();
        }

        KwServer ICrawlUtil.GetKwPriceAndStatus(SmbBidRuleKeywordRecord keywordRecord, ref bool isBreak)
        {
            throw new NotSupportedException();
        }


        #region 设置单个关键词的出价

        /// <summary>
        /// 设置单个关键词的出价
        /// </summary>
        /// <param name="bidRecord"></param>
        /// <param name="price"></param>
        /// <param name="isBreak"></param>
        public KwServer SetKwPrice(SmbBidRuleKeywordRecord bidRecord, double price, ref bool isBreak)
        {
            // Bid changes are not handled by this class; every call throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes the message to both CLLog and CrawlLogger.
        /// </summary>
        private void Error(string msg)
        {
            CLLog.Error(msg);
            CrawlLogger.Error(msg);
        }



        #endregion

        /// <summary>
        /// Requests a logging address with the query string from GetAPIJson, carrying the account's
        /// quota figures, and reads the reply. Exceptions are logged and swallowed, and the method
        /// returns true either way.
        /// </summary>
        private bool SendApiLog(string accname, int quota, int rquota)
        {
            bool isSucc = true;
            try
            {
                string url = "http://log.client.example/SEMLog/SEMLog" + GetAPIJson(accname, quota, rquota);
                WebClient web = new WebClient();
                StreamReader reader = new StreamReader(web.OpenRead(url));
                string result = reader.ReadToEnd();
                reader.Close();
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return isSucc;
        }

        /// <summary>
        /// Builds only the query part, starting with ?, with accname and the quota values inserted
        /// as given, without URL encoding.
        /// </summary>
        private string GetAPIJson(string accname, int quota, int rquota)
        {
            string jsonStr = null;
            string param = @"?token={0}&accname={1}&quota={2}&rquota={3}";
            jsonStr = string.Format(param, "YOUR_API_TOKEN", accname, quota, rquota);
            return jsonStr;
        }

        /// <summary>
        /// 根据创意域名：获取百度账户中首条记录，
        /// 1、如果是mobile类型，先判断是否存在对应的pc域名，如果有则先返回pc域名记录，否则返回百度搜泉域名Record
        /// 2、如果不是mobile类型，则直接返回网址Record
        /// 3、否则返回一个空记录
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="zhDomain"></param>
        /// <param name="pr"></param>
        /// <param name="isMobile"></param>
        /// <returns></returns>
        public static RecordItem Get1stSemDomainRecordItem(string domain, string zhDomain, PageRecord pr,bool isMobile)
        {
            // For mobile pages only, when no item was found for domain, falls back to the first
            // SEM item whose Url equals zhDomain exactly. An empty zhDomain, or a page without
            // items, keeps the null result.
            RecordItem ri = RankAnalysisTool.get1stSemDomainRecordItem(domain, pr);

            if(isMobile && ri==null && !string.IsNullOrEmpty(zhDomain))
            {
                // 判断mobile 泉网段信息中是否存在zhDomain中包含的记录
                if (pr != null && pr.RecordItems != null)
                {
                    int len = pr.RecordItems.Length;
                    for (int i = 0; i < len; i++)
                    {
                        RecordItem ti = pr.RecordItems[i];
                        if (ti.SemPos > 0 )
                        {
                            if(ti.Url==zhDomain)
                            {
                                ri = ti;
                                break;
                            }
                        }
                    }
                }
            }
           
            return ri;
        }

        #region MyRegion

        /// <summary>
        /// Cloud-only worker with the same batching rules as ExecuteCrawlV2: up to five records of
        /// one region, sent at five records or after 2 s. It reads waitBaiduCloudAPIQueue and
        /// always calls Invoke_BaiduCloud. Records still queued after the drain loop are answered
        /// with a user error carrying curUserErrCode instead of being crawled. It exits when
        /// breakOut is set and logs calls per minute.
        /// </summary>
        private void executeCrawlByBaiduCloudAPI()
        {
            try
            {
                isCrawlThreadStarted3 = true;
                CLLog.Error("调用executeCrawlByAPI()");

                int cntOfSingleMin = 0;

                Stopwatch singleCntSw = Stopwatch.StartNew(); //1分钟计数器
                Stopwatch waitSw = Stopwatch.StartNew(); //1秒计数器
                Stopwatch one_minute = Stopwatch.StartNew();
                List<SmbBidRuleKeywordRecord> kList = new List<SmbBidRuleKeywordRecord>();
                int curRegional = 0;
                while (true)
                {
                    // 出队
                    while (waitBaiduCloudAPIQueue.Count > 0 || kList.Count>0)
                    {
                        lock (waitBaiduCloudAPIQueue)
                        {
                            if (waitBaiduCloudAPIQueue.Count > 0 && kList.Count < 5)
                            {
                                while (waitBaiduCloudAPIQueue.Count > 0 && kList.Count < 5)
                                {
                                    if (kList.Count == 0){
                                        singleCntSw = Stopwatch.StartNew();
                                    }

                                    SmbBidRuleKeywordRecord r=waitBaiduCloudAPIQueue.Dequeue();
                                    if (kList.Count == 0)
                                        curRegional = r.Region.RegionId;
                                    if (curRegional == r.Region.RegionId)
                                        kList.Add(r);
                                    else
                                    {
                                        waitBaiduCloudAPIQueue.Enqueue(r);
                                        break;
                                    }
                                }
                            }
                        }

                        if (kList.Count == 5 ||
                            (kList.Count > 0 && singleCntSw.ElapsedMilliseconds >= 2000)
                            )
                        {
                            singleCntSw.Stop();

                            if (kList[0].AccountName != CurAccName)
                            {
                                CurAccName = kList[0].AccountName;
                            }
                            Invoke_BaiduCloud(kList);
                            cntOfSingleMin++;
                            kList.Clear();
                        }
                        Thread.Sleep(100);
                    }

                    if (kList.Count > 0)
                    {
                        lock(resultSet)
                        {
                            foreach(SmbBidRuleKeywordRecord k in kList)
                            {
                                SmbBidRuleKeywordRecord r =k;

                                SmbPageRecord pageRecord = new SmbPageRecord();
                                pageRecord.Keyword = r.Keyword;
                                pageRecord.ErrorCode = this.curUserErrCode;
                                pageRecord.Description = "百度云错误";
                                pageRecord.IsUserError = true;
                                resultSet.Add(r, pageRecord);
                            }
                        }
                        kList.Clear();
                    }

                    if(waitBaiduCloudAPIQueue.Count>0)
                    {
                        List<SmbBidRuleKeywordRecord> tempList = new List<SmbBidRuleKeywordRecord>();
                        lock (waitAPIQueue)
                        {
                            while (waitBaiduCloudAPIQueue.Count > 0)
                                tempList.Add(waitBaiduCloudAPIQueue.Dequeue());
                        }
                        lock (resultSet)
                        {
                            foreach (SmbBidRuleKeywordRecord k in tempList)
                            {
                                SmbBidRuleKeywordRecord r = k;

                                SmbPageRecord pageRecord = new SmbPageRecord();
                                pageRecord.Keyword = r.Keyword;
                                pageRecord.ErrorCode = this.curUserErrCode;
                                pageRecord.Description = "百度云错误";
                                pageRecord.IsUserError = true;
                                resultSet.Add(r, pageRecord);
                            }
                        }
                    }
                    if (breakOut)
                    {
                        break;
                    }
                    Thread.Sleep(500);
                    if (one_minute.ElapsedMilliseconds >= 60 * 1000)
                    {
                        one_minute.Stop();
                        one_minute = Stopwatch.StartNew();
                        CLLog.Error("【API：1分钟内调用百度云接口次数:" + cntOfSingleMin + "次】");
                        CLLog.Error(string.Format("waitBaiduCloudAPIQueue.Count={0}\tinternal_invoke.ElapsedMilliseconds={1}\tkList.cou={2}",waitBaiduCloudAPIQueue.Count,waitSw.ElapsedMilliseconds,kList.Count));
                        cntOfSingleMin = 0;
                    }
                }
                CLLog.Error("executeCrawlByBaiduCloudAPI已退出抓取循环！");
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            isCrawlThreadStarted3 = false;
        }

        #endregion

        /// <summary>
        /// Last account-wide error code and message set by AfterHandleFailsResult; the cloud worker
        /// copies the code into the error results it creates.
        /// </summary>
        private int curUserErrCode = 0;
        private string curUserErrMsg = null;
        /// <summary>
        /// The worker behind Put and GetResult. Each pass moves up to five records sharing the
        /// first record's region into kList. A record from another region goes back to the tail and
        /// ends that pass, and a record without a region gets an error result at once. Example:
        /// queue A(r1), B(r1), C(r2), D(r1) yields kList A, B and queue D, C; the next pass adds D
        /// and requeues C.
        /// </summary>
        public void ExecuteCrawlV2()
        {
            try
            {
                isCrawlThreadStarted4 = true;
                CLLog.Error("调用ExecuteCrawlV2()");

                int cntOfSingleMin = 0;

                Stopwatch singleCntSw = Stopwatch.StartNew(); //1分钟计数器
                Stopwatch waitSw = Stopwatch.StartNew(); //1秒计数器
                Stopwatch one_minute = Stopwatch.StartNew();
                List<SmbBidRuleKeywordRecord> kList = new List<SmbBidRuleKeywordRecord>();
                int curRegional = 0;
                while (true)
                {
                    // 出队
                    while (waitGlobalApiQueue.Count > 0 || kList.Count > 0)
                    {
                        lock (waitGlobalApiQueue)
                        {
                            if (waitGlobalApiQueue.Count > 0 && kList.Count < 5)
                            {
                                while (waitGlobalApiQueue.Count > 0 && kList.Count < 5)
                                {
                                    if (kList.Count == 0)
                                    {
                                        singleCntSw = Stopwatch.StartNew();
                                    }

                                    SmbBidRuleKeywordRecord r = waitGlobalApiQueue.Dequeue();
                                    if (r.Region == null)
                                    {
                                        PutErrorToResultSet(new List<SmbBidRuleKeywordRecord> { r }, "抓取排名出现异常", CrawlChannel.AgWebservice);
                                        continue;
                                    }
                                    if (kList.Count == 0)
                                        curRegional = r.Region.RegionId;
                                    if (curRegional == r.Region.RegionId)
                                        kList.Add(r);
                                    else
                                    {
                                        waitGlobalApiQueue.Enqueue(r);
                                        break;
                                    }
                                }
                            }
                        }

                        // A batch is sent at five records or 2 s after its first record was added,
                        // since the stopwatch restarts only while kList is empty. CurAccName
                        // follows the batch's first record, so AdjustSleepTime changes that
                        // account's pause.
                        if (kList.Count == 5 ||
                            (kList.Count > 0 && singleCntSw.ElapsedMilliseconds >= 2000) 
                            )
                        {
                            singleCntSw.Stop();

                            if (kList[0].AccountName != CurAccName)
                            {
                                CurAccName = kList[0].AccountName;
                            }
                            this.InvokeBaiduCloudAndWebservice(kList);
                            cntOfSingleMin++;
                            kList.Clear();
                        }
                        Thread.Sleep(100);
                    }
                    // breakOut is checked only after the drain loop exits, that is, when the queue
                    // and kList are both empty; the 500 ms pause sets how soon new records are
                    // noticed while idle.
                    if (breakOut)
                    {
                        break;
                    }
                    Thread.Sleep(500);
                    if (one_minute.ElapsedMilliseconds >= 60 * 1000)
                    {
                        one_minute.Stop();
                        one_minute = Stopwatch.StartNew();
                        CLLog.Error("【ExecuteCrawlV2：1分钟内调用百度云接口次数:" + cntOfSingleMin + "次】");
                        CLLog.Error(string.Format("waitGlobalApiQueue.Count={0}\tinternal_invoke.ElapsedMilliseconds={1}\tkList.cou={2}", waitGlobalApiQueue.Count, waitSw.ElapsedMilliseconds, kList.Count));
                        cntOfSingleMin = 0;
                    }
                }
                CLLog.Error("ExecuteCrawlV2已退出抓取循环！");
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            isCrawlThreadStarted4 = false;
        }

        /// <summary>
        /// Running flags that each worker sets when its body starts and clears when it exits,
        /// including after an exception; the Start helpers read them to avoid starting a second
        /// thread.
        /// </summary>
        private bool isCrawlThreadStarted1 = false;
        private bool isCrawlThreadStarted2 = false;
        private bool isCrawlThreadStarted3 = false;
        private bool isCrawlThreadStarted4 = false;

        /// <summary>
        /// Picks the channel per batch from CrawlState: the cloud when it is accessible, otherwise
        /// the web-service preview. Invoke_Shikuang switches the cloud back on after 50 web-service
        /// batches.
        /// </summary>
        private void InvokeBaiduCloudAndWebservice(List<SmbBidRuleKeywordRecord> list)
        {
            CrawlState state = CrawlState.GetInstance();
            if (state.IsBaiduCloudAccessible)
            {
                this.Invoke_BaiduCloud(list);
            }
            else
            {
                this.Invoke_Shikuang(list);
            }
        }

        /// <summary>
        /// Owner window set by Start and passed to the backend crawler in Login; it is null when
        /// Start was called without one.
        /// </summary>
        public IWin32Window window = null;
    }
}
