/*
 * Keeps one shared list of threads that callers register, so that AbortAllThreads can later abort
 * each registered thread that is running or waiting. GetInstance creates the single instance on
 * its first call, and the private constructor creates the list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using NorraTor.Function;

namespace TeltaLix.Common
{
    /// <summary>
    /// 线程管理服务
    /// </summary>
    public class ThreadManager
    {

        private ThreadManager()
        {
            this.threadList = new List<Thread>();
        }

        public static ThreadManager GetInstance()
        {
            // The instance is created lazily on the first call, and later calls return the same
            // object.
            if (instance == null)
            {
                instance = new ThreadManager();
            }
            return instance;
        }

        private static ThreadManager instance = null;

        List<Thread> threadList = null;

        /// <summary>
        /// 加入线程
        /// </summary>
        /// <param name="t"></param>
        public void RegisterThread(Thread t)
        {
            try
            {
                // Threads are never removed from the list, so a thread added twice is visited
                // twice by AbortAllThreads.
                this.threadList.Add(t);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 终止所有运行中的线程
        /// </summary>
        public void AbortAllThreads()
        {
            foreach (Thread t in this.threadList)
            {
                try
                {
                    CLLog.Debug(string.Format("{0}:{1}", t.Name, t.ThreadState.ToString()));
                    // A thread in any other state, such as Unstarted or Stopped, is only logged at
                    // debug level and left alone.
                    if (t.ThreadState == ThreadState.Running || t.ThreadState == ThreadState.WaitSleepJoin)
                    {
                        CLLog.Error(string.Format("{0}:{1}", t.Name, t.ThreadState.ToString()));

                        t.Abort();
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one thread is logged, and the loop moves on to the next thread.
                    CLLog.Error(ex.Message, ex);
                }
            }
        }

    }
}
