// Stand-in for DevExpress.XtraBars.Ribbon.RibbonControl (not the maker's code; written from the project's
// callers). Draws a row of page headers and the selected page's groups with their items; a click on a header
// selects that page, a click on an item raises its ItemClick (a sub item opens its menu).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 24, CaptionHeight = 18, SmallHeight = 22, Pad = 4;
        private RibbonPage selectedPage;
        private readonly List<KeyValuePair<Rectangle, object>> hitAreas = new List<KeyValuePair<Rectangle, object>>();
        private object hot;

        public RibbonControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Dock = DockStyle.Top;
            // The height stays at 125 or whatever is set, whereas the library's ribbon works out
            // its own height from its style and content.
            Height = 125;
            BarItem.AnyChanged += OnItemChanged;
        }

        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public RibbonOptionsCustomizationForm OptionsCustomizationForm { get; } = new RibbonOptionsCustomizationForm();
        /// <summary>
        /// Toolbar, ToolbarLocation, RibbonStyle, ShowApplicationButton, ShowExpandCollapseButton
        /// and ShowCategoryInCaption are only stored; this stub draws no application button, expand
        /// button or quick access toolbar, unlike the library's ribbon.
        /// </summary>
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowApplicationButton { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowExpandCollapseButton { get; set; }
        public bool ShowCategoryInCaption { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>Image lists for ImageIndex / LargeImageIndex (an ImageCollection or ImageList).</summary>
        public object Images { get; set; }
        public object LargeImages { get; set; }

        public RibbonPage SelectedPage
        {
            get
            {
                if (selectedPage == null || !Pages.Contains(selectedPage))
                    selectedPage = Pages.Count > 0 ? Pages[0] : null;
                return selectedPage;
            }
            set
            {
                if (value == SelectedPage || value == null || !Pages.Contains(value)) return;
                selectedPage = value;
                Invalidate();
            }
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void Dispose(bool disposing)
        {
            BarItem.AnyChanged -= OnItemChanged;
            base.Dispose(disposing);
        }

        private void OnItemChanged(object sender, EventArgs e)
        {
            if (!IsHandleCreated || IsDisposed) return;
            if (InvokeRequired) BeginInvoke(new MethodInvoker(Invalidate));
            else Invalidate();
        }

        private bool ShowHeaders
        {
            // Every mode but Hide shows the header row here, even with a single page; the
            // library's ShowOnMultiplePages mode hides it then.
            get { return ShowPageHeadersMode != ShowPageHeadersMode.Hide; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            hitAreas.Clear();
            int top = 0;
            if (ShowHeaders)
            {
                int x = Pad;
                foreach (RibbonPage page in Pages)
                {
                    int w = TextRenderer.MeasureText(page.Text, Font).Width + 20;
                    Rectangle r = new Rectangle(x, 2, w, HeaderHeight - 2);
                    if (page == SelectedPage)
                    {
                        g.FillRectangle(SystemBrushes.Window, r);
                        g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width, r.Height + 1);
                    }
                    else if (hot == page) g.FillRectangle(SystemBrushes.ControlLight, r);
                    TextRenderer.DrawText(g, page.Text, Font, r, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    hitAreas.Add(new KeyValuePair<Rectangle, object>(r, page));
                    x += w + 2;
                }
                top = HeaderHeight;
            }
            Rectangle body = new Rectangle(0, top, Width - 1, Height - top - 1);
            g.FillRectangle(SystemBrushes.Window, body);
            g.DrawRectangle(SystemPens.ControlDark, body);
            if (SelectedPage == null) return;

            // Groups keep their full width and are never reduced or collapsed when the control is
            // too narrow, as the library's ribbon does; whatever passes the right edge is cut off.
            int gx = Pad;
            int itemsTop = top + Pad, itemsHeight = Math.Max(SmallHeight, body.Bottom - CaptionHeight - Pad - itemsTop);
            foreach (RibbonPageGroup group in SelectedPage.Groups)
            {
                int x = gx + Pad, column = 0;
                foreach (BarItemLink link in group.ItemLinks)
                {
                    BarItem item = link.Item;
                    bool large = (item.RibbonStyle & RibbonItemStyles.Large) != 0 || item.RibbonStyle == RibbonItemStyles.Default;
                    Image image = large ? LargeImage(item) : SmallImage(item);
                    if (image == null && large) image = SmallImage(item);
                    Rectangle r;
                    if (large)
                    {
                        if (column > 0) { x += ColumnWidth(group, link); column = 0; }
                        int w = Math.Max(48, TextRenderer.MeasureText(item.Caption, ItemFont(item)).Width + 10);
                        r = new Rectangle(x, itemsTop, w, itemsHeight);
                        x += w + 2;
                    }
                    else
                    {
                        int maxRows = Math.Max(1, itemsHeight / SmallHeight);
                        if (column == maxRows) { x += ColumnWidth(group, link); column = 0; }
                        r = new Rectangle(x, itemsTop + column * SmallHeight, ColumnWidth(group, link), SmallHeight);
                        column++;
                    }
                    RibbonPainter.DrawItem(g, link, r, image, large, hot == link, ItemFont(item));
                    hitAreas.Add(new KeyValuePair<Rectangle, object>(r, link));
                }
                if (column > 0) x += ColumnWidth(group, null) + 2;
                int captionWidth = TextRenderer.MeasureText(group.Text, Font).Width + 2 * Pad;
                int right = Math.Max(x + Pad, gx + captionWidth);
                Rectangle caption = new Rectangle(gx, body.Bottom - CaptionHeight, right - gx, CaptionHeight);
                TextRenderer.DrawText(g, group.Text, Font, caption, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                g.DrawLine(SystemPens.ControlLight, right, top + Pad, right, body.Bottom - Pad);
                gx = right + 1;
            }
        }

        /// <summary>Width of the column of small items that the given link starts or continues.</summary>
        private int ColumnWidth(RibbonPageGroup group, BarItemLink link)
        {
            int w = 60;
            foreach (BarItemLink l in group.ItemLinks)
                if ((l.Item.RibbonStyle & RibbonItemStyles.Large) == 0 && l.Item.RibbonStyle != RibbonItemStyles.Default)
                    w = Math.Max(w, TextRenderer.MeasureText(l.Item.Caption, ItemFont(l.Item)).Width + 30);
            return w;
        }

        /// <summary>
        /// Only the Normal appearance's font, and in drawing its fore color, are read; the Hovered,
        /// Pressed and Disabled appearances are ignored in this stub, whereas the library applies
        /// each in its state.
        /// </summary>
        private Font ItemFont(BarItem item)
        {
            return item.ItemAppearance.Normal.Options.UseFont && item.ItemAppearance.Normal.Font != null ? item.ItemAppearance.Normal.Font : Font;
        }

        private Image LargeImage(BarItem item)
        {
            if (!item.Enabled && item.LargeGlyphDisabled != null) return item.LargeGlyphDisabled;
            return item.LargeGlyph ?? DevExpress.Utils.ImageCollection.GetImageListImage(LargeImages, item.LargeImageIndex);
        }

        private Image SmallImage(BarItem item)
        {
            return item.Glyph ?? DevExpress.Utils.ImageCollection.GetImageListImage(Images, item.ImageIndex);
        }

        private object HitTest(Point p)
        {
            foreach (KeyValuePair<Rectangle, object> area in hitAreas)
                if (area.Key.Contains(p)) return area.Value;
            return null;
        }

        /// <summary>
        /// Hovering only highlights the item here; its Hint is never shown as a tool tip, whereas
        /// the library's ribbon shows it.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            object h = HitTest(e.Location);
            if (h != hot) { hot = h; Invalidate(); }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hot = null;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Only the left button acts in this stub; the library's ribbon also opens its context
            // menu on a right click.
            if (e.Button != MouseButtons.Left) return;
            object h = HitTest(e.Location);
            if (h is RibbonPage page) SelectedPage = page;
            else if (h is BarItemLink link)
            {
                Rectangle r = hitAreas.Find(a => a.Value == h).Key;
                RibbonPainter.Click(this, link, new Point(r.Left, r.Bottom));
            }
        }
    }

    public class RibbonOptionsCustomizationForm
    {
        public Icon FormIcon { get; set; }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    /// <summary>Draws one item link and acts on a click; shared by the ribbon and its status bar.</summary>
    internal static class RibbonPainter
    {
        public static void DrawItem(Graphics g, BarItemLink link, Rectangle r, Image image, bool large, bool hot, Font font)
        {
            BarItem item = link.Item;
            BarButtonItem button = item as BarButtonItem;
            if (item.Enabled && (hot || (button != null && button.Down)) && !(item is BarStaticItem))
            {
                g.FillRectangle(button != null && button.Down ? SystemBrushes.ControlDark : SystemBrushes.ControlLight, r);
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
            Color color = !item.Enabled ? SystemColors.GrayText
                : item.ItemAppearance.Normal.Options.UseForeColor ? item.ItemAppearance.Normal.ForeColor : SystemColors.ControlText;
            string text = item.Caption + (item is BarSubItem ? " ▾" : string.Empty);
            Rectangle textArea = r;
            if (image != null)
            {
                Size size = large ? new Size(32, 32) : new Size(16, 16);
                Rectangle ir = large ? new Rectangle(r.X + (r.Width - size.Width) / 2, r.Y + 4, size.Width, size.Height)
                                     : new Rectangle(r.X + 3, r.Y + (r.Height - size.Height) / 2, size.Width, size.Height);
                if (item.Enabled) g.DrawImage(image, ir);
                else using (Bitmap b = new Bitmap(image, size)) ControlPaint.DrawImageDisabled(g, b, ir.X, ir.Y, Color.Transparent);
                textArea = large ? Rectangle.FromLTRB(r.X, ir.Bottom + 2, r.Right, r.Bottom) : Rectangle.FromLTRB(ir.Right + 3, r.Y, r.Right, r.Bottom);
            }
            TextFormatFlags flags = large ? TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak
                                          : TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
            if (large && image == null) flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            TextRenderer.DrawText(g, text, font, textArea, color, flags);
        }

        public static void Click(Control owner, BarItemLink link, Point menuLocation)
        {
            if (!link.Item.Enabled) return;
            BarSubItem sub = link.Item as BarSubItem;
            if (sub != null) sub.ShowMenu(owner, menuLocation);
            link.Item.PerformClick(link);
        }
    }
}
