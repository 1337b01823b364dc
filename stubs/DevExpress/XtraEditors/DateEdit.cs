// Stand-in for DevExpress.XtraEditors.DateEdit (not the maker's code; written from the project's callers): an
// editor holding a date (EditValue is a DateTime, or null) that drops down a calendar to pick one.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemDateEdit();
        }

        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        /// <summary>The date held, or DateTime.MinValue when none.</summary>
        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        public event EventHandler DateTimeChanged
        {
            add { EditValueChanged += value; }
            remove { EditValueChanged -= value; }
        }

        protected override object ParseText(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            DateTime date;
            if (!string.IsNullOrEmpty(Properties.EditFormat.FormatString) && Properties.EditFormat.FormatString.Length > 1
                && DateTime.TryParseExact(text, Properties.EditFormat.FormatString, null, System.Globalization.DateTimeStyles.None, out date))
                return date;
            return DateTime.TryParse(text, out date) ? date : EditValue;
        }

        protected override ToolStripDropDown CreatePopup()
        {
            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime && DateTime >= calendar.MinDate && DateTime <= calendar.MaxDate)
                calendar.SetDate(DateTime);
            var host = new ToolStripControlHost(calendar) { Margin = Padding.Empty, Padding = Padding.Empty };
            var dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(host);
            calendar.DateSelected += (s, e) =>
            {
                DateTime old = DateTime;
                DateTime = e.Start.Date + (EditValue is DateTime ? old.TimeOfDay : TimeSpan.Zero);
                dropDown.Close();
            };
            return dropDown;
        }
    }
}
