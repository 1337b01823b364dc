// Stand-in for DevExpress.XtraEditors.Controls.EditorButton, EditorButtonCollection, ButtonPressedEventArgs and
// ButtonPressedEventHandler (not the maker's code; written from the project's callers): the buttons a ButtonEdit
// shows beside its text, and the event raised when one is pressed.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        private bool visible = true;
        private bool enabled = true;

        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        /// <summary>
        /// enableImageTransparency is ignored in this stub, unlike DevExpress, which keeps it in
        /// the button's EnableImageTransparency property.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Caption = caption;
            Width = width;
            this.enabled = enabled;
            this.visible = visible;
            IsLeft = isLeft;
            ImageLocation = imageLocation;
            Image = image;
            Shortcut = shortcut;
            Appearance.Assign(appearance);
            ToolTip = toolTip;
            Tag = tag;
            SuperTip = superTip;
        }

        internal event EventHandler Changed;

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public int Width { get; set; } = -1;
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string ToolTip { get; set; } = "";
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public int Index { get; internal set; } = -1;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>The text drawn on the button: its caption, or a sign for its kind.</summary>
        internal string GetDisplayText()
        {
            // A caption takes the place of the kind's sign for any Kind here, unlike DevExpress,
            // which shows the caption only on a Glyph button and paints an image for each other
            // predefined kind.
            if (!string.IsNullOrEmpty(Caption)) return Caption;
            switch (Kind)
            {
                case ButtonPredefines.Combo:
                case ButtonPredefines.DropDown:
                case ButtonPredefines.Down: return "▼";
                case ButtonPredefines.Up: return "▲";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Ellipsis: return "...";
                case ButtonPredefines.Close:
                case ButtonPredefines.Delete:
                case ButtonPredefines.Clear: return "×";
                case ButtonPredefines.OK: return "OK";
                case ButtonPredefines.Search: return "?";
                case ButtonPredefines.SpinUp: return "▴";
                case ButtonPredefines.SpinDown: return "▾";
                default: return Image == null ? "..." : "";
            }
        }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public event EventHandler CollectionChanged;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons) Add(button);
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            item.Changed += (s, e) => CollectionChanged?.Invoke(this, EventArgs.Empty);
            Renumber();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Renumber();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Renumber();
        }

        protected override void SetItem(int index, EditorButton item)
        {
            base.SetItem(index, item);
            Renumber();
        }

        private void Renumber()
        {
            for (int i = 0; i < Count; i++) this[i].Index = i;
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }
}
