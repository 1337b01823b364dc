/*
 * Runs one function over a list of arguments on a SmartThreadPool, keeping at most
 * ConcurrentThreads work items in flight and refilling slots as items finish. EnQueueUserWorkItem
 * drives the run on the calling thread and blocks, checking the items every 500 ms. Each finished
 * result is read as a BidResult, which may push its argument back for another try or raise
 * NeedStopped. InterruptQueue, called from elsewhere, stops new items being queued; the run then
 * waits for the items in flight and raises Interrupted instead of AllTaskEndded. CheckExecutable
 * may veto a run before it starts, then ThreadsBeforeStart and ThreadsAfterEnd bracket a run that
 * does not throw.
 */
using System;
using System.Collections.Generic;
using Amib.Threading;
using NorraTor.Function;
using AGBaseEntity.Entity;

namespace AGBidHelper.Utils
{
    /// <summary>
    /// 线程池工具类
    /// </summary>
    public class ThreadPoolUtil
    {
        #region events
        public event event_noArgs Interrupted = null;
        public event event_noArgs AllTaskEndded = null;
        public event event_noArgs ThreadsBeforeStart = null;
        public event event_noArgs ThreadsAfterEnd = null;
        /// <summary>
        /// Returning false aborts the run before a pool is created, and no other event fires.
        /// </summary>
        public event event_returnBool_noArgs CheckExecutable = null;
        /// <summary>
        /// A finished item's BidResult asks the whole run to stop (BreakAll, e.g. the search page
        /// asked for a verification code); handlers get the items still in flight.
        /// </summary>
        public event event_args1 NeedStopped = null;
        #endregion events

        #region private members
        private SmartThreadPool smartThreadPool = null;
        /// <summary>
        /// Holds the argument list of the latest run.
        /// </summary>
        private List<object> args = null;
        /// <summary>
        /// Nothing in this class clears it. After an interruption, later runs on the same object
        /// queue nothing, raise Interrupted and return false.
        /// </summary>
        private bool isBreakOutQueue = false;//中断（终止）线程队列
        /// <summary>
        /// In-flight limit per round; it starts at the maximum worker count.
        /// </summary>
        private int concurrentThreads = 0;
        /// <summary>
        /// These two values are copied into each new pool that a run creates.
        /// </summary>
        public int _minThreads = 0;
        public int _maxThreads = 0;
        #endregion private members

        #region constructor
        public ThreadPoolUtil(int minWorkThreadCount, int maxWorkThreadCount)
        {
            _minThreads = minWorkThreadCount;
            _maxThreads = maxWorkThreadCount;
            concurrentThreads = maxWorkThreadCount;
        }
        /// <summary>
        /// Defaults to 6 to 10 workers, so up to 10 items run at once.
        /// </summary>
        public ThreadPoolUtil() : this(6, 10) { }
        #endregion constructor

        #region properties

        public bool IsBreakOutQueue
        {
            get { return isBreakOutQueue; }
        }

        public int MaxThreads
        {
            // Reads and writes the pool of the latest run, so a run must already have started.
            get { return smartThreadPool.MaxThreads; }
            set { smartThreadPool.MaxThreads = value; }
        }

        /// <summary>
        /// 每轮并发的线程数
        /// </summary>
        public int ConcurrentThreads
        {
            get { return concurrentThreads; }
            set { concurrentThreads = value; }
        }
        #endregion properties

        #region method

