// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit and RepositoryItemRadioGroup (not the
// maker's code; written from the project's callers): the settings of the check box and radio group editors.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private static readonly object CheckedChangedKey = new object();
        private static readonly object CheckStateChangedKey = new object();
        private string caption = "Check";

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; OnPropertiesChanged(); }
        }

        public CheckStyles CheckStyle { get; set; }
        private bool autoWidth;

        public bool AutoWidth
        {
            get { return autoWidth; }
            set { autoWidth = value; OnPropertiesChanged(); }
        }
        public int RadioGroupIndex { get; set; } = -1;
        public bool AllowGrayed { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }

        public event EventHandler CheckedChanged
        {
            add { Events.AddHandler(CheckedChangedKey, value); }
            remove { Events.RemoveHandler(CheckedChangedKey, value); }
        }

        public event EventHandler CheckStateChanged
        {
            add { Events.AddHandler(CheckStateChangedKey, value); }
            remove { Events.RemoveHandler(CheckStateChangedKey, value); }
        }

        /// <summary>The check state an edit value stands for.</summary>
        public CheckState GetCheckState(object editValue)
        {
            if (ImageComboBoxItemCollection.ValuesEqual(editValue, ValueChecked)) return CheckState.Checked;
            if (ImageComboBoxItemCollection.ValuesEqual(editValue, ValueUnchecked)) return CheckState.Unchecked;
            if (editValue is bool) return (bool)editValue ? CheckState.Checked : CheckState.Unchecked;
            return AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
        }

        public object GetValue(CheckState state)
        {
            return state == CheckState.Checked ? ValueChecked : state == CheckState.Unchecked ? ValueUnchecked : ValueGrayed;
        }

        public override string GetDisplayText(object editValue)
        {
            return GetCheckState(editValue).ToString();
        }

        internal void RaiseCheckedChanged(EventArgs e)
        {
            RaiseEvent(CheckedChangedKey, e);
            RaiseEvent(CheckStateChangedKey, e);
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new CheckEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemCheckEdit;
            if (source != null)
            {
                caption = source.caption;
                CheckStyle = source.CheckStyle;
                RadioGroupIndex = source.RadioGroupIndex;
                AllowGrayed = source.AllowGrayed;
                autoWidth = source.autoWidth;
                ValueChecked = source.ValueChecked;
                ValueUnchecked = source.ValueUnchecked;
                ValueGrayed = source.ValueGrayed;
            }
            base.Assign(item);
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private static readonly object SelectedIndexChangedKey = new object();
        private int columns;

        public RepositoryItemRadioGroup()
        {
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();

        public int Columns
        {
            get { return columns; }
            set { columns = value; OnPropertiesChanged(); }
        }

        public event EventHandler SelectedIndexChanged
        {
            add { Events.AddHandler(SelectedIndexChangedKey, value); }
            remove { Events.RemoveHandler(SelectedIndexChangedKey, value); }
        }

        internal void RaiseSelectedIndexChanged(EventArgs e)
        {
            RaiseEvent(SelectedIndexChangedKey, e);
        }

        public override string GetDisplayText(object editValue)
        {
            int index = Items.GetItemIndexByValue(editValue);
            return index >= 0 ? Items[index].Description : base.GetDisplayText(editValue);
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new RadioGroup();
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemRadioGroup;
            if (source != null)
            {
                columns = source.columns;
                Items.Clear();
                foreach (var entry in source.Items) Items.Add(entry);
            }
            base.Assign(item);
        }
    }
}
