// Stand-in for DevExpress.XtraNavBar.NavBarControl, NavBarGroup, NavBarGroupControlContainer and their types
// (not the maker's code; written from the project's callers). The project's nav bars hold groups that each
// host a control container: a header is drawn for every group, and the active group's container fills the
// space below its header. A click on a header activates that group and raises ActiveGroupChanged.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }

    [Flags]
    public enum NavBarDragDrop { Default = 0, None = 1, AllowDrag = 2, AllowDrop = 4, AllowOuterDrop = 8 }

    public enum SkinExplorerBarViewScrollStyle { Default, Buttons, ScrollBar }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }

        public NavBarGroup Group { get; private set; }
    }

    public class NavBarGroup : System.ComponentModel.Component
    {
        public string Name { get; set; }
        public string Caption { get; set; } = string.Empty;
        public bool Expanded { get; set; }
        public bool NavigationPaneVisible { get; set; } = true;
        public int GroupClientHeight { get; set; }
        public int LargeImageIndex { get; set; } = -1;
        public int SmallImageIndex { get; set; } = -1;
        /// <summary>
        /// GroupStyle is only stored. This control always shows the group's ControlContainer and
        /// never draws item links. In DevExpress, only ControlContainer groups host a container,
        /// and groups of the other styles list their items.
        /// </summary>
        public NavBarGroupStyle GroupStyle { get; set; }
        public NavBarDragDrop DragDropFlags { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceBackground { get; } = new AppearanceObject();
    }

    /// <summary>The panel a ControlContainer group shows.</summary>
    public class NavBarGroupControlContainer : Panel
    {
    }

    public class NavBarGroupCollection : List<NavBarGroup>
    {
    }

    public class NavBarAppearances
    {
        public AppearanceObject NavigationPaneHeader { get; } = new AppearanceObject();
    }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
        public bool ShowOverflowButton { get; set; } = true;
        public bool ShowOverflowPanel { get; set; } = true;
        public bool ShowSplitter { get; set; } = true;
    }

    public class NavBarControl : Control, System.ComponentModel.ISupportInitialize
    {
        private const int HeaderHeight = 26;
        private NavBarGroup activeGroup;

        public NavBarControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public event NavBarGroupEventHandler ActiveGroupChanged;

        public NavBarGroupCollection Groups { get; } = new NavBarGroupCollection();
        public NavBarAppearances Appearance { get; } = new NavBarAppearances();
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public Cursor HotTrackedItemCursor { get; set; }
        public object LargeImages { get; set; }
        public object SmallImages { get; set; }
        public SkinExplorerBarViewScrollStyle SkinExplorerBarViewScrollStyle { get; set; }
        /// <summary>
        /// View is only stored, and the control draws its single stacked-header layout whatever the
        /// value. DevExpress picks the nav bar's painting and layout, such as the navigation pane
        /// or an explorer-style bar, from the registrator set here.
        /// </summary>
        public ViewInfo.BaseViewInfoRegistrator View { get; set; }

        public NavBarGroup ActiveGroup
        {
            get { return activeGroup; }
            set
            {
                if (value == activeGroup || value == null) return;
                activeGroup = value;
                // Every other group is collapsed before the new one expands, so exactly one group
                // reports Expanded and EndInit's Find picks it up again.
                foreach (NavBarGroup g in Groups) g.Expanded = g == value;
                value.Expanded = true;
                PerformLayout();
                Invalidate();
                ActiveGroupChanged?.Invoke(this, new NavBarGroupEventArgs(value));
            }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            if (activeGroup == null) activeGroup = Groups.Find(g => g.Expanded) ?? (Groups.Count > 0 ? Groups[0] : null);
            PerformLayout();
        }

        private Rectangle HeaderBounds(int index)
        {
            int activeIndex = Groups.IndexOf(activeGroup);
            int top = index * HeaderHeight;
            if (activeIndex >= 0 && index > activeIndex) top = Height - (Groups.Count - index) * HeaderHeight;
            return new Rectangle(0, top, Width, HeaderHeight);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int activeIndex = Groups.IndexOf(activeGroup);
            for (int i = 0; i < Groups.Count; i++)
            {
                NavBarGroupControlContainer container = Groups[i].ControlContainer;
                if (container == null) continue;
                if (container.Parent != this) Controls.Add(container);
                container.Visible = i == activeIndex;
                if (i == activeIndex)
                {
                    int top = HeaderBounds(i).Bottom;
                    container.Bounds = new Rectangle(0, top, Width, Math.Max(0, Height - top - (Groups.Count - 1 - i) * HeaderHeight));
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(SystemColors.Control);
            Font headerFont = Appearance.NavigationPaneHeader.Options.UseFont && Appearance.NavigationPaneHeader.Font != null ? Appearance.NavigationPaneHeader.Font : Font;
            for (int i = 0; i < Groups.Count; i++)
            {
                NavBarGroup group = Groups[i];
                Rectangle r = HeaderBounds(i);
                Color back = group.Appearance.Options.UseBackColor ? group.Appearance.BackColor : SystemColors.ControlLight;
                using (Brush brush = new SolidBrush(back)) e.Graphics.FillRectangle(brush, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                Font font = group.Appearance.Options.UseFont && group.Appearance.Font != null ? group.Appearance.Font : headerFont;
                Image image = ImageCollection.GetImageListImage(SmallImages, group.SmallImageIndex);
                Rectangle text = Rectangle.FromLTRB(r.X + 6, r.Y, r.Right - 4, r.Bottom);
                if (image != null)
                {
                    e.Graphics.DrawImage(image, r.X + 4, r.Y + (r.Height - 16) / 2, 16, 16);
                    text = Rectangle.FromLTRB(r.X + 24, r.Y, r.Right - 4, r.Bottom);
                }
                TextRenderer.DrawText(e.Graphics, group.Caption, font, text, SystemColors.ControlText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < Groups.Count; i++)
                if (HeaderBounds(i).Contains(e.Location))
                {
                    ActiveGroup = Groups[i];
                    break;
                }
        }
    }
}
