/*
 * Tests TimingTaskInfo.GetRunTime against the current clock. A valid rule time still ahead today
 * runs today; otherwise the first rule time runs tomorrow. Entries that don't parse are skipped,
 * and a task with no valid time or not active gets DateTime.MinValue and TimerValid false.
 */
using System;
using AGBaseEntity.Entity;
using Xunit;

namespace Tests.AGBaseEntityTests
{
    public class TimingTaskInfoTests
    {
        [Fact]
        public void NextRunIsTheNextRuleTimeTodayElseTheFirstOneTomorrow()
        {
            DateTime now = DateTime.Now;
            // After 23:50, a time five minutes ahead would fall on the next day, so the test
            // returns early.
            if (now.TimeOfDay > new TimeSpan(23, 50, 0))
            {
                return; // the rule time five minutes ahead would fall on the next day
            }
            // At 14:02, for example, this gives "14:07".
            string ahead = now.AddMinutes(5).ToString("HH:mm");
            // "bad" and "25:00" are not valid times, and 00:00 has already passed today, so only
            // the time five minutes ahead can run today.
            TimingTaskInfo task = new TimingTaskInfo { Status = 1, TimingRule = "bad, 25:00, " + ahead + ", 00:00" };

            task.RunningTime = task.GetRunTime();
            Assert.Equal(DateTime.Today + TimeSpan.Parse(ahead), task.RunningTime);
            Assert.True(task.TimerValid);

            task.TimingRule = "00:00";
            // With only a passed time left, the run moves to that time tomorrow, which is
            // midnight.
            Assert.Equal(DateTime.Today.AddDays(1), task.GetRunTime());
        }

        [Fact]
        public void TaskWithoutAValidTimeOrNotActiveDoesNotRun()
        {
            // Neither "x" nor "24:00" is accepted as a time.
            TimingTaskInfo task = new TimingTaskInfo { Status = 1, TimingRule = "x,24:00" };
            task.RunningTime = task.GetRunTime();
            Assert.Equal(DateTime.MinValue, task.RunningTime);
            Assert.False(task.TimerValid);

            // A task with Status 0 is not valid even when its rule is.
            task = new TimingTaskInfo { Status = 0, TimingRule = "08:00" };
            task.RunningTime = task.GetRunTime();
            Assert.False(task.TimerValid);
        }
    }
}
