// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemBaseSpinEdit, RepositoryItemSpinEdit and
// RepositoryItemTimeEdit (not the maker's code; written from the project's callers): the settings of the
// editors that step a number or a time with spin buttons.
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
    {
        internal override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.SpinUp; } }
    }

    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        public bool IsFloatValue { get; set; } = true;

        /// <summary>The value kept within MinValue..MaxValue (when a range is set) and whole unless IsFloatValue.</summary>
        public decimal CheckValue(decimal value)
        {
            if (!IsFloatValue) value = Math.Round(value);
            if (MinValue != 0m || MaxValue != 0m)
                value = Math.Max(MinValue, Math.Min(MaxValue, value));
            return value;
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new SpinEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemSpinEdit;
            if (source != null)
            {
                MinValue = source.MinValue;
                MaxValue = source.MaxValue;
                Increment = source.Increment;
                IsFloatValue = source.IsFloatValue;
            }
            base.Assign(item);
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemBaseSpinEdit
    {
        public RepositoryItemTimeEdit()
        {
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "T";
            EditFormat.FormatType = FormatType.DateTime;
            EditFormat.FormatString = "T";
        }

        /// <summary>The time format shown: the mask's, else the display format's.</summary>
        internal string TimeFormat
        {
            get
            {
                if (!string.IsNullOrEmpty(Mask.EditMask)) return Mask.EditMask;
                return string.IsNullOrEmpty(DisplayFormat.FormatString) ? "T" : DisplayFormat.FormatString;
            }
        }

        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime) return ((DateTime)editValue).ToString(TimeFormat);
            return base.GetDisplayText(editValue);
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new TimeEdit();
        }
    }
}
