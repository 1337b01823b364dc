/*
 * Holds one timing task row and works out when it should next fire. GetRunTime turns TimingRule,
 * through GetRunTimes, into a sorted list of times of day, then returns the first one still ahead
 * of the local clock today, or else the earliest one tomorrow. TimerValid reads Status together
 * with the stored RunningTime, which a caller has to set; nothing in this class updates it.
 */
using System;
using System.Collections.Generic;

namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 定时竞价任务（TimingBidTask表的一行）。TimingRule lists the times of day at which the scheme
    /// runs, as "HH:mm" entries separated by ',', e.g. "08:30,14:00".
    /// </summary>
    public class TimingTaskInfo
    {
        private int id;
        private int type;
        private int schemeId;
        private string timingRule;
        private int status;
        private string createTime;
        private string modifyTime;
        private string lastRunTime;
        private int regionId;
        /// <summary>
        /// DateTime.MinValue means no next run, the same value GetRunTime returns for an empty or
        /// wholly invalid rule.
        /// </summary>
        private DateTime runningTime = DateTime.MinValue;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// 执行的方案ID
        /// </summary>
        public int SchemeId
        {
            get { return schemeId; }
            set { schemeId = value; }
        }

        /// <summary>
        /// 执行时间规则
        /// </summary>
        public string TimingRule
        {
            get { return timingRule; }
            set { timingRule = value; }
        }

        /// <summary>
        /// 1 有效
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public string CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }

        public string ModifyTime
        {
            get { return modifyTime; }
            set { modifyTime = value; }
        }

        public string LastRunTime
        {
            get { return lastRunTime; }
            set { lastRunTime = value; }
        }

        /// <summary>
        /// 执行地域，0为未选择
        /// </summary>
        public int RegionId
        {
            get { return regionId; }
            set { regionId = value; }
        }

        /// <summary>
        /// 下次执行时间
        /// </summary>
        public DateTime RunningTime
        {
            get { return runningTime; }
            set { runningTime = value; }
        }

        /// <summary>
        /// 任务有效且有下次执行时间
        /// </summary>
        public bool TimerValid
        {
            get { return status == 1 && runningTime != DateTime.MinValue; }
        }

        /// <summary>
        /// 规则中的执行时刻，格式错误的项被忽略
        /// </summary>
        private List<TimeSpan> GetRunTimes()
        {
            List<TimeSpan> times = new List<TimeSpan>();
            if (!string.IsNullOrEmpty(timingRule))
            {
                foreach (string item in timingRule.Split(','))
                {
                    TimeSpan time;
                    // Items are trimmed, so "08:30, 14:00" parses. A bare number such as "8"
                    // parses as 8 days, which the under-one-day test drops.
                    if (TimeSpan.TryParse(item.Trim(), out time) && time >= TimeSpan.Zero && time < TimeSpan.FromDays(1))
                    {
                        times.Add(time);
                    }
                }
            }
            // Sorting lets GetRunTime take the first future time as the next run and times[0] as
            // tomorrow's earliest; duplicates stay but change nothing.
            times.Sort();
            return times;
        }

        /// <summary>
        /// 下次执行时间：规则中今天还未到的最早时刻，否则明天的第一个时刻；无有效规则时为DateTime.MinValue
        /// </summary>
        public DateTime GetRunTime()
        {
            DateTime now = DateTime.Now;
            List<TimeSpan> times = GetRunTimes();
            if (times.Count == 0)
            {
                return DateTime.MinValue;
            }
            foreach (TimeSpan time in times)
            {
                // The comparison is strict, so a time equal to now is skipped. With rule
                // "08:30,14:00" at 10:00 this returns today 14:00; at 15:00 nothing is ahead and
                // the loop ends.
                if (now.Date + time > now)
                {
                    return now.Date + time;
                }
            }
            // Continuing the example, at 15:00 this returns tomorrow at 08:30.
            return now.Date.AddDays(1) + times[0];
        }
    }
}
