// Stand-in for DevExpress.XtraBars.Ribbon.RibbonStatusBar (not the maker's code; written from the project's
// callers). A strip at the bottom of a ribbon form showing its item links (static items show their caption);
// links aligned Right are drawn from the right edge.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonStatusBar : Control
    {
        private readonly List<KeyValuePair<Rectangle, BarItemLink>> hitAreas = new List<KeyValuePair<Rectangle, BarItemLink>>();
        private BarItemLink hot;

        public RibbonStatusBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Dock = DockStyle.Bottom;
            Height = 31;
            BarItem.AnyChanged += OnItemChanged;
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }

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

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            g.DrawLine(SystemPens.ControlDark, 0, 0, Width, 0);
            hitAreas.Clear();
            int left = 4, right = Width - 4;
            foreach (BarItemLink link in ItemLinks)
            {
                BarItem item = link.Item;
                Image image = item.Glyph;
                int w = TextRenderer.MeasureText(item.Caption, Font).Width + 12 + (image != null ? 19 : 0);
                // Only a BarStaticItem is placed from the right edge here; DevExpress also reads
                // the Alignment of other bar items.
                bool atRight = item is BarStaticItem && ((BarStaticItem)item).Alignment == BarItemLinkAlignment.Right;
                Rectangle r = atRight ? new Rectangle(right - w, 3, w, Height - 6) : new Rectangle(left, 3, w, Height - 6);
                if (atRight) right -= w + 4; else left += w + 4;
                RibbonPainter.DrawItem(g, link, r, image, false, hot == link, Font);
                hitAreas.Add(new KeyValuePair<Rectangle, BarItemLink>(r, link));
            }
        }

        private BarItemLink HitTest(Point p)
        {
            foreach (KeyValuePair<Rectangle, BarItemLink> area in hitAreas)
                if (area.Key.Contains(p)) return area.Value;
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            BarItemLink h = HitTest(e.Location);
            if (h != hot) { hot = h; Invalidate(); }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            BarItemLink link = HitTest(e.Location);
            if (link != null && e.Button == MouseButtons.Left) RibbonPainter.Click(this, link, new Point(e.X, 0));
        }
    }
}
