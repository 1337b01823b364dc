// Stand-in for DevExpress.XtraEditors.ButtonEdit and PopupBaseEdit (not the maker's code; written from the
// project's callers): a text editor with buttons beside the text; pressing one raises ButtonPressed and
// ButtonClick. A popup editor drops down a list or calendar from its combo button.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        private readonly List<Control> buttonControls = new List<Control>();
        private string shownButtons;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        public event ButtonPressedEventHandler ButtonPressed
        {
            add { Properties.ButtonPressed += value; }
            remove { Properties.ButtonPressed -= value; }
        }

        /// <summary>Whether a button of the default kind shows when none is declared.</summary>
        protected virtual bool ShowDefaultButton { get { return true; } }

        /// <summary>Presses a button: raises ButtonPressed and ButtonClick, then does the editor's own action.</summary>
        public void PerformClick(EditorButton button)
        {
            if (button == null || !button.Enabled || !Enabled) return;
            var e = new ButtonPressedEventArgs(button);
            Properties.RaiseButtonPressed(e);
            Properties.RaiseButtonClick(e);
            OnClickButton(button);
        }

        protected virtual void OnClickButton(EditorButton button)
        {
        }

        /// <summary>The buttons shown: the declared ones, else one of the default kind.</summary>
        protected IList<EditorButton> ShownButtons
        {
            get
            {
                if (Properties.Buttons.Count > 0 || !ShowDefaultButton) return Properties.Buttons;
                return new[] { DefaultButton ?? (DefaultButton = new EditorButton(Properties.DefaultButtonKind)) };
            }
        }

        private EditorButton DefaultButton { get; set; }

        protected virtual Control CreateButtonControl(EditorButton button)
        {
            var control = new Button
            {
                Text = button.GetDisplayText(),
                Image = button.Image,
                Enabled = button.Enabled,
                FlatStyle = FlatStyle.Flat,
                TabStop = false,
                Width = button.Width > 0 ? button.Width : 18,
                Font = new Font(FontFamily.GenericSansSerif, 7f),
                Padding = Padding.Empty,
            };
            control.FlatAppearance.BorderColor = SystemColors.ControlDark;
            control.Click += (s, e) => PerformClick(button);
            return control;
        }

        private void ShowButtonControls()
        {
            var buttons = ShownButtons;
            string key = "";
            foreach (var button in buttons)
                key += button.GetHashCode() + ":" + button.Visible + button.Enabled + button.Caption + "|";
            if (key == shownButtons) return;
            shownButtons = key;
            foreach (var control in buttonControls)
            {
                Controls.Remove(control);
                control.Dispose();
            }
            buttonControls.Clear();
            foreach (var button in buttons)
            {
                if (!button.Visible) continue;
                var control = CreateButtonControl(button);
                control.Dock = button.IsLeft ? DockStyle.Left : DockStyle.Right;
                Controls.Add(control);
                buttonControls.Add(control);
                if (!string.IsNullOrEmpty(button.ToolTip)) SetToolTip(control, button.ToolTip);
            }
            MaskBox.BringToFront();
        }

        protected override void OnPropertiesChanged()
        {
            if (MaskBox == null) return;
            base.OnPropertiesChanged();
            var style = Properties.TextEditStyle;
            if (style != TextEditStyles.Standard)
            {
                MaskBox.ReadOnly = true;
                if (Properties.Appearance.BackColor.IsEmpty) MaskBox.BackColor = System.Drawing.SystemColors.Window;
            }
            MaskBox.Visible = style != TextEditStyles.HideTextEditor;
            ShowButtonControls();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            foreach (var button in ShownButtons)
                if (button.Shortcut != null && button.Shortcut.IsExist && button.Shortcut.Key == e.KeyData)
                {
                    PerformClick(button);
                    e.Handled = true;
                    return;
                }
        }
    }

    public class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown popup;

        public PopupBaseEdit()
        {
            MaskBox.MouseDown += (s, e) =>
            {
                if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor && !Properties.ReadOnly) ShowPopup();
            };
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupBase();
        }

        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event EventHandler Closed;

        public bool IsPopupOpen { get { return popup != null && popup.Visible; } }

        protected override void OnClickButton(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown)
            {
                if (IsPopupOpen) ClosePopup(); else ShowPopup();
            }
        }

        /// <summary>The drop-down to show, or null.</summary>
        protected virtual ToolStripDropDown CreatePopup()
        {
            return null;
        }

        public void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled || IsPopupOpen) return;
            var query = new CancelEventArgs();
            QueryPopUp?.Invoke(this, query);
            if (query.Cancel) return;
            popup?.Dispose();
            popup = CreatePopup();
            if (popup == null) return;
            Properties.AppearanceDropDown.ApplyTo(popup);
            popup.Closed += (s, e) => Closed?.Invoke(this, EventArgs.Empty);
            popup.Show(this, new Point(0, Height));
            Popup?.Invoke(this, EventArgs.Empty);
        }

        public void ClosePopup()
        {
            if (IsPopupOpen) popup.Close();
        }

        public void CancelPopup()
        {
            // Same as ClosePopup here. In DevExpress, CancelPopup closes without accepting the
            // popup's value, while ClosePopup accepts it.
            ClosePopup();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) popup?.Dispose();
            base.Dispose(disposing);
        }
    }
}
