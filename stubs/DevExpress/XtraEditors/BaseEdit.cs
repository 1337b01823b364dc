// Stand-in for DevExpress.XtraEditors.BaseEdit (not the maker's code; written from the project's callers): an
// editor control holding an EditValue, with its settings and event handlers in Properties. Setting EditValue
// raises EditValueChanging (which may cancel) and EditValueChanged, and the editor shows the new value.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : BaseControl
    {
        private readonly RepositoryItem properties;
        private object editValue;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.OwnerEdit = this;
            properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
            SetStyle(ControlStyles.Selectable, true);
        }

        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItem();
        }

        public RepositoryItem Properties { get { return properties; } }

        /// <summary>The control inside that the user types or clicks in (it takes the focus), or null.</summary>
        protected Control InnerControl { get; private set; }

        /// <summary>
        /// IsModified changes only when a caller sets it; DevExpress sets it when the user edits
        /// the value.
        /// </summary>
        public bool IsModified { get; set; }
        /// <summary>
        /// ErrorText is only stored, so no error icon or text shows, unlike in DevExpress, which
        /// shows the icon with the text when it is not empty.
        /// </summary>
        public string ErrorText { get; set; } = "";
        public Image ErrorIcon { get; set; }
        public bool EnterMoveNextControl { get; set; }
        public Utils.Menu.IDXMenuManager MenuManager { get; set; }

        public BorderStyles BorderStyle
        {
            get { return properties.BorderStyle; }
            set { properties.BorderStyle = value; }
        }

        public virtual object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value); }
        }

        public event EventHandler EditValueChanged
        {
            add { properties.EditValueChanged += value; }
            remove { properties.EditValueChanged -= value; }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { properties.EditValueChanging += value; }
            remove { properties.EditValueChanging -= value; }
        }

        /// <summary>The text the editor shows for its value.</summary>
        public virtual string DisplayText
        {
            get { return editValue == null || editValue is DBNull ? "" : properties.GetDisplayText(editValue); }
        }

        public override string Text
        {
            get { return DisplayText; }
            set { EditValue = value; }
        }

        protected void SetEditValue(object value)
        {
            if (Equals(editValue, value)) return;
            var changing = new ChangingEventArgs(editValue, value);
            properties.RaiseEditValueChanging(changing);
            if (changing.Cancel)
            {
                UpdateDisplay();
                return;
            }
            editValue = changing.NewValue;
            UpdateDisplay();
            OnEditValueChanged();
        }

        protected virtual void OnEditValueChanged()
        {
            properties.RaiseEditValueChanged(EventArgs.Empty);
        }

        /// <summary>Shows the current value in the inner control.</summary>
        protected virtual void UpdateDisplay()
        {
            Invalidate();
        }

        /// <summary>Shows changed settings (appearance, read-only, items ...).</summary>
        protected virtual void OnPropertiesChanged()
        {
            properties.Appearance.ApplyTo(this);
            if (InnerControl != null) properties.Appearance.ApplyTo(InnerControl);
            UpdateDisplay();
        }

        public bool ReadOnly
        {
            get { return properties.ReadOnly; }
            set { properties.ReadOnly = value; }
        }

        /// <summary>
        /// Always true here; DevExpress's DoValidate runs the editor's validation and can return
        /// false.
        /// </summary>
        public virtual bool DoValidate()
        {
            return true;
        }

        public void Reset()
        {
            EditValue = null;
        }

        /// <summary>Puts the control the user works in inside the editor, and passes its input events on.</summary>
        protected void SetInnerControl(Control inner)
        {
            InnerControl = inner;
            inner.Dock = DockStyle.Fill;
            Controls.Add(inner);
            inner.BringToFront();
            ForwardEvents(inner);
        }

        protected void ForwardEvents(Control inner)
        {
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseClick += (s, e) => OnMouseClick(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.MouseUp += (s, e) => OnMouseUp(e);
            inner.MouseMove += (s, e) => OnMouseMove(e);
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (InnerControl != null && InnerControl.CanFocus) InnerControl.Focus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (EnterMoveNextControl && e.KeyCode == Keys.Enter && !e.Handled)
                Parent?.SelectNextControl(this, true, true, true, true);
        }
    }
}
