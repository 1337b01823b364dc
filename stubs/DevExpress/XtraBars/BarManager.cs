// Stand-in for DevExpress.XtraBars.BarManager and BarDockControl (not the maker's code; written from the
// project's callers). The project's one bar manager holds no bars: it serves editors as their menu manager
// and a popup container as its owner, so it only keeps what the designer sets.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize, DevExpress.Utils.Menu.IDXMenuManager
    {
        public BarManager() { }

        public BarManager(IContainer container) { container?.Add(this); }

        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The edge strip where a bar manager docks its bars; empty here.</summary>
    public class BarDockControl : Control
    {
    }
}
