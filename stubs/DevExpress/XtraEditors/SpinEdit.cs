// Stand-in for DevExpress.XtraEditors.BaseSpinEdit, SpinEdit and TimeEdit (not the maker's code; written from the
// project's callers): editors whose first button is a pair of spin buttons that step the value; a spin edit
// holds a decimal (Value), a time edit a DateTime (Time).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The spin step is one second, minute or hour by the finest unit in TimeFormat, wherever the
    /// caret is; DevExpress instead spins the part of the time under the caret.
    /// </summary>
    public class BaseSpinEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemBaseSpinEdit();
        }

        protected virtual void Spin(bool up)
        {
        }

        protected override Control CreateButtonControl(EditorButton button)
        {
            if (ShownButtons.IndexOf(button) != 0) return base.CreateButtonControl(button);
            var pair = new Panel { Width = button.Width > 0 ? button.Width : 16 };
            var down = new Button { Text = "▾", Dock = DockStyle.Fill, FlatStyle = FlatStyle.Flat, TabStop = false, Font = new Font(FontFamily.GenericSansSerif, 6f) };
            var up = new Button { Text = "▴", Dock = DockStyle.Top, FlatStyle = FlatStyle.Flat, TabStop = false, Font = new Font(FontFamily.GenericSansSerif, 6f) };
            pair.Resize += (s, e) => up.Height = pair.Height / 2;
            up.Click += (s, e) => { if (!Properties.ReadOnly && Enabled) Spin(true); PerformClick(button); };
            down.Click += (s, e) => { if (!Properties.ReadOnly && Enabled) Spin(false); PerformClick(button); };
            pair.Controls.Add(down);
            pair.Controls.Add(up);
            return pair;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly) return;
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                Spin(e.KeyCode == Keys.Up);
                e.Handled = true;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (Properties.AllowMouseWheel && !Properties.ReadOnly && Focused && e.Delta != 0) Spin(e.Delta > 0);
        }
    }

    public class SpinEdit : BaseSpinEdit
    {
        public SpinEdit()
        {
            EditValue = 0m;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemSpinEdit();
        }

        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        public decimal Value
        {
            get
            {
                try { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue); }
                catch (FormatException) { return 0m; }
            }
            set { EditValue = Properties.CheckValue(value); }
        }

        protected override object ParseText(string text)
        {
            decimal number;
            if (decimal.TryParse(text, NumberStyles.Any, null, out number)) return number;
            return string.IsNullOrWhiteSpace(text) ? (object)null : EditValue;
        }

        protected override void Spin(bool up)
        {
            Value += up ? Properties.Increment : -Properties.Increment;
        }

        protected override void OnLeave(EventArgs e)
        {
            if (EditValue != null) Value = Value;
            base.OnLeave(e);
        }
    }

    public class TimeEdit : BaseSpinEdit
    {
        public TimeEdit()
        {
            EditValue = DateTime.Today;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTimeEdit();
        }

        public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)base.Properties; } }

        public DateTime Time
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override object ParseText(string text)
        {
            DateTime time;
            if (DateTime.TryParseExact(text, Properties.TimeFormat, null, DateTimeStyles.None, out time)
                || DateTime.TryParse(text, out time))
                return Time.Date + time.TimeOfDay;
            return EditValue;
        }

        protected override void Spin(bool up)
        {
            var step = Properties.TimeFormat.Contains("s") ? TimeSpan.FromSeconds(1)
                : Properties.TimeFormat.Contains("m") ? TimeSpan.FromMinutes(1) : TimeSpan.FromHours(1);
            long ticks = (Time.TimeOfDay + (up ? step : -step)).Ticks;
            ticks = (ticks % TimeSpan.TicksPerDay + TimeSpan.TicksPerDay) % TimeSpan.TicksPerDay; // wraps round midnight
            Time = Time.Date + TimeSpan.FromTicks(ticks);
        }
    }
}
