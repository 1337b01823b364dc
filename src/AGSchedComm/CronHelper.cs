using System;
using System.Collections.Generic;

namespace AGSchedComm
{
    /// <summary>
    /// The task scheduler's cron expressions, in the scheduler's six fields
    /// "second minute hour day-of-month month day-of-week" (day-of-week 1 = Sunday ... 7 = Saturday,
    /// "?" for the day field that is not used).
    /// </summary>
    public static class CronHelper
    {
        /// <summary>Every day at hour:minute, e.g. ("0", "14") gives "0 0 14 * * ?".</summary>
        public static string BuildDayCronString(string minute, string hour)
        {
            return string.Format("0 {0} {1} * * ?", minute, hour);
        }

        /// <summary>Every week on weekday (1 = Sunday), e.g. ("0", "9", "2") gives "0 0 9 ? * 2".</summary>
        public static string BuildWeekCronString(string minute, string hour, string weekday)
        {
            return string.Format("0 {0} {1} ? * {2}", minute, hour, weekday);
        }

        /// <summary>Every month on day, e.g. ("0", "9", "15") gives "0 0 9 15 * ?".</summary>
        public static string BuildMonthCronString(string minute, string hour, string day)
        {
            return string.Format("0 {0} {1} {2} * ?", minute, hour, day);
        }

        /// <summary>
        /// Takes an expression apart. Day of month given: month; day of week given: week; both
        /// "*"/"?": day; anything else (or not six fields): other.
        /// </summary>
        public static CronDescripton CronToCronDescription(string cron)
        {
            CronDescripton cd = new CronDescripton();
            cd.Type = CronTriggerType.other;
            string[] fields = (cron ?? string.Empty).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length != 6)
            {
                return cd;
            }
            try
            {
                cd.Hours = ParseField(fields[2]);
                cd.Day = ParseField(fields[3]);
                cd.Month = ParseField(fields[4]);
                foreach (int d in ParseField(fields[5]))
                {
                    cd.Week.Add((DayOfWeek)((d - 1) % 7));
                }
            }
            catch (FormatException)
            {
                return cd;
            }
            if (cd.Day.Count > 0)
            {
                cd.Type = CronTriggerType.month;
            }
            else if (cd.Week.Count > 0)
            {
                cd.Type = CronTriggerType.week;
            }
            else
            {
                cd.Type = CronTriggerType.day;
            }
            return cd;
        }

        /// <summary>"*" or "?": empty; "1,15": 1 and 15; "2-4": 2, 3 and 4.</summary>
        private static List<int> ParseField(string field)
        {
            List<int> values = new List<int>();
            if (field == "*" || field == "?")
            {
                return values;
            }
            foreach (string part in field.Split(','))
            {
                string[] range = part.Split('-');
                int from = int.Parse(range[0]);
                int to = range.Length > 1 ? int.Parse(range[1]) : from;
                for (int v = from; v <= to; v++)
                {
                    values.Add(v);
                }
            }
            return values;
        }
    }
}
