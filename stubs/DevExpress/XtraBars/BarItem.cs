// Stand-in for DevExpress.XtraBars.BarItem, ItemClickEventArgs and ItemClickEventHandler (not the maker's
// code; written from the project's callers). An item holds what a ribbon, status bar or menu shows for it and
// raises ItemClick when a person clicks one of its links.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public class BarItem : Component
    {
        /// <summary>Raised when anything a bar shows of any item changes, so ribbons and bars repaint.</summary>
        internal static event EventHandler AnyChanged;

        private string caption = string.Empty;
        private bool enabled = true;
        private Image glyph, largeGlyph;

        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public Image LargeGlyphDisabled { get; set; }
        public Ribbon.RibbonItemStyles RibbonStyle { get; set; }
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();

        public string Caption { get { return caption; } set { caption = value ?? string.Empty; OnChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; OnChanged(); } }
        public Image LargeGlyph { get { return largeGlyph; } set { largeGlyph = value; OnChanged(); } }

        /// <summary>Raises ItemClick as a click on the given link (or on the item itself) does.</summary>
        public virtual void PerformClick(BarItemLink link = null)
        {
            if (!Enabled) return;
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        protected void OnChanged()
        {
            AnyChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString() { return Caption; }
    }

    /// <summary>The item's look in its states, as the designer sets it.</summary>
    public class BarItemAppearances
    {
        public DevExpress.Utils.AppearanceObject Normal { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject Hovered { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject Pressed { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject Disabled { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
