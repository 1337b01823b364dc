using System;
using System.Collections.Generic;

namespace AGSchedComm
{
    /// <summary>
    /// A cron expression taken apart (CronHelper.CronToCronDescription): its kind and the hours,
    /// days of the month, weekdays and months it names. A field of "*" or "?" gives an empty list.
    /// </summary>
    public class CronDescripton
    {
        public CronTriggerType Type { get; set; }
        public List<int> Hours { get; set; } = new List<int>();
        public List<int> Day { get; set; } = new List<int>();
        public List<DayOfWeek> Week { get; set; } = new List<DayOfWeek>();
        public List<int> Month { get; set; } = new List<int>();
    }
}
