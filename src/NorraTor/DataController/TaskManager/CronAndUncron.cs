/*
 * Converts a task's schedule into a cron string and back. CronSchedule reads ScheduleType and the
 * hour of ExcuteTime and stores a cron string and CronType on the task. UnCronexp parses the
 * stored Cronexp through CronHelper. It picks one of three UnCronToDate overloads by trigger type,
 * and each writes back ScheduleType, ExcuteTime and ReccurringDate. Weekly days are stored as
 * numbers 1 to 7 from Sunday, via weekEnToCh.
 */
using System;
using System.Collections.Generic;
using AGSchedComm;
using NorraTor.Entity.TaskManager;

namespace NorraTor.DataController.TaskManager
{
    /// <summary>
    /// 任务调度时间字符串转换处理类
    /// </summary>
    public class CronAndUncron
    {
        /// <summary>
        /// 执行时间cron表达式
        /// </summary>
        /// <param name="task"></param>
        public static void CronSchedule(AGTask task)
        {
            // If ScheduleType matches none of the four branches, Cronexp becomes empty and
            // CronType is left as it was.
            string cronex = string.Empty;
            if (task.TaskSchedule.ScheduleType == Schedule_Type.Once) //一次性
            {
                task.CronType = AGTask.scheduleType.once;
                cronex = string.Empty;
            }
            else if (task.TaskSchedule.ScheduleType == Schedule_Type.Daily) //每天
            {
                task.CronType = AGTask.scheduleType.period;
                // Minute is always "0" and only the hour of ExcuteTime is used; an ExcuteTime of
                // 09:30 yields minute "0" and hour "9".
                cronex = AGSchedComm.CronHelper.BuildDayCronString("0", task.TaskSchedule.ExcuteTime.Hour.ToString());
            }
            else if (task.TaskSchedule.ScheduleType == Schedule_Type.Weekly) //每周
            {
                task.CronType = AGTask.scheduleType.period;
                // ReccurringDate is passed through unchanged. UnCronexp writes it back for weekly
                // tasks as a weekEnToCh day number.
                cronex = AGSchedComm.CronHelper.BuildWeekCronString("0", task.TaskSchedule.ExcuteTime.Hour.ToString(),task.TaskSchedule.ReccurringDate);
            }
            else if (task.TaskSchedule.ScheduleType == Schedule_Type.Monthly)  //每月
            {
                task.CronType = AGTask.scheduleType.period;
                cronex = AGSchedComm.CronHelper.BuildMonthCronString("0", task.TaskSchedule.ExcuteTime.Hour.ToString(), task.TaskSchedule.ReccurringDate);
            }
            task.Cronexp = cronex;
        }

        /// <summary>
        /// 一次性执行
        /// </summary>
        /// <param name="task"></param>
        public void OnceExcute(AGTask task)
        {
            // schedule is the same object as task.TaskSchedule, so the StartDate and EndDate lines
            // keep their current values.
            AGTaskSchedule schedule = task.TaskSchedule;
            schedule.ScheduleType = Schedule_Type.Once;
            // The single run time is the start date itself, and ReccurringDate is fixed to "1".
            schedule.ExcuteTime = task.TaskSchedule.StartDate;
            schedule.ReccurringDate = "1";
            schedule.StartDate = task.TaskSchedule.StartDate;
            schedule.EndDate = task.TaskSchedule.EndDate;        
        }

        /// <summary>
        /// 解析执行时间cron
        /// </summary>
        /// <param name="task"></param>
        public void UnCronexp(AGTask task)
        {
            string cronex = task.Cronexp;
            AGTaskSchedule schedule = task.TaskSchedule;
            List<int> hours;
            List<int> day;

            // Trigger types other than day, week and month leave the schedule unchanged.
            CronDescripton cd = AGSchedComm.CronHelper.CronToCronDescription(cronex);
            CronTriggerType cty = cd.Type;

            if (cty == CronTriggerType.day) //转化为每天
            {
                hours = cd.Hours;
                day = cd.Day;
                this.UnCronToDate(task, schedule,hours,day);
            }
            else if (cty == CronTriggerType.week)//转化为每周 
            {
                hours = cd.Hours;
                day = cd.Day;
                List<System.DayOfWeek> week = cd.Week;
                this.UnCronToDate(task, schedule ,hours, day, week); 
            }
            else if (cty == CronTriggerType.month)//转化为每月 
            {
                hours = cd.Hours;
                day = cd.Day;
                List<int> month = cd.Month;
                this.UnCronToDate(task, schedule, hours, day, month);
            }
        }


