// Stand-in for DevExpress.XtraScheduler.DateNavigator (not the maker's code; written from the project's
// callers): a month calendar holding one DateTime; EditDateModified is raised when a person picks a date.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    public class DateNavigator : UserControl, ISupportInitialize
    {
        private readonly MonthCalendar calendar = new MonthCalendar { MaxSelectionCount = 1, Dock = DockStyle.Fill };
        private bool settingByCode;

        public DateNavigator()
        {
            Controls.Add(calendar);
            calendar.DateChanged += (s, e) => { if (!settingByCode) EditDateModified?.Invoke(this, EventArgs.Empty); };
        }

        public event EventHandler EditDateModified;

        public DevExpress.Utils.AppearanceObject AppearanceCalendar { get; } = new DevExpress.Utils.AppearanceObject();
        /// <summary>
        /// BorderStyle and LookAndFeel are only stored, so the month calendar keeps its Windows
        /// look. In DevExpress these change the navigator's border and skin.
        /// </summary>
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public DateTime? HotDate { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public bool ShowTodayButton
        {
            get { return calendar.ShowToday; }
            set { calendar.ShowToday = value; }
        }

        public DateTime DateTime
        {
            get { return calendar.SelectionStart.Date; }
            set
            {
                settingByCode = true;
                try { calendar.SetDate(value); }
                finally { settingByCode = false; }
            }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            if (AppearanceCalendar.Options.UseFont && AppearanceCalendar.Font != null) calendar.Font = AppearanceCalendar.Font;
        }
    }
}
