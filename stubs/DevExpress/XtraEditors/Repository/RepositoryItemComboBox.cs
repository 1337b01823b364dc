// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupBase, RepositoryItemComboBox,
// RepositoryItemImageComboBox and RepositoryItemDateEdit (not the maker's code; written from the project's
// callers): the settings of the editors that drop down a list or a calendar.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        internal override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Combo; } }

        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public Size PopupFormSize { get; set; }
        public bool ShowPopupShadow { get; set; } = true;

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemPopupBase;
            if (source != null)
            {
                AppearanceDropDown.Assign(source.AppearanceDropDown);
                PopupFormSize = source.PopupFormSize;
            }
            base.Assign(item);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private static readonly object SelectedIndexChangedKey = new object();
        private static readonly object SelectedValueChangedKey = new object();

        public RepositoryItemComboBox()
        {
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public ComboBoxItemCollection Items { get { return ItemsCore; } }

        protected virtual ComboBoxItemCollection ItemsCore { get; } = new ComboBoxItemCollection();

        public int DropDownItemHeight { get; set; }
        public int DropDownRows { get; set; } = 7;

        public event EventHandler SelectedIndexChanged
        {
            add { Events.AddHandler(SelectedIndexChangedKey, value); }
            remove { Events.RemoveHandler(SelectedIndexChangedKey, value); }
        }

        public event EventHandler SelectedValueChanged
        {
            add { Events.AddHandler(SelectedValueChangedKey, value); }
            remove { Events.RemoveHandler(SelectedValueChangedKey, value); }
        }

        /// <summary>The index of the item standing for an edit value, or -1.</summary>
        public virtual int IndexOfValue(object editValue)
        {
            for (int i = 0; i < ItemsCore.Count; i++)
                if (ImageComboBoxItemCollection.ValuesEqual(ItemsCore[i], editValue)) return i;
            return -1;
        }

        /// <summary>The edit value the index'th item stands for.</summary>
        public virtual object ValueOfItem(int index)
        {
            return index >= 0 && index < ItemsCore.Count ? ItemsCore[index] : null;
        }

        internal void RaiseSelectedIndexChanged(EventArgs e)
        {
            RaiseEvent(SelectedIndexChangedKey, e);
            RaiseEvent(SelectedValueChangedKey, e);
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new ComboBoxEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemComboBox;
            if (source != null)
            {
                DropDownItemHeight = source.DropDownItemHeight;
                DropDownRows = source.DropDownRows;
                ItemsCore.Clear();
                foreach (var entry in source.ItemsCore) ItemsCore.Add(entry);
            }
            base.Assign(item);
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        private readonly ImageComboBoxItemCollection items = new ImageComboBoxItemCollection();

        public RepositoryItemImageComboBox()
        {
            items.CollectionChanged += (s, e) => OnPropertiesChanged();
            TextEditStyle = TextEditStyles.DisableTextEditor;
        }

        public new ImageComboBoxItemCollection Items { get { return items; } }

        protected override ComboBoxItemCollection ItemsCore { get { return items; } }

        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }

        public override int IndexOfValue(object editValue)
        {
            for (int i = 0; i < items.Count; i++)
                if (ImageComboBoxItemCollection.ValuesEqual(items[i].Value, editValue)) return i;
            return -1;
        }

        public override object ValueOfItem(int index)
        {
            return index >= 0 && index < items.Count ? items[index].Value : null;
        }

        public override string GetDisplayText(object editValue)
        {
            var item = items.GetItemByValue(editValue);
            return item != null ? item.Description : base.GetDisplayText(editValue);
        }

        public override Image GetDisplayImage(object editValue)
        {
            var item = items.GetItemByValue(editValue);
            if (item == null) return null;
            return ImageCollection.GetImageListImage(SmallImages, item.ImageIndex)
                ?? ImageCollection.GetImageListImage(LargeImages, item.ImageIndex);
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new ImageComboBoxEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemImageComboBox;
            if (source != null)
            {
                SmallImages = source.SmallImages;
                LargeImages = source.LargeImages;
                GlyphAlignment = source.GlyphAlignment;
            }
            base.Assign(item);
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit()
        {
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "d";
            EditFormat.FormatType = FormatType.DateTime;
            EditFormat.FormatString = "d";
        }

        public DateTime NullDate { get; set; } = DateTime.MinValue;
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MinValue;
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }
        public bool ShowClear { get; set; } = true;
        public bool ShowToday { get; set; } = true;

        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime && (DateTime)editValue == NullDate) return NullText;
            return base.GetDisplayText(editValue);
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new DateEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemDateEdit;
            if (source != null)
            {
                NullDate = source.NullDate;
                MinValue = source.MinValue;
                MaxValue = source.MaxValue;
            }
            base.Assign(item);
        }
    }
}
