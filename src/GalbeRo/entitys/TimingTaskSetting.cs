/*
 * Holds an account's timing-task setting: a conflict mode, a loop mode by count or by a start and
 * stop time window, and an interval. Two settings are compared by value, and a missing time on one
 * side matches a default SGTime on the other.
 */
using System;
using GalbeRo.utils;

namespace GalbeRo.entitys
{
    public class TimingTaskSetting
    {
        /// <summary>
        /// Values for ConflictSetting.
        /// </summary>
        public static readonly int ConflictSetting_Ignore = 0;
        public static readonly int ConflictSetting_Auto = 1;

        /// <summary>
        /// Values for LoopSetting; TimingTaskDao reads LoopTimes only for LoopSetting_Count and the
        /// start and stop times only for LoopSetting_Time.
        /// </summary>
        public static readonly int LoopSetting_Count = 0;
        public static readonly int LoopSetting_Time = 1;

        private int conflictSetting;
        private int loopSetting;
        private int loopTimes;
        private SGTime starTime;
        private SGTime stopTime;
        private int interval;

        public int ConflictSetting
        {
            get { return conflictSetting; }
            set { conflictSetting = value; }
        }

        public int LoopSetting
        {
            get { return loopSetting; }
            set { loopSetting = value; }
        }

        public int LoopTimes
        {
            get { return loopTimes; }
            set { loopTimes = value; }
        }

        public SGTime StarTime
        {
            get { return starTime; }
            set { starTime = value; }
        }

        public SGTime StopTime
        {
            get { return stopTime; }
            set { stopTime = value; }
        }

        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        public override bool Equals(object obj)
        {
            TimingTaskSetting o = obj as TimingTaskSetting;
            if (o == null)
                return false;

            bool equStart = false;
            // tmp is a default SGTime used when this side's time is null: the other side then
            // matches if it is null or equals tmp. For example, a null StarTime here and new
            // SGTime() there compare equal.
            SGTime tmp = new SGTime();
            if (starTime == null)
            {
                if (o.starTime == null)
                {
                    equStart = true;
                }
                else
                {
                    equStart = o.starTime.Equals(tmp);
                }
            }
            else
            {
                // When this side has a time, SGTime.Equals receives the other side's value, which
                // may be null.
                equStart = starTime.Equals(o.starTime);
            }

            bool equStop = false;
            if (stopTime == null)
            {
                if (o.stopTime == null)
                {
                    equStop = true;
                }
                else
                {
                    equStop = o.stopTime.Equals(tmp);
                }
            }
            else
            {
                equStop = stopTime.Equals(o.stopTime);
            }

            // equStart != false is the same as equStart; all six parts must hold for the settings
            // to be equal.
            return conflictSetting == o.conflictSetting
                    && loopSetting == o.loopSetting
                    && loopTimes == o.loopTimes
                    && (equStart != false)
                    && (equStop != false)
                    && interval == o.interval;
        }
    }
}
