// Stand-in for DevExpress.XtraEditors.ComboBoxEdit and ImageComboBoxEdit (not the maker's code; written from the
// project's callers): editors that drop down their items and hold the chosen one. A combo box's value is the item
// itself (or typed text); an image combo box's value is the chosen item's Value, shown by its description and image.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : PopupBaseEdit
    {
        private int lastIndex = -1;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public event EventHandler SelectedIndexChanged
        {
            add { Properties.SelectedIndexChanged += value; }
            remove { Properties.SelectedIndexChanged -= value; }
        }

        public event EventHandler SelectedValueChanged
        {
            add { Properties.SelectedValueChanged += value; }
            remove { Properties.SelectedValueChanged -= value; }
        }

        public int SelectedIndex
        {
            get { return Properties.IndexOfValue(EditValue); }
            set { EditValue = Properties.ValueOfItem(value); }
        }

        public virtual object SelectedItem
        {
            get { return EditValue; }
            set { EditValue = value; }
        }

        /// <summary>Text naming an item stands for that item's value; other text is the value itself, where
        /// free text is allowed, else leaves the value as it is.</summary>
        protected override object ParseText(string text)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
                if (GetItemText(i) == text) return Properties.ValueOfItem(i);
            return AcceptsFreeText ? base.ParseText(text) : EditValue;
        }

        protected virtual bool AcceptsFreeText { get { return true; } }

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

        /// <summary>The text and image of the index'th item in the drop-down.</summary>
        protected virtual string GetItemText(int index)
        {
            return Convert.ToString(Properties.Items[index]);
        }

        protected virtual Image GetItemImage(int index)
        {
            return null;
        }

        protected override ToolStripDropDown CreatePopup()
        {
            // The drop-down is a context menu with the chosen item checked, capped at DropDownRows
            // rows of 22 pixels plus 4, unlike DevExpress, which drops down a scrolling list box.
            var menu = new ContextMenuStrip { ShowImageMargin = false, ShowCheckMargin = false, AutoClose = true };
            int selected = SelectedIndex;
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                var entry = new ToolStripMenuItem(GetItemText(i), GetItemImage(i), (s, e) => SelectedIndex = index);
                entry.Checked = i == selected;
                if (entry.Image != null) menu.ShowImageMargin = true;
                menu.Items.Add(entry);
            }
            if (Width > 0) menu.MinimumSize = new Size(Width, 0);
            if (Properties.Items.Count > Properties.DropDownRows && Properties.DropDownRows > 0)
                menu.MaximumSize = new Size(0, Properties.DropDownRows * 22 + 4);
            return menu;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly || Properties.Items.Count == 0) return;
            if (e.KeyCode == Keys.Down && !e.Alt)
            {
                SelectedIndex = Math.Min(SelectedIndex + 1, Properties.Items.Count - 1);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up)
            {
                SelectedIndex = Math.Max(SelectedIndex - 1, 0);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down && e.Alt)
            {
                ShowPopup();
                e.Handled = true;
            }
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        private readonly PictureBox picture;

        public ImageComboBoxEdit()
        {
            picture = new PictureBox { Dock = DockStyle.Left, Width = 20, SizeMode = PictureBoxSizeMode.CenterImage, Visible = false };
            Controls.Add(picture);
            MaskBox.BringToFront();
            UpdateDisplay();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemImageComboBox();
        }

        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }

        /// <summary>The chosen item (an ImageComboBoxItem), or null; setting an item chooses its Value.</summary>
        public override object SelectedItem
        {
            get { return Properties.Items.GetItemByValue(EditValue); }
            set
            {
                var item = value as ImageComboBoxItem;
                EditValue = item != null ? item.Value : value;
            }
        }

        /// <summary>The chosen item's value (the EditValue).</summary>
        public object Value
        {
            get { return EditValue; }
            set { EditValue = value; }
        }

        protected override bool AcceptsFreeText { get { return false; } }

        protected override string GetItemText(int index)
        {
            return Properties.Items[index].Description;
        }

        protected override Image GetItemImage(int index)
        {
            return Utils.ImageCollection.GetImageListImage(Properties.SmallImages, Properties.Items[index].ImageIndex)
                ?? Utils.ImageCollection.GetImageListImage(Properties.LargeImages, Properties.Items[index].ImageIndex);
        }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (picture == null) return;
            picture.Image = Properties.GetDisplayImage(EditValue);
            picture.Visible = picture.Image != null;
        }
    }
}
