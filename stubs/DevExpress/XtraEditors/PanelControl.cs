// Stand-in for DevExpress.XtraEditors.PanelControl and GroupControl (not the maker's code; written from the
// project's callers): a panel drawn with its Appearance and border style; a group control also draws its
// caption (Text) in a bar at the top.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); Invalidate(); };
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderStyle == BorderStyles.NoBorder) return;
            Color color = Appearance.Options.UseBorderColor && !Appearance.BorderColor.IsEmpty ? Appearance.BorderColor : SystemColors.ControlDark;
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, color, ButtonBorderStyle.Solid);
        }
    }

    public class GroupControl : PanelControl
    {
        private bool showCaption = true;

        public GroupControl()
        {
            UpdateCaptionPadding();
        }

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        public bool ShowCaption
        {
            get { return showCaption; }
            set { showCaption = value; UpdateCaptionPadding(); Invalidate(); }
        }

        private int CaptionHeight { get { return showCaption ? AppearanceCaption.GetFont().Height + 6 : 0; } }

        private void UpdateCaptionPadding()
        {
            Padding = new Padding(2, CaptionHeight + 2, 2, 2);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!showCaption) return;
            var bar = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, bar);
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.GetFont(), new Rectangle(4, 0, Width - 8, CaptionHeight),
                AppearanceCaption.ForeColor.IsEmpty ? SystemColors.ControlText : AppearanceCaption.ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
