// Stand-in for DevExpress.XtraEditors.TextEdit, MemoEdit and HyperLinkEdit (not the maker's code; written from the
// project's callers): editors that show their value as text in a text box; typed text becomes the EditValue
// (a decimal under a numeric mask).
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : BaseEdit
    {
        private readonly TextBox box;
        private bool showingValue;
        private bool takingText;

        public TextEdit()
        {
            box = CreateTextBox();
            box.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            box.TextChanged += OnBoxTextChanged;
            box.KeyPress += OnBoxKeyPress;
            SetInnerControl(box);
            Size = new Size(100, 20);
            OnPropertiesChanged();
        }

        protected virtual TextBox CreateTextBox()
        {
            return new TextBox();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        /// <summary>The text box the value is typed in.</summary>
        public TextBox MaskBox { get { return box; } }

        public override string Text
        {
            get { return box.Text; }
            set { box.Text = value ?? ""; }
        }

        public int SelectionStart
        {
            get { return box.SelectionStart; }
            set { box.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return box.SelectionLength; }
            set { box.SelectionLength = value; }
        }

        public string SelectedText
        {
            get { return box.SelectedText; }
            set { box.SelectedText = value; }
        }

        public void SelectAll() { box.SelectAll(); }

        public void DeselectAll() { box.DeselectAll(); }

        public void ScrollToCaret() { box.ScrollToCaret(); }

        /// <summary>The edit value for typed text.</summary>
        protected virtual object ParseText(string text)
        {
            return Properties.ParseEditText(text);
        }

        private void OnBoxTextChanged(object sender, EventArgs e)
        {
            if (!showingValue)
            {
                takingText = true;
                try
                {
                    EditValue = ParseText(box.Text);
                    IsModified = true;
                }
                finally
                {
                    takingText = false;
                }
            }
            OnTextChanged(EventArgs.Empty);
        }

        private void OnBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            // Under a numeric mask this stub only drops typed characters other than digits, '.'
            // and '-', so text like "1-2.." still reaches ParseText; DevExpress instead holds the
            // text to the mask's format. Other mask types are not enforced here at all.
            if (Properties.Mask.MaskType == MaskType.Numeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
                && e.KeyChar != '.' && e.KeyChar != '-')
                e.Handled = true;
        }

        protected override void UpdateDisplay()
        {
            if (takingText) return;
            string text = DisplayText;
            if (box.Text == text) return;
            showingValue = true;
            try
            {
                box.Text = text;
            }
            finally
            {
                showingValue = false;
            }
        }

        protected override void OnPropertiesChanged()
        {
            if (box == null) return;
            var p = Properties;
            box.ReadOnly = p.ReadOnly;
            // A MaxLength of 0 becomes the TextBox limit of 32767 characters in this stub, whereas
            // in DevExpress 0 means no limit.
            box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            box.PasswordChar = p.PasswordChar;
            box.CharacterCasing = p.CharacterCasing;
            box.BorderStyle = p.BorderStyle == BorderStyles.NoBorder
                ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            base.OnPropertiesChanged();
            if (p.ReadOnly) p.AppearanceReadOnly.ApplyTo(box);
        }
    }

    public class MemoEdit : TextEdit
    {
        protected override TextBox CreateTextBox()
        {
            return new TextBox { Multiline = true, AcceptsReturn = true, AutoSize = false };
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoEdit();
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        public string[] Lines
        {
            get { return MaskBox.Lines; }
            set { MaskBox.Lines = value; }
        }

        protected override void OnPropertiesChanged()
        {
            if (MaskBox == null) return;
            MaskBox.ScrollBars = Properties.ScrollBars;
            MaskBox.WordWrap = Properties.WordWrap;
            MaskBox.AcceptsTab = Properties.AcceptsTab;
            base.OnPropertiesChanged();
        }
    }

    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit()
        {
            MaskBox.ReadOnly = true;
            MaskBox.Cursor = Cursors.Hand;
            MaskBox.Click += (s, e) => ShowBrowser();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemHyperLinkEdit();
        }

        public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }

        protected override bool ShowDefaultButton { get { return false; } }

        public event OpenLinkEventHandler OpenLink
        {
            add { Properties.OpenLink += value; }
            remove { Properties.OpenLink -= value; }
        }

        public override string DisplayText
        {
            get { return Properties.Caption.Length > 0 ? Properties.Caption : base.DisplayText; }
        }

        /// <summary>Raises OpenLink and, unless a handler took it, opens a web address the value holds.</summary>
        public void ShowBrowser()
        {
            var e = new OpenLinkEventArgs(EditValue);
            Properties.RaiseOpenLink(e);
            string link = e.EditValue as string;
            if (!e.Handled && link != null
                && (link.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || link.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
            {
                try { Process.Start(link); }
                catch (Exception ex) when (ex is System.ComponentModel.Win32Exception || ex is InvalidOperationException) { }
            }
        }

        protected override void OnPropertiesChanged()
        {
            if (MaskBox == null) return;
            base.OnPropertiesChanged();
            MaskBox.ReadOnly = true;
            MaskBox.ForeColor = Properties.LinkColor;
            MaskBox.Font = new Font(Font, FontStyle.Underline);
        }
    }
}
