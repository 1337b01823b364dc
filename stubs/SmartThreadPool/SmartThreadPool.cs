// Stand-in for the SmartThreadPool library (namespace Amib.Threading), which no registry here serves. Not the
// maker's code: written from its callers (AGBidHelper.Utils.ThreadPoolUtil, TordaRex.Forms.FrmRankInfo), with only the members they use.
// The pool runs queued work items on its own background threads and hands back their results.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Amib.Threading
{
    public delegate TResult Func<T, TResult>(T arg);

    /// <summary>The state and outcome of one queued work item.</summary>
    public interface IWorkItemResult<TResult>
    {
        bool IsCompleted { get; }

        /// <summary>True when the pool was disposed before the item started.</summary>
        bool IsCanceled { get; }

        /// <summary>Blocks until the item has run; rethrows its exception, wrapped.</summary>
        TResult Result { get; }
    }

    public class SmartThreadPool : IDisposable
    {
        private const int IdleTimeoutMilliseconds = 60 * 1000;
        private readonly Queue<IWorkItem> queue = new Queue<IWorkItem>();
        private readonly List<Thread> threads = new List<Thread>();
        private int idleThreads;
        private bool shuttingDown;

        public SmartThreadPool()
        {
            this.MinThreads = 0;
            this.MaxThreads = 25;
        }

        /// <summary>Threads beyond this many end after a minute without work.</summary>
        public int MinThreads { get; set; }

        public int MaxThreads { get; set; }

        public IWorkItemResult<TResult> QueueWorkItem<T, TResult>(Func<T, TResult> callback, T state)
        {
            WorkItem<T, TResult> item = new WorkItem<T, TResult>(callback, state);
            lock (this.queue)
            {
                if (this.shuttingDown) throw new InvalidOperationException("The pool is shut down.");
                this.queue.Enqueue(item);
                if (this.queue.Count > this.idleThreads && this.threads.Count < Math.Max(1, this.MaxThreads))
                {
                    Thread thread = new Thread(this.Work);
                    thread.IsBackground = true;
                    this.threads.Add(thread);
                    thread.Start();
                }
                Monitor.Pulse(this.queue);
            }
            return item;
        }

        /// <summary>Takes no more items and waits until every queued item has run.</summary>
        public void Shutdown()
        {
            Thread[] running;
            lock (this.queue)
            {
                this.shuttingDown = true;
                Monitor.PulseAll(this.queue);
                running = this.threads.ToArray();
            }
            foreach (Thread thread in running)
            {
                if (thread != Thread.CurrentThread) thread.Join();
            }
        }

        /// <summary>Cancels the items not yet started and lets the threads end.</summary>
        public void Dispose()
        {
            lock (this.queue)
            {
                this.shuttingDown = true;
                while (this.queue.Count > 0) this.queue.Dequeue().Cancel();
                Monitor.PulseAll(this.queue);
            }
        }

        private void Work()
        {
            while (true)
            {
                IWorkItem item;
                lock (this.queue)
                {
                    while (this.queue.Count == 0)
                    {
                        bool ending = this.shuttingDown;
                        if (!ending)
                        {
                            this.idleThreads++;
                            bool signalled = Monitor.Wait(this.queue, IdleTimeoutMilliseconds);
                            this.idleThreads--;
                            ending = !signalled && this.queue.Count == 0 && this.threads.Count > this.MinThreads;
                        }
                        if (ending)
                        {
                            this.threads.Remove(Thread.CurrentThread);
                            return;
                        }
                    }
                    item = this.queue.Dequeue();
                }
                item.Run();
            }
        }

        private interface IWorkItem
        {
            void Run();
            void Cancel();
        }

        private sealed class WorkItem<T, TResult> : IWorkItem, IWorkItemResult<TResult>
        {
            private readonly Func<T, TResult> callback;
            private readonly T state;
            private readonly ManualResetEvent done = new ManualResetEvent(false);
            private TResult result;
            private Exception error;
            private volatile bool completed;
            private volatile bool canceled;

            public WorkItem(Func<T, TResult> callback, T state)
            {
                this.callback = callback;
                this.state = state;
            }

            public bool IsCompleted
            {
                get { return this.completed; }
            }

            public bool IsCanceled
            {
                get { return this.canceled; }
            }

            public TResult Result
            {
                get
                {
                    this.done.WaitOne();
                    // A canceled item throws OperationCanceledException here, and a failed one
                    // InvalidOperationException with the item's exception inside, where the
                    // library throws its own WorkItemCancelException and WorkItemResultException.
                    if (this.canceled) throw new OperationCanceledException("The work item was canceled.");
                    if (this.error != null) throw new InvalidOperationException("The work item threw an exception.", this.error);
                    return this.result;
                }
            }

            public void Run()
            {
                try
                {
                    this.result = this.callback(this.state);
                }
                catch (Exception e)
                {
                    this.error = e;
                }
                this.completed = true;
                this.done.Set();
            }

            public void Cancel()
            {
                this.canceled = true;
                this.done.Set();
            }
        }
    }
}
