using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using AGBaseEntity.Entity;

namespace TeltaLix
{
    /// <summary>
    /// 定时竞价任务管理：holds the timing plan, runs the bid control's callback at the plan's next
    /// time, and tells the main window when the plan or its next time changes. While a blocking
    /// operation (download, edit mode, a bid in progress ...) is marked by BlockTimingTaskBegin, the
    /// callback is expected to skip its run; BlockTimingTaskEnd lifts the block.
    /// </summary>
    public class TimingTaskManager
    {
        public delegate void TimingTaskInfoChangedEventHandler(bool valid, DateTime runningTime);

        /// <summary>
        /// Raised when the plan is set or its next run time moves.
        /// </summary>
        public static event TimingTaskInfoChangedEventHandler TimingTaskInfoChanged;

        private static TimingTaskManager _instance = null;
        private static object _lock = new object();

        private System.Threading.Timer timer = null;
        private TimingTaskInfo timingTaskInfo = null;
        private string blockTaskName = null;

        public static TimingTaskManager GetInstance()
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new TimingTaskManager();
                    }
                }
            }
            return _instance;
        }

        public TimingTaskInfo TimingTaskInfo
        {
            get { return timingTaskInfo; }
        }

        /// <summary>
        /// True while an operation marked by BlockTimingTaskBegin has not ended.
        /// </summary>
        public bool IsContainsBlockTask
        {
            get { return blockTaskName != null; }
        }

        public void BlockTimingTaskBegin(string taskName)
        {
            blockTaskName = taskName;
        }

        public void BlockTimingTaskEnd()
        {
            blockTaskName = null;
        }

        /// <summary>
        /// The timer starts stopped; TimerStart arms it for the plan's next run time.
        /// </summary>
        public void InitTimer(TimerCallback callback)
        {
            if (timer != null)
            {
                timer.Dispose();
            }
            timer = new System.Threading.Timer(callback, null, Timeout.Infinite, Timeout.Infinite);
        }

        public void InitTimingTaskInfo(TimingTaskInfo info)
        {
            timingTaskInfo = info;
            OnTimingTaskInfoChanged();
        }

        /// <summary>
        /// A run of the plan fell between its last run and now (the program was not running then).
        /// A plan that never ran has missed nothing.
        /// </summary>
        public bool IsSomeTimingTaskNotExecute
        {
            get
            {
                DateTime lastRunTime;
                if (timingTaskInfo == null || !DateTime.TryParse(timingTaskInfo.LastRunTime, out lastRunTime))
                {
                    return false;
                }
                DateTime next = GetRunTimeAfter(timingTaskInfo.TimingRule, lastRunTime);
                return next != DateTime.MinValue && next <= DateTime.Now;
            }
        }

        /// <summary>
        /// Asks whether the missed run should happen now: yes runs the callback at once, no waits for
        /// the next run time.
        /// </summary>
        public void AskToExecTimingTaskNow()
        {
            if (MessageBox.Show("有定时竞价任务未执行，是否立即执行？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (timer != null)
                {
                    timer.Change(0, Timeout.Infinite);
                }
            }
            else
            {
                TimerStart();
            }
        }

        /// <summary>
        /// Arms the timer for the plan's next run time; an invalid plan stops it.
        /// </summary>
        public void TimerStart()
        {
            if (timer == null) return;
            if (timingTaskInfo == null || !timingTaskInfo.TimerValid)
            {
                timer.Change(Timeout.Infinite, Timeout.Infinite);
                return;
            }
            long due = (long)(timingTaskInfo.RunningTime - DateTime.Now).TotalMilliseconds;
            timer.Change(due < 0 ? 0 : due, Timeout.Infinite);
        }

        /// <summary>
        /// Moves the plan to its next run time after a run, and arms the timer for it.
        /// </summary>
        public void TimerChangeNextRunningTime()
        {
            if (timingTaskInfo == null) return;
            timingTaskInfo.RunningTime = timingTaskInfo.GetRunTime();
            TimerStart();
            OnTimingTaskInfoChanged();
        }

        private void OnTimingTaskInfoChanged()
        {
            if (TimingTaskInfoChanged != null && timingTaskInfo != null)
            {
                TimingTaskInfoChanged(timingTaskInfo.TimerValid, timingTaskInfo.RunningTime);
            }
        }

        /// <summary>
        /// The first time of the rule ("HH:mm" entries separated by ',') after the given moment.
        /// </summary>
        private static DateTime GetRunTimeAfter(string timingRule, DateTime from)
        {
            List<TimeSpan> times = new List<TimeSpan>();
            if (!string.IsNullOrEmpty(timingRule))
            {
                foreach (string item in timingRule.Split(','))
                {
                    TimeSpan time;
                    if (TimeSpan.TryParse(item.Trim(), out time) && time >= TimeSpan.Zero && time < TimeSpan.FromDays(1))
                    {
                        times.Add(time);
                    }
                }
            }
            if (times.Count == 0) return DateTime.MinValue;
            times.Sort();
            foreach (TimeSpan time in times)
            {
                if (from.Date + time > from)
                {
                    return from.Date + time;
                }
            }
            return from.Date.AddDays(1) + times[0];
        }
    }
}
