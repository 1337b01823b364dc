// Stand-in for DevExpress.XtraTab.XtraTabControl (not the maker's code; written from the project's callers).
// Draws a row of tab headers (unless ShowTabHeader is False) and shows the selected page below it; a click on
// a header, or setting SelectedTabPage, switches pages and raises SelectedPageChanged.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : Control, System.ComponentModel.ISupportInitialize
    {
        private const int HeaderHeight = 24;
        private XtraTabPage selected, pendingSelection;
        private readonly List<KeyValuePair<Rectangle, XtraTabPage>> headers = new List<KeyValuePair<Rectangle, XtraTabPage>>();

        public XtraTabControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            TabPages = new XtraTabPageCollection(this);
            Size = new Size(300, 300);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPageCollection TabPages { get; private set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// The tab control reads only Header and HeaderActive from AppearancePage. HeaderHotTracked
        /// and HeaderDisabled are never used, so headers do not change under the mouse or when
        /// disabled, as DevExpress headers do.
        /// </summary>
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public DefaultBoolean ShowTabHeader { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean ShowHeaderFocus { get; set; }
        /// <summary>
        /// HeaderAutoFill and ShowHeaderFocus are only stored. Headers always keep their measured
        /// width and show no focus frame, whereas DevExpress stretches headers to fill the row or
        /// draws a focus frame when these are set.
        /// </summary>
        public DefaultBoolean HeaderAutoFill { get; set; }
        public int TabPageWidth { get; set; }
        public object Images { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStylePage { get; set; }
        public string PaintStyleName { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public XtraTabPage SelectedTabPage
        {
            get { return selected; }
            set
            {
                if (value == selected || value == null) return;
                // The designer may set the selected page before it adds the pages.
                if (!TabPages.Contains(value)) { pendingSelection = value; return; }
                XtraTabPage prev = selected;
                Select(value);
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, value));
            }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            // Appearance's back color is copied only here. A later change to Appearance shows
            // nothing until EndInit runs again, while DevExpress repaints as soon as an appearance
            // changes.
            if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
            foreach (XtraTabPage page in TabPages) page.ApplyBackColor();
            Invalidate();
        }

        private bool HeadersShown { get { return ShowTabHeader != DefaultBoolean.False; } }

        public override Rectangle DisplayRectangle
        {
            get
            {
                int top = HeadersShown ? HeaderHeight : 0;
                int border = BorderStylePage == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? 0 : 1;
                return new Rectangle(border, top + border, Math.Max(0, Width - 2 * border), Math.Max(0, Height - top - 2 * border));
            }
        }

        private void Select(XtraTabPage page)
        {
            selected = page;
            foreach (XtraTabPage p in TabPages) if (p != page) p.Visible = false;
            if (page != null)
            {
                page.Bounds = DisplayRectangle;
                page.Visible = true;
                page.BringToFront();
            }
            Invalidate();
        }

        internal void OnPageAdded(XtraTabPage page)
        {
            if (page.Parent != this) Controls.Add(page);
            page.ApplyBackColor();
            page.Bounds = DisplayRectangle;
            page.Visible = false;
            if (selected == null || page == pendingSelection) Select(page);
            if (page == pendingSelection) pendingSelection = null;
            Invalidate();
        }

        internal void OnPageRemoved(XtraTabPage page)
        {
            if (page.Parent == this) Controls.Remove(page);
            if (page == selected)
            {
                XtraTabPage next = TabPages.Count > 0 ? TabPages[0] : null;
                Select(next);
                if (next != null) SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(page, next));
            }
            Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            XtraTabPage page = e.Control as XtraTabPage;
            if (page != null && !TabPages.Contains(page)) TabPages.Add(page);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            XtraTabPage page = e.Control as XtraTabPage;
            if (page != null && TabPages.Contains(page)) TabPages.Remove(page);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (selected != null) selected.Bounds = DisplayRectangle;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            headers.Clear();
            if (BorderStylePage != DevExpress.XtraEditors.Controls.BorderStyles.NoBorder)
            {
                Rectangle d = DisplayRectangle;
                g.DrawRectangle(SystemPens.ControlDark, d.X - 1, d.Y - 1, d.Width + 1, d.Height + 1);
            }
            if (!HeadersShown) return;
            int x = 0;
            foreach (XtraTabPage page in TabPages)
            {
                AppearanceObject look = page == selected && AppearancePage.HeaderActive.Options.UseFont ? AppearancePage.HeaderActive : AppearancePage.Header;
                Font font = look.Options.UseFont && look.Font != null ? look.Font : Font;
                Image image = ImageCollection.GetImageListImage(Images, page.ImageIndex);
                int w = TabPageWidth > 0 ? TabPageWidth : TextRenderer.MeasureText(page.Text, font).Width + 16 + (image != null ? 20 : 0);
                Rectangle r = new Rectangle(x, page == selected ? 0 : 2, w, HeaderHeight - (page == selected ? 0 : 2));
                if (look.Options.UseBackColor)
                    using (Brush fill = new SolidBrush(look.BackColor)) g.FillRectangle(fill, r);
                else
                    g.FillRectangle(page == selected ? SystemBrushes.Window : SystemBrushes.Control, r);
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height);
                Rectangle textArea = r;
                if (image != null)
                {
                    g.DrawImage(image, r.X + 4, r.Y + (r.Height - 16) / 2, 16, 16);
                    textArea = Rectangle.FromLTRB(r.X + 20, r.Y, r.Right, r.Bottom);
                }
                Color color = look.Options.UseForeColor ? look.ForeColor : ForeColor;
                TextRenderer.DrawText(g, page.Text, font, textArea, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                headers.Add(new KeyValuePair<Rectangle, XtraTabPage>(r, page));
                x += w;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (KeyValuePair<Rectangle, XtraTabPage> header in headers)
                if (header.Key.Contains(e.Location))
                {
                    SelectedTabPage = header.Value;
                    break;
                }
        }
    }
}
