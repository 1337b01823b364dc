// Stand-in for DevExpress.XtraEditors.SimpleButton, CheckButton and DropDownButton (not the maker's code; written
// from the project's callers): push buttons drawn with their Appearance, their caption and image drawn over the
// face and clipped to it; a check button stays pressed until clicked again (one of a GroupIndex at a time); a
// drop-down button drops down its DropDownControl.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Unlike DevExpress, where SimpleButton derives from BaseButton and paints itself, this stub
    /// derives from the WinForms Button. Button's own members and painting therefore stay
    /// reachable, and OnPaint below draws only the caption and image over Button's face.
    /// </summary>
    public class SimpleButton : Button
    {
        private ImageLocation imageLocation;
        private Image image;
        private bool paintingFace;
        private BorderStyles buttonStyle;
        private string toolTip = "";
        private ToolTip shownToolTip;

        public SimpleButton()
        {
            Appearance.Changed += (s, e) => ApplyAppearance();
            UseVisualStyleBackColor = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Nothing here reads LookAndFeel, so its settings do not change how the button is drawn.
        /// DevExpress paints the button by its look and feel.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public bool AllowFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); TabStop = value; }
        }

        public BorderStyles ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                FlatStyle = value == BorderStyles.Default || value == BorderStyles.Style3D ? FlatStyle.Standard : FlatStyle.Flat;
                if (value == BorderStyles.NoBorder) FlatAppearance.BorderSize = 0;
            }
        }

        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set { imageLocation = value; Invalidate(); }
        }

        public new Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        public new object ImageList { get; set; }

        /// <summary>
        /// The image is looked up once, when the index is set, so ImageList must be set first. An
        /// index that finds nothing keeps the current Image. The getter returns Button's own
        /// ImageIndex, which this setter leaves unchanged, whereas DevExpress reads back the index
        /// that was set.
        /// </summary>
        public new int ImageIndex
        {
            get { return base.ImageIndex; }
            set { Image = ImageCollection.GetImageListImage(ImageList, value) ?? Image; }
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
            if (!Appearance.BackColor.IsEmpty) UseVisualStyleBackColor = false;
            if (Appearance.Options.UseBorderColor && FlatStyle == FlatStyle.Flat)
                FlatAppearance.BorderColor = Appearance.BorderColor;
            var h = Appearance.TextOptions.HAlignment;
            if (h != HorzAlignment.Default)
                TextAlign = h == HorzAlignment.Near ? ContentAlignment.MiddleLeft : h == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
        }

        // While Button paints the face, it has no caption: Mono's Button leaves out a caption whose line is taller
        // than the room inside, so the caption is drawn here.
        public override string Text
        {
            get { return paintingFace ? string.Empty : base.Text; }
            set { base.Text = value; }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            paintingFace = true;
            try { base.OnPaint(pevent); }
            finally { paintingFace = false; }
            Rectangle face = Rectangle.Inflate(ClientRectangle, -3, -2);
            const TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.NoClipping;
            Size text = Text.Length == 0 ? Size.Empty : TextRenderer.MeasureText(pevent.Graphics, Text, Font, face.Size, flags);
            Size picture = image == null ? Size.Empty : image.Size;
            int gap = image != null && Text.Length > 0 ? 4 : 0;
            bool overlay = imageLocation == ImageLocation.MiddleCenter;
            bool stacked = imageLocation == ImageLocation.TopCenter || imageLocation == ImageLocation.BottomCenter;
            Size block = overlay ? new Size(Math.Max(text.Width, picture.Width), Math.Max(text.Height, picture.Height))
                : stacked ? new Size(Math.Max(text.Width, picture.Width), text.Height + gap + picture.Height)
                : new Size(text.Width + gap + picture.Width, Math.Max(text.Height, picture.Height));
            int x = TextAlign == ContentAlignment.MiddleLeft ? face.X : TextAlign == ContentAlignment.MiddleRight ? face.Right - block.Width
                : face.X + (face.Width - block.Width) / 2;
            Rectangle area = new Rectangle(x, face.Y + (face.Height - block.Height) / 2, block.Width, block.Height);
            Rectangle imageBox = new Rectangle(area.Location, picture), textBox = new Rectangle(area.Location, text);
            if (overlay) { imageBox.Offset((block.Width - picture.Width) / 2, (block.Height - picture.Height) / 2); textBox.Offset((block.Width - text.Width) / 2, (block.Height - text.Height) / 2); }
            else if (stacked)
            {
                imageBox.Offset((block.Width - picture.Width) / 2, imageLocation == ImageLocation.TopCenter ? 0 : text.Height + gap);
                textBox.Offset((block.Width - text.Width) / 2, imageLocation == ImageLocation.TopCenter ? picture.Height + gap : 0);
            }
            else
            {
                imageBox.Offset(imageLocation == ImageLocation.MiddleRight ? text.Width + gap : 0, (block.Height - picture.Height) / 2);
                textBox.Offset(imageLocation == ImageLocation.MiddleRight ? 0 : picture.Width + gap, (block.Height - text.Height) / 2);
            }
            pevent.Graphics.SetClip(face);
            if (image != null)
            {
                if (Enabled) pevent.Graphics.DrawImage(image, imageBox);
                else ControlPaint.DrawImageDisabled(pevent.Graphics, image, imageBox.X, imageBox.Y, BackColor);
            }
            if (Text.Length > 0) TextRenderer.DrawText(pevent.Graphics, Text, Font, textBox, Enabled ? ForeColor : SystemColors.GrayText, flags);
            pevent.Graphics.ResetClip();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) shownToolTip?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class CheckButton : SimpleButton
    {
        private bool isChecked;

        public event EventHandler CheckedChanged;

        public int GroupIndex { get; set; } = -1;
        public bool AllowAllUnchecked { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (value && GroupIndex >= 0 && Parent != null)
                    foreach (Control sibling in Parent.Controls)
                    {
                        var other = sibling as CheckButton;
                        if (other != null && other != this && other.GroupIndex == GroupIndex) other.Checked = false;
                    }
                ShowChecked();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A checked button is shown by a thicker highlight border on a flat face, whereas
        /// DevExpress draws it pressed. Setting Checked either way makes FlatStyle Flat, which
        /// overrides any look chosen through ButtonStyle.
        /// </summary>
        private void ShowChecked()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = isChecked ? 2 : 1;
            FlatAppearance.BorderColor = isChecked ? SystemColors.Highlight : SystemColors.ControlDark;
        }

        protected override void OnClick(EventArgs e)
        {
            if (GroupIndex < 0) Checked = !Checked;
            else if (!Checked) Checked = true;
            else if (AllowAllUnchecked) Checked = false;
            base.OnClick(e);
        }
    }

    public enum DropDownArrowStyle { Default, SplitButton, Show, Hide }

    public class DropDownButton : SimpleButton
    {
        public IDXDropDownControl DropDownControl { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public bool ActAsDropDown { get; set; }

        public void ShowDropDown()
        {
            DropDownControl?.Show(MenuManager, this, new Point(0, Height));
        }

        public void HideDropDown()
        {
            DropDownControl?.Hide();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ActAsDropDown || DropDownArrowStyle == DropDownArrowStyle.Show) ShowDropDown();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // the arrow part at the right end drops the control down
            if (!ActAsDropDown && DropDownArrowStyle != DropDownArrowStyle.Show && DropDownArrowStyle != DropDownArrowStyle.Hide
                && e.Button == MouseButtons.Left && e.X >= Width - 16)
                ShowDropDown();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (DropDownArrowStyle == DropDownArrowStyle.Hide) return;
            int x = Width - 12, y = Height / 2 - 2;
            pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
        }
    }
}