        /// <summary>
        /// 解析cron表达式  
        /// </summary>
        /// <param name="task"></param>
        /// <param name="schedule"></param>
        /// <param name="hours"></param>
        /// <param name="day"></param>
        private void UnCronToDate(AGTask task, AGTaskSchedule schedule, List<int> hours, List<int> day)
        {
            schedule.ScheduleType = Schedule_Type.Daily;//每天执行
            if (hours.Count!= 0)
            {
                // The hour is padded to two digits: 9 becomes "09:00". Convert.ToDateTime gives
                // today's date at 09:00, and only the time of day is meant here.
                schedule.ExcuteTime = Convert.ToDateTime(hours[0].ToString("D2") + ":00");
                schedule.StartDate = task.TaskSchedule.StartDate;
                schedule.EndDate = task.TaskSchedule.EndDate;
            }
        }

        /// <summary>
        /// 解析cron表达式  
        /// </summary>
        /// <param name="task"></param>
        /// <param name="schedule"></param>
        /// <param name="hours"></param>
        /// <param name="day"></param>
        /// <param name="week"></param>
        private void UnCronToDate(AGTask task, AGTaskSchedule schedule, List<int> hours, List<int> day, List<System.DayOfWeek> week)
        {
            schedule.ScheduleType = Schedule_Type.Weekly; //每周执行
            // With no hour or no weekday, only ScheduleType changes, and the old time and day are
            // kept.
            if (hours.Count != 0 && week.Count != 0)
            {
                schedule.ExcuteTime = Convert.ToDateTime(hours[0].ToString("D2") + ":00");
                // The DayOfWeek value becomes its English name through string concatenation, so
                // DayOfWeek.Monday gives "Monday", then 2, stored as "2".
                schedule.ReccurringDate = weekEnToCh(week[0] + "").ToString(); //存放周几
                schedule.StartDate = task.TaskSchedule.StartDate;
                schedule.EndDate = task.TaskSchedule.EndDate;
            }
        }

        /// <summary>
        /// 解析cron表达式  
        /// </summary>
        /// <param name="task"></param>
        /// <param name="schedule"></param>
        /// <param name="hours"></param>
        /// <param name="day"></param>
        /// <param name="month"></param>
        private void UnCronToDate(AGTask task, AGTaskSchedule schedule, List<int> hours, List<int> day, List<int> month)
        {
            schedule.ScheduleType = Schedule_Type.Monthly; //每月执行
            // Unlike the other overloads, this one has no count check. hours and day must each
            // hold at least one value, or indexing throws ArgumentOutOfRangeException.
            schedule.ExcuteTime = Convert.ToDateTime(hours[0].ToString("D2") + ":00");
            schedule.ReccurringDate = day[0].ToString(); //添加日期, 存在1到31
            schedule.StartDate = task.TaskSchedule.StartDate;
            schedule.EndDate = task.TaskSchedule.EndDate;
        }

        /// <summary>
        /// 英文星期名转数字（周日为1）
        /// </summary>
        /// <param name="weekName"></param>
        /// <returns></returns>
        private int weekEnToCh (string weekName)
	    {
            // Names are compared exactly and case-sensitively; any other string returns 0.
            int dayNumber = 0;
            if(weekName == "Monday")
	        {dayNumber = 2;}
	         else if(weekName == "Tuesday")
	        {dayNumber =3;}
	         else if(weekName == "Wednesday")
	        {dayNumber =4;}
	         else if(weekName == "Thursday")
	        {dayNumber =5;}
	         else if(weekName == "Friday")
	        {dayNumber =6;}
	         else if(weekName =="Saturday")
	        {dayNumber = 7;}
	         else if(weekName == "Sunday")
	        {dayNumber =1;}
            return dayNumber;
	    }
    }
}
