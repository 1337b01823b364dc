using System;
using System.Collections.Generic;
using System.Threading;

namespace CrawlerLibrary
{
    /// <summary>
    /// Runs one callback for each item of a list on pool threads, starting at most Frequency items
    /// a minute, until the list is done or CancelExcution is called.
    /// </summary>
    public class AGThreadPool
    {
        private int frequency = 30;
        private volatile bool cancelled = false;

        /// <summary>
        /// Items started a minute (at least 1).
        /// </summary>
        public int Frequency
        {
            get { return frequency; }
            set { frequency = Math.Max(1, value); }
        }

        /// <summary>
        /// Returns at once; a dispatcher thread hands the items to the pool one by one.
        /// </summary>
        public void QueueUserWorkItem(WaitCallback callback, List<object> items)
        {
            cancelled = false;
            Thread dispatcher = new Thread(delegate()
            {
                int interval = 60000 / frequency;
                foreach (object item in items)
                {
                    if (cancelled)
                        break;
                    ThreadPool.QueueUserWorkItem(callback, item);
                    for (int waited = 0; waited < interval && !cancelled; waited += 100)
                        Thread.Sleep(Math.Min(100, interval - waited));
                }
            });
            dispatcher.IsBackground = true;
            dispatcher.Start();
        }

        /// <summary>
        /// No item is started after this; the running ones finish.
        /// </summary>
        public void CancelExcution()
        {
            cancelled = true;
        }
    }
}
