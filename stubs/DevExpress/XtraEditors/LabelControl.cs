// Stand-in for DevExpress.XtraEditors.LabelControl (not the maker's code; written from the project's callers): a
// label drawn with its Appearance (font, colours, alignment, an image of Appearance.ImageList) that sizes itself
// to its text unless AutoSizeMode is None.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;
        private ImageAlignToText imageAlignToText;
        private BorderStyles borderStyle;
        private string toolTip = "";
        private ToolTip shownToolTip;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// AllowHtmlString is only stored in this stub, so tags show as plain text; DevExpress
        /// renders tags such as &lt;b&gt; in the caption when it is true.
        /// </summary>
        public bool AllowHtmlString { get; set; }
        public bool ShowLineShadow { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
            }
        }

        public ImageAlignToText ImageAlignToText
        {
            get { return imageAlignToText; }
            set { imageAlignToText = value; ApplyAppearance(); }
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.Default || value == BorderStyles.NoBorder
                    ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value ?? "";
                if (shownToolTip == null && toolTip.Length > 0) shownToolTip = new ToolTip();
                shownToolTip?.SetToolTip(this, toolTip);
            }
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            var h = Appearance.TextOptions.HAlignment;
            var v = Appearance.TextOptions.VAlignment;
            int column = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
            int row = v == VertAlignment.Top ? 0 : v == VertAlignment.Bottom ? 2 : 1;
            TextAlign = (ContentAlignment)(1 << (row * 4 + column));
            var image = Appearance.GetImage();
            if (image != Image) Image = image;
            if (image != null)
            {
                bool right = imageAlignToText >= ImageAlignToText.RightTop && imageAlignToText <= ImageAlignToText.RightBottom;
                ImageAlign = right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                // leave room for the image beside the text
                if (right) Padding = new Padding(0, 0, image.Width + 2, 0);
                else Padding = new Padding(image.Width + 2, 0, 0, 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) shownToolTip?.Dispose();
            base.Dispose(disposing);
        }
    }
}
