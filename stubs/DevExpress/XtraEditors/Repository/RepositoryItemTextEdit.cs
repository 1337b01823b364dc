// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTextEdit, RepositoryItemButtonEdit,
// RepositoryItemMemoEdit and RepositoryItemHyperLinkEdit (not the maker's code; written from the project's
// callers): the settings of the text editors.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private char passwordChar;

        public MaskProperties Mask { get; } = new MaskProperties();
        public CharacterCasing CharacterCasing { get; set; }
        public string NullValuePrompt { get; set; } = "";

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; OnPropertiesChanged(); }
        }

        public char PasswordChar
        {
            get { return passwordChar; }
            set { passwordChar = value; OnPropertiesChanged(); }
        }

        public override string GetDisplayText(object editValue)
        {
            if (Mask.MaskType == MaskType.Numeric && Mask.UseMaskAsDisplayFormat && editValue is IFormattable
                && !string.IsNullOrEmpty(Mask.EditMask))
                return ((IFormattable)editValue).ToString(Mask.EditMask, null);
            return base.GetDisplayText(editValue);
        }

        /// <summary>The edit value for typed text: a decimal (or null) under a numeric mask, else the text.</summary>
        public virtual object ParseEditText(string text)
        {
            if (Mask.MaskType == MaskType.Numeric)
            {
                decimal number;
                if (decimal.TryParse(text, System.Globalization.NumberStyles.Any, null, out number)) return number;
                return null;
            }
            return text;
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new TextEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemTextEdit;
            if (source != null)
            {
                maxLength = source.maxLength;
                passwordChar = source.passwordChar;
                CharacterCasing = source.CharacterCasing;
                NullValuePrompt = source.NullValuePrompt;
                Mask.MaskType = source.Mask.MaskType;
                Mask.EditMask = source.Mask.EditMask;
                Mask.UseMaskAsDisplayFormat = source.Mask.UseMaskAsDisplayFormat;
            }
            base.Assign(item);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private static readonly object ButtonClickKey = new object();
        private static readonly object ButtonPressedKey = new object();
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        /// <summary>The kind of the button shown when none is declared (designer code declares them).</summary>
        internal virtual ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Ellipsis; } }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; OnPropertiesChanged(); }
        }

        public event ButtonPressedEventHandler ButtonClick
        {
            add { Events.AddHandler(ButtonClickKey, value); }
            remove { Events.RemoveHandler(ButtonClickKey, value); }
        }

        public event ButtonPressedEventHandler ButtonPressed
        {
            add { Events.AddHandler(ButtonPressedKey, value); }
            remove { Events.RemoveHandler(ButtonPressedKey, value); }
        }

        internal void RaiseButtonPressed(ButtonPressedEventArgs e)
        {
            ((ButtonPressedEventHandler)Events[ButtonPressedKey])?.Invoke(Sender, e);
        }

        internal void RaiseButtonClick(ButtonPressedEventArgs e)
        {
            ((ButtonPressedEventHandler)Events[ButtonClickKey])?.Invoke(Sender, e);
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new ButtonEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemButtonEdit;
            if (source != null)
            {
                textEditStyle = source.textEditStyle;
                Buttons.Clear();
                foreach (var button in source.Buttons)
                    Buttons.Add(new EditorButton(button.Kind, button.Caption, button.Width, button.Enabled, button.Visible,
                        button.IsLeft, button.ImageLocation, button.Image, button.Shortcut, button.Appearance, button.ToolTip,
                        button.Tag, button.SuperTip, true));
            }
            base.Assign(item);
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Vertical;
        private bool wordWrap = true;

        public ScrollBars ScrollBars
        {
            get { return scrollBars; }
            set { scrollBars = value; OnPropertiesChanged(); }
        }

        public bool WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; OnPropertiesChanged(); }
        }

        public int LinesCount { get; set; }
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new MemoEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemMemoEdit;
            if (source != null)
            {
                scrollBars = source.scrollBars;
                wordWrap = source.wordWrap;
                LinesCount = source.LinesCount;
                AcceptsReturn = source.AcceptsReturn;
                AcceptsTab = source.AcceptsTab;
            }
            base.Assign(item);
        }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        private static readonly object OpenLinkKey = new object();
        private string caption = "";

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; OnPropertiesChanged(); }
        }

        public Color LinkColor { get; set; } = Color.Blue;
        public bool SingleClick { get; set; }

        public event OpenLinkEventHandler OpenLink
        {
            add { Events.AddHandler(OpenLinkKey, value); }
            remove { Events.RemoveHandler(OpenLinkKey, value); }
        }

        public override string GetDisplayText(object editValue)
        {
            return caption.Length > 0 ? caption : base.GetDisplayText(editValue);
        }

        internal void RaiseOpenLink(OpenLinkEventArgs e)
        {
            ((OpenLinkEventHandler)Events[OpenLinkKey])?.Invoke(Sender, e);
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new HyperLinkEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemHyperLinkEdit;
            if (source != null)
            {
                caption = source.caption;
                LinkColor = source.LinkColor;
                SingleClick = source.SingleClick;
            }
            base.Assign(item);
        }
    }
}
