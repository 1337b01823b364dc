// Stand-in for DevExpress.XtraEditors.Controls.ImageComboBoxItem, ComboBoxItemCollection and
// ImageComboBoxItemCollection (not the maker's code; written from the project's callers): the items a combo box
// editor offers; an image combo item shows a description and an image for the value it stands for.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem()
        {
        }

        public ImageComboBoxItem(string description, object value) : this(description, value, -1)
        {
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; } = "";
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;

        public override string ToString()
        {
            return Description;
        }
    }

    public class ComboBoxItemCollection : Collection<object>
    {
        public event EventHandler CollectionChanged;

        public void AddRange(object[] items)
        {
            foreach (var item in items) Add(item);
        }

        public void BeginUpdate() { }

        public void EndUpdate() { }

        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }

        private void OnChanged()
        {
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index]
        {
            get { return (ImageComboBoxItem)base[index]; }
            set { base[index] = value; }
        }

        public void AddRange(ImageComboBoxItem[] items)
        {
            foreach (var item in items) Add(item);
        }

        public void Add(ImageComboBoxItem item)
        {
            base.Add(item);
        }

        /// <summary>The first item whose value equals the given one, or null.</summary>
        public ImageComboBoxItem GetItemByValue(object value)
        {
            foreach (ImageComboBoxItem item in this)
                if (ValuesEqual(item.Value, value)) return item;
            return null;
        }

        internal static bool ValuesEqual(object a, object b)
        {
            if (a == null || a is DBNull) return b == null || b is DBNull;
            if (b == null || b is DBNull) return false;
            if (a.Equals(b)) return true;
            // a cell value and an item value of different numeric types (int and long, short and int ...)
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
            {
                try { return Convert.ToDecimal(a) == Convert.ToDecimal(b); }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { }
            }
            return false;
        }
    }
}
