/*
 * Keeps a keyed queue of download task records and drains it on an endless loop. Callers add tasks
 * by key, and the thread running StartBackGroundPro repeatedly takes one entry, asks the factory
 * for a processor matching its task type, runs it, then removes the entry. Work happens only while
 * IsActive is true; otherwise the loop sleeps between checks. The dictionary is shared by adders
 * and the loop and is locked around every read and change of its entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NorraTor.Entity;
using System.Windows.Forms;

namespace NorraTor.DataController.BackGroundPro
{
    /// <summary>
    /// 后台任务管理类
    /// </summary>
    public class BackGroundProManager
    {
        /// <summary>
        /// Created lazily by GetInstance; the constructor is public, so separately constructed
        /// managers keep their own queues.
        /// </summary>
        private static BackGroundProManager instance = null;

        /// <summary>
        /// 是否激活开始处理任务
        /// </summary>
        private bool isActive = false;

        //所有等待的任务
        private Dictionary<string, AGDownLoadInfo> allWaitingTaskInfo = null;


        public BackGroundProManager()
        {
            allWaitingTaskInfo = new Dictionary<string, AGDownLoadInfo>();
        }

        /// <summary>
        /// 获得后台管理类的实例
        /// </summary>
        public static BackGroundProManager GetInstance()
        {
            if (instance == null)
            {
                instance = new BackGroundProManager();
            }

            return instance;
        }

        /// <summary>
        /// 是否激活开始处理任务
        /// </summary>
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                isActive = value;
            }
        }


        /// <summary>
        /// 向任务处理队列中添加任务
        /// </summary>
        public void AddWaitingTaskInfo(object taskInfo)
        {
            AGDownLoadInfo tInfo = taskInfo as AGDownLoadInfo;

            lock (allWaitingTaskInfo)
            {
                // A task whose CKey is already queued is ignored, so the earlier entry stays until
                // the loop removes it after processing.
                if (allWaitingTaskInfo.ContainsKey(tInfo.CKey))
                    return;

                // A clone is stored, not the caller's object, and it is keyed by the clone's CKey.
                AGDownLoadInfo cloneInfo = tInfo.Clone();
                allWaitingTaskInfo.Add(cloneInfo.CKey, cloneInfo);
            }
        }

        /// <summary>
        /// 清空整个任务队列
        /// </summary>
        public void ClearWaitingTaskList() 
        {
            if (allWaitingTaskInfo != null)
            {
                lock (allWaitingTaskInfo)
                {
                    allWaitingTaskInfo.Clear();
                }
            }
        }

        /// <summary>
        /// 开始处理后台任务
        /// </summary>
        public void StartBackGroundPro()
        {
            AGDownLoadInfo taskInfo = null;

            // The loop has no exit, so this method blocks the calling thread for good and needs a
            // thread of its own.
            while (true)
            {

                // The count is read here without the lock and read again under the lock below, so
                // an entry cleared in between yields null and the loop retries.
                if (isActive == true
                    && allWaitingTaskInfo != null
                    && allWaitingTaskInfo.Count > 0)
                {
                    lock (allWaitingTaskInfo)
                    {
                        // ElementAt(0) takes the first entry in Dictionary enumeration order,
                        // which is not a guaranteed insertion order.
                        taskInfo = allWaitingTaskInfo.Count > 0 ? allWaitingTaskInfo.ElementAt(0).Value : null;
                    }

                    if (taskInfo == null)
                        continue;

                    // If the factory returns null for this task type, the task is not run but is
                    // still removed below.
                    var proe = BackGroundProFactory.GetInstance().CreateBackGroundPro(taskInfo.TaskType);

                    if (proe != null)
                    {
                        proe.Run(taskInfo);
                    }

                    // Removal comes only after Run returns, so while a task runs its key still
                    // blocks a duplicate add.
                    lock (allWaitingTaskInfo)
                    {
                        allWaitingTaskInfo.Remove(taskInfo.CKey);
                    }

                }
                else
                {
                    Thread.Sleep(50); //休眠
                }
            }

        }
    }
}
