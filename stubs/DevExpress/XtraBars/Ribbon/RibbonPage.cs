// Stand-in for DevExpress.XtraBars.Ribbon.RibbonPage, RibbonPageGroup and their collections (not the maker's
// code; written from the project's callers). A page is one tab of the ribbon; its groups hold item links.
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPage : Component
    {
        public string Name { get; set; }
        public string Text { get; set; } = string.Empty;
        public object Tag { get; set; }
        public DevExpress.Utils.HorzAlignment ImageAlign { get; set; }
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();

        public override string ToString() { return Text; }
    }

    public class RibbonPageGroup : Component
    {
        public string Name { get; set; }
        public string Text { get; set; } = string.Empty;
        public bool ShowCaptionButton { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public override string ToString() { return Text; }
    }
}