        public bool EnQueueUserWorkItem(Amib.Threading.Func<object, object> action, List<object> args)
        {
            // Stays false on a veto, an interruption or an exception; true when every argument
            // finishes, or when the list is null or empty.
            bool res = false;
            this.args = args;
            List<IWorkItemResult<object>> workitemList = new List<IWorkItemResult<object>>();
            int downloadErrCnt = 0;
            try
            {
                if (CheckExecutable != null)
                {
                    if (!CheckExecutable()) return false;
                }

                // Each run gets a fresh pool, replacing the previous reference.
                smartThreadPool = new SmartThreadPool();
                smartThreadPool.MinThreads = _minThreads;
                smartThreadPool.MaxThreads = _maxThreads;

                if (this.ThreadsBeforeStart != null) this.ThreadsBeforeStart();

                if (null != args && args.Count > 0)
                {
                    Stack<object> argsStack = new Stack<object>();
                    int argsLen = args.Count;
                    // Pushing in reverse makes Pop return arguments in list order: [a, b, c]
                    // queues a first.
                    for (int i = argsLen - 1; i >= 0; i--)
                    {
                        argsStack.Push(args[i]);
                    }

                    while (true)
                    {
                        if (argsStack.Count == 0 && workitemList.Count == 0) break;

                        // Example: ConcurrentThreads 10 with 4 items in flight queues up to 6 new
                        // ones.
                        int qty = concurrentThreads - workitemList.Count;
                        //获取到线程
                        if (qty > 0)
                        {
                            for (int j = 0; j < qty; j++)
                            {
                                if (argsStack.Count == 0 || isBreakOutQueue) break;

                                IWorkItemResult<object> workitem = smartThreadPool.QueueWorkItem(action, argsStack.Pop());
                                workitemList.Add(workitem);

                                // Each new item delays the loop by 500 ms, so filling 10 slots
                                // takes about 5 seconds.
                                System.Threading.Thread.Sleep(500);//睡眠一下，防止线程数启动一半
                            }
                        }

                        //只要有队列走完，就退出（目的：只要有其中一个线程完成，就退出）
                        waitAny(workitemList);

                        bool isExist = false;//是否（曾经）已经存在重新爬取的的线程标识
                        // Removes finished items. Their retry arguments go on top of the stack, so
                        // they are queued before any argument not yet tried.
                        isExist = _checkState(workitemList, argsStack, ref downloadErrCnt);

                        // An interruption is noticed after each wait, even if arguments remain.
                        if ((argsStack.Count == 0 && workitemList.Count == 0) || isBreakOutQueue) break;
                    }

                    CLLog.Error(string.Format("argsStack.Count={0}\tworkitemList.Count={1}\tthis.isBreakOutQueue={2}", argsStack.Count, workitemList.Count, isBreakOutQueue.ToString()));
                    if (isBreakOutQueue)
                    {
                        if (workitemList.Count > 0) waitAll(workitemList);//主动终止，则等待线程完成
                        if (this.Interrupted != null) this.Interrupted();
                    }
                    else
                    {
                        res = true;
                        if (this.AllTaskEndded != null) this.AllTaskEndded();
                        // The pool is shut down only after AllTaskEndded handlers return.
                        ClosePool();
                    }
                }
                else
                {
                    // An empty or null list counts as success without AllTaskEndded, though
                    // ThreadsAfterEnd still fires.
                    res = true;
                }

                if (this.ThreadsAfterEnd != null) this.ThreadsAfterEnd();
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            finally
            {
                CLLog.Error("EnQueueUserWorkItem completed...");
            }

            return res;
        }


        private void waitAll(List<IWorkItemResult<object>> workitemList)
        {
            CLLog.Error("Invoke ThreadPoolUtil.waitAll");
            try
            {
                // Checks every 500 ms until each item is completed or canceled. runedWorkitemList
                // keeps an item from being counted twice across passes.
                if (null == workitemList || workitemList.Count == 0) return;

                int cnt = workitemList.Count;

                CLLog.Error("workitemList.Count=" + cnt);

                int doneCount = 0;//已经完成或者取消数
                List<IWorkItemResult<object>> runedWorkitemList = new List<IWorkItemResult<object>>();
                while (true)
                {
                    foreach (IWorkItemResult<object> item in workitemList)
                    {
                        if ((item.IsCompleted || item.IsCanceled) && !runedWorkitemList.Contains(item))
                        {
                            runedWorkitemList.Add(item);
                            doneCount++;
                        }
                    }

                    if (doneCount == cnt) break;
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        private void waitAny(List<IWorkItemResult<object>> workitemList)
        {
            try
            {
                // Returns as soon as any item is completed or canceled, and right away for an
                // empty list.
                if (null != workitemList && workitemList.Count > 0)
                {
                    while (true)
                    {
                        foreach (IWorkItemResult<object> item in workitemList)
                        {
                            if (item.IsCompleted || item.IsCanceled)
                            {
                                return;
                            }
                        }
                        System.Threading.Thread.Sleep(500);
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        private bool _checkState(List<IWorkItemResult<object>> workItemList, Stack<object> argsStack,ref int downloadErrCnt)
        {
            bool res = false;
            try
            {
                // Only completed items are removed. Removal happens after the scan, so NeedStopped
                // handlers still see this round's finished items in the list.
                int len = workItemList.Count;
                List<IWorkItemResult<object>> removeList = new List<IWorkItemResult<object>>();
                for (int j = 0; j < len; j++)
                {
                    IWorkItemResult<object> item = workItemList[j];
                    if (item.IsCompleted)
                    {
                        removeList.Add(item);

                        #region
                        try
                        {
                            // A result that is not a BidResult becomes null. The error is logged
                            // and the item is still removed, with no retry.
                            BidResult result = item.Result as BidResult;
                            if (result.IsNeedRetry)
                            {
                                argsStack.Push(result.Arg);
                            }
                            if (result.BreakAll && NeedStopped != null)
                            {
                                NeedStopped(workItemList);
                            }
                        }
                        catch (Exception e)
                        {
                            CLLog.Error(e.Message, e);
                        }
                        #endregion
                    }
                }
                int removeListCount = removeList.Count;
                for (int j = 0; j < removeListCount; j++)
                {
                    workItemList.Remove(removeList[j]);
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return res;
        }

        public void InterruptQueue()
        {
            // Running items go on. The driver stops queuing at its next step, and at the latest
            // after its current 500 ms wait.
            isBreakOutQueue = true;
        }

        public void ClosePool()
        {
            try
            {
                // Errors during shutdown are logged, not thrown.
                if (smartThreadPool != null)
                {
                    smartThreadPool.Shutdown();//不接受新的线程，并等待所有线程执行完成
                    smartThreadPool.Dispose();
                    CLLog.Error("ThreadPool Closed.");
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }
        #endregion method
    }

    /// <summary>
    /// 无自定义参数事件
    /// </summary>
    public delegate void event_noArgs();
    /// <summary>
    /// Signature of CheckExecutable: returning false cancels the run.
    /// </summary>
    public delegate bool event_returnBool_noArgs();
    public delegate void event_args1(List<IWorkItemResult<object>> workList);//带一个参数的事件
}
