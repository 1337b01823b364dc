// Stand-in for DevExpress.XtraEditors.CheckEdit (not the maker's code; written from the project's callers): a
// check box editor; EditValue is ValueChecked/ValueUnchecked (true/false). Check edits of the same
// RadioGroupIndex in one container act as radio buttons: checking one unchecks the others.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox box;
        private bool showingValue;

        public CheckEdit()
        {
            box = new CheckBox { AutoCheck = false, AutoEllipsis = true };
            box.Click += (s, e) => Toggle();
            SetInnerControl(box);
            Size = new System.Drawing.Size(75, 19);
            EditValue = Properties.ValueUnchecked;
            OnPropertiesChanged();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckEdit();
        }

        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        public event EventHandler CheckedChanged
        {
            add { Properties.CheckedChanged += value; }
            remove { Properties.CheckedChanged -= value; }
        }

        public event EventHandler CheckStateChanged
        {
            add { Properties.CheckStateChanged += value; }
            remove { Properties.CheckStateChanged -= value; }
        }

        public CheckState CheckState
        {
            get { return Properties.GetCheckState(EditValue); }
            set { EditValue = Properties.GetValue(value); }
        }

        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        private void Toggle()
        {
            if (Properties.ReadOnly) return;
            if (Properties.RadioGroupIndex >= 0)
                Checked = true;
            else if (Properties.AllowGrayed)
                CheckState = CheckState == CheckState.Unchecked ? CheckState.Checked
                    : CheckState == CheckState.Checked ? CheckState.Indeterminate : CheckState.Unchecked;
            else
                Checked = !Checked;
            IsModified = true;
        }

        protected override void OnEditValueChanged()
        {
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
                foreach (Control sibling in Parent.Controls)
                {
                    var other = sibling as CheckEdit;
                    if (other != null && other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
                        other.Checked = false;
                }
            base.OnEditValueChanged();
            Properties.RaiseCheckedChanged(EventArgs.Empty);
        }

        protected override void UpdateDisplay()
        {
            if (box == null || showingValue) return;
            showingValue = true;
            box.CheckState = CheckState;
            showingValue = false;
        }

        protected override void OnPropertiesChanged()
        {
            if (box == null) return;
            box.Text = Properties.Caption;
            base.OnPropertiesChanged();
            if (Properties.AutoWidth) Width = 0; // SetBoundsCore puts the caption's width
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (box != null && Properties.AutoWidth) width = TextRenderer.MeasureText(box.Text, box.Font).Width + 24;
            base.SetBoundsCore(x, y, width, height, specified);
        }
    }
}
