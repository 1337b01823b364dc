namespace GalbeRo.utils
{
    /// <summary>
    /// 一天中的时刻（时、分），as the timing tasks store it: "9:30" is Hour 9, Minute 30.
    /// </summary>
    public class SGTime
    {
        private int hour = 0;
        private int minute = 0;

        public int Hour
        {
            get { return hour; }
            set { hour = value; }
        }

        public int Minute
        {
            get { return minute; }
            set { minute = value; }
        }

        /// <summary>
        /// "时:分", which TimingTaskDao splits on ':' when reading it back.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}:{1}", hour, minute);
        }

        public override bool Equals(object obj)
        {
            SGTime o = obj as SGTime;
            return o != null && hour == o.hour && minute == o.minute;
        }

        public override int GetHashCode()
        {
            return hour * 60 + minute;
        }
    }
}
