// Stand-in for DevExpress.Utils.AppearanceObject, AppearanceOptions, TextOptions and SerializableAppearanceObject
// (not the maker's code; written from the project's callers): the font, colours and text layout a control or a
// part of a view is drawn with. Changed tells the owning control to apply them.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }

        public StringFormat GetStringFormat()
        {
            var format = new StringFormat();
            format.Alignment = HAlignment == HorzAlignment.Center ? StringAlignment.Center
                : HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near
                : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap != WordWrap.Wrap)
                format.FormatFlags |= StringFormatFlags.NoWrap;
            // Trimming is fixed at an ellipsis in this stub. DevExpress TextOptions has its own
            // Trimming setting, which this stub does not have.
            format.Trimming = StringTrimming.EllipsisCharacter;
            return format;
        }
    }

    public class AppearanceObject
    {
        private Font font;
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;

        public event EventHandler Changed;

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        public Font Font
        {
            get { return font; }
            // Setting Font here also turns UseFont on or off to match the value and raises
            // Changed, which the owning control uses to apply the appearance.
            set { font = value; Options.UseFont = value != null; OnChanged(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); }
        }

        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object ImageList { get; set; }

        /// <summary>The image this appearance shows: Image, or the ImageIndex'th of ImageList.</summary>
        public Image GetImage()
        {
            if (Image != null) return Image;
            return ImageCollection.GetImageListImage(ImageList, ImageIndex);
        }

        public Font GetFont()
        {
            return font ?? System.Windows.Forms.Control.DefaultFont;
        }

        public void Assign(AppearanceObject source)
        {
            if (source == null) return;
            font = source.font;
            backColor = source.backColor;
            foreColor = source.foreColor;
            BackColor2 = source.BackColor2;
            BorderColor = source.BorderColor;
            GradientMode = source.GradientMode;
            Image = source.Image;
            ImageIndex = source.ImageIndex;
            ImageList = source.ImageList;
            TextOptions.HAlignment = source.TextOptions.HAlignment;
            TextOptions.VAlignment = source.TextOptions.VAlignment;
            TextOptions.WordWrap = source.TextOptions.WordWrap;
            Options.UseFont = source.Options.UseFont;
            Options.UseBackColor = source.Options.UseBackColor;
            Options.UseForeColor = source.Options.UseForeColor;
            Options.UseBorderColor = source.Options.UseBorderColor;
            Options.UseTextOptions = source.Options.UseTextOptions;
            OnChanged();
        }

        public void Reset()
        {
            Assign(new AppearanceObject());
        }

        public void DrawString(Graphics graphics, string text, Rectangle bounds)
        {
            using (var brush = new SolidBrush(foreColor.IsEmpty ? SystemColors.ControlText : foreColor))
            using (var format = TextOptions.GetStringFormat())
                graphics.DrawString(text, GetFont(), brush, bounds, format);
        }

        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds, Font font, Brush brush, StringFormat format)
        {
            cache.Graphics.DrawString(text, font, brush, bounds, format);
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Applies the font and colours that are set and in use to a control.</summary>
        public void ApplyTo(System.Windows.Forms.Control control)
        {
            if (font != null && Options.UseFont) control.Font = font;
            if (!backColor.IsEmpty && Options.UseBackColor)
            {
                try { control.BackColor = backColor; }
                catch (ArgumentException) { } // a transparent colour on a control that can't show it
            }
            if (!foreColor.IsEmpty && Options.UseForeColor) control.ForeColor = foreColor;
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }
}
