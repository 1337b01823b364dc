// Stand-in for DevExpress.XtraBars.BarButtonItem, BarStaticItem, BarSubItem, BarButtonGroup and their enums
// (not the maker's code; written from the project's callers).
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    public enum BarItemLinkAlignment { Default, Left, Right }

    public class BarButtonItem : BarItem
    {
        private bool down;

        public BarButtonStyle ButtonStyle { get; set; }

        /// <summary>Pressed state of a Check button; a click toggles it.</summary>
        public bool Down { get { return down; } set { down = value; OnChanged(); } }

        public override void PerformClick(BarItemLink link = null)
        {
            if (Enabled && ButtonStyle == BarButtonStyle.Check) Down = !Down;
            base.PerformClick(link);
        }
    }

    /// <summary>A caption shown in a status bar; a click raises ItemClick like any item.</summary>
    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
    }

    /// <summary>Holds links; shown as a drop-down menu of its items.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo = new LinksInfo();
        }

        public LinksInfo LinksPersistInfo { get; private set; }

        /// <summary>A click on a sub item opens its menu below the given point of the control.</summary>
        internal void ShowMenu(Control owner, Point location)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (LinkPersistInfo info in LinksPersistInfo)
            {
                if (info.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator());
                BarItemLink link = new BarItemLink(info.Item, info.BeginGroup);
                ToolStripMenuItem menuItem = new ToolStripMenuItem(link.Item.Caption, link.Item.Glyph);
                menuItem.Enabled = link.Item.Enabled;
                menuItem.Click += (s, e) => link.Item.PerformClick(link);
                menu.Items.Add(menuItem);
            }
            menu.Show(owner, location);
        }
    }

    public class BarButtonGroup : BarItem
    {
    }
}
