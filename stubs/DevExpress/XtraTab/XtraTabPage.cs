// Stand-in for DevExpress.XtraTab.XtraTabPage, XtraTabPageCollection, PageAppearance and the page-changed
// event types (not the maker's code; written from the project's callers). A page is a panel whose controls
// show while it is its tab control's selected page.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    /// <summary>The looks of a tab header in its states and of the page's client area.</summary>
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class XtraTabPage : Panel
    {
        private int imageIndex = -1;

        public XtraTabPage()
        {
            Appearance.PageClient.Changed += (s, e) => ApplyBackColor();
        }

        /// <summary>
        /// The tab control's drawing reads only PageClient's back color from a page's own
        /// Appearance. The page's Header looks are ignored for its tab, unlike DevExpress, which
        /// lets a page's own Header appearance style that page's header.
        /// </summary>
        public PageAppearance Appearance { get; } = new PageAppearance();
        public XtraTabControl TabControl { get { return Parent as XtraTabControl; } }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; TabControl?.Invalidate(); }
        }

        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; TabControl?.Invalidate(); } }

        internal void ApplyBackColor()
        {
            AppearanceObject client = TabControl != null && !Appearance.PageClient.Options.UseBackColor ? TabControl.AppearancePage.PageClient : Appearance.PageClient;
            if (client.Options.UseBackColor && !client.BackColor.IsEmpty) BackColor = client.BackColor;
        }
    }

    public class XtraTabPageCollection : Collection<XtraTabPage>
    {
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages) Add(page);
        }

        protected override void InsertItem(int index, XtraTabPage item)
        {
            if (Contains(item)) return;
            base.InsertItem(index, item);
            owner.OnPageAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            XtraTabPage page = this[index];
            base.RemoveItem(index);
            owner.OnPageRemoved(page);
        }

        protected override void ClearItems()
        {
            while (Count > 0) RemoveItem(Count - 1);
        }
    }
}
