// Stand-in for DevExpress.XtraEditors.RadioGroup (not the maker's code; written from the project's callers): a
// group of radio buttons, one per item; EditValue is the chosen item's Value.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class RadioGroup : BaseEdit
    {
        private readonly TableLayoutPanel table;
        private readonly List<RadioButton> buttons = new List<RadioButton>();
        private int lastIndex = -1;
        private bool showingValue;

        public RadioGroup()
        {
            table = new TableLayoutPanel();
            SetInnerControl(table);
            Size = new System.Drawing.Size(100, 96);
            OnPropertiesChanged();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRadioGroup();
        }

        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }

        public event EventHandler SelectedIndexChanged
        {
            add { Properties.SelectedIndexChanged += value; }
            remove { Properties.SelectedIndexChanged -= value; }
        }

        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            int index = SelectedIndex;
            if (index != lastIndex)
            {
                lastIndex = index;
                Properties.RaiseSelectedIndexChanged(EventArgs.Empty);
            }
        }

        protected override void UpdateDisplay()
        {
            if (table == null) return;
            showingValue = true;
            int index = SelectedIndex;
            for (int i = 0; i < buttons.Count; i++) buttons[i].Checked = i == index;
            showingValue = false;
        }

        protected override void OnPropertiesChanged()
        {
            if (table == null) return;
            var items = Properties.Items;
            table.SuspendLayout();
            table.Controls.Clear();
            foreach (var button in buttons) button.Dispose();
            buttons.Clear();
            int columns = Properties.Columns > 0 ? Properties.Columns : 1;
            int rows = Math.Max(1, (items.Count + columns - 1) / columns);
            table.ColumnCount = columns;
            table.RowCount = rows;
            table.ColumnStyles.Clear();
            table.RowStyles.Clear();
            for (int c = 0; c < columns; c++) table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columns));
            for (int r = 0; r < rows; r++) table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / rows));
            for (int i = 0; i < items.Count; i++)
            {
                int index = i;
                var button = new RadioButton { Text = items[i].Description, Enabled = items[i].Enabled, AutoCheck = false, Dock = DockStyle.Fill };
                button.Click += (s, e) => { if (!Properties.ReadOnly && !showingValue) { SelectedIndex = index; IsModified = true; } };
                ForwardEvents(button);
                buttons.Add(button);
                table.Controls.Add(button, i % columns, i / columns);
            }
            table.ResumeLayout();
            base.OnPropertiesChanged();
        }
    }
}
