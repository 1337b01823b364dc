// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem and RepositoryItemCollection (not the maker's
// code; written from the project's callers). A repository item holds an editor's settings and event handlers:
// an editor's Properties, or the in-place editor of a grid column or bar item (CreateEditor makes one that
// takes the item's settings and handlers; its events are raised with that editor as sender).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private static readonly object EditValueChangedKey = new object();
        private static readonly object EditValueChangingKey = new object();
        private static readonly object CustomDisplayTextKey = new object();
        private static readonly object ClickKey = new object();
        private bool readOnly;
        private BorderStyles borderStyle;
        private int updating;

        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
            AppearanceReadOnly.Changed += (s, e) => OnPropertiesChanged();
        }

        /// <summary>Raised when a setting the editor shows has changed.</summary>
        internal event EventHandler PropertiesChanged;

        /// <summary>The editor these settings belong to (the sender of the events), or null.</summary>
        public BaseEdit OwnerEdit { get; internal set; }

        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool AllowFocused { get; set; } = true;
        public bool AllowMouseWheel { get; set; } = true;
        public DefaultBoolean AllowHtmlDraw { get; set; } = DefaultBoolean.Default;
        public string NullText { get; set; } = "";
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public int EditValueChangedDelay { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertiesChanged(); }
        }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; OnPropertiesChanged(); }
        }

        public event EventHandler EditValueChanged
        {
            add { Events.AddHandler(EditValueChangedKey, value); }
            remove { Events.RemoveHandler(EditValueChangedKey, value); }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { Events.AddHandler(EditValueChangingKey, value); }
            remove { Events.RemoveHandler(EditValueChangingKey, value); }
        }

        public event CustomDisplayTextEventHandler CustomDisplayText
        {
            add { Events.AddHandler(CustomDisplayTextKey, value); }
            remove { Events.RemoveHandler(CustomDisplayTextKey, value); }
        }

        public event EventHandler Click
        {
            add { Events.AddHandler(ClickKey, value); }
            remove { Events.RemoveHandler(ClickKey, value); }
        }

        /// <summary>The text shown for a value: NullText for none, else the display format's text.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            string text = editValue == null || editValue is DBNull ? NullText : DisplayFormat.GetDisplayText(editValue);
            var handler = (CustomDisplayTextEventHandler)Events[CustomDisplayTextKey];
            if (handler != null)
            {
                var e = new CustomDisplayTextEventArgs(editValue, text);
                handler(Sender, e);
                text = e.DisplayText;
            }
            return text;
        }

        /// <summary>The image shown for a value (image combo items), or null.</summary>
        public virtual Image GetDisplayImage(object editValue)
        {
            return null;
        }

        /// <summary>An editor of the matching kind that takes these settings and handlers.</summary>
        public BaseEdit CreateEditor()
        {
            BaseEdit edit = CreateEditorInstance();
            edit.Properties.Assign(this);
            return edit;
        }

        protected virtual BaseEdit CreateEditorInstance()
        {
            return new TextEdit();
        }

        public virtual void Assign(RepositoryItem item)
        {
            if (item == null || item == this) return;
            BeginUpdate();
            Name = item.Name;
            Tag = item.Tag;
            AutoHeight = item.AutoHeight;
            Appearance.Assign(item.Appearance);
            AppearanceFocused.Assign(item.AppearanceFocused);
            AppearanceReadOnly.Assign(item.AppearanceReadOnly);
            AppearanceDisabled.Assign(item.AppearanceDisabled);
            AllowFocused = item.AllowFocused;
            AllowMouseWheel = item.AllowMouseWheel;
            NullText = item.NullText;
            EditValueChangedFiringMode = item.EditValueChangedFiringMode;
            EditValueChangedDelay = item.EditValueChangedDelay;
            DisplayFormat.FormatType = item.DisplayFormat.FormatType;
            DisplayFormat.FormatString = item.DisplayFormat.FormatString;
            EditFormat.FormatType = item.EditFormat.FormatType;
            EditFormat.FormatString = item.EditFormat.FormatString;
            readOnly = item.readOnly;
            borderStyle = item.borderStyle;
            Events.AddHandlers(item.Events);
            EndUpdate();
        }

        public void BeginInit() { BeginUpdate(); }

        public void EndInit() { EndUpdate(); }

        public void BeginUpdate() { updating++; }

        public void EndUpdate()
        {
            if (updating > 0) updating--;
            if (updating == 0) OnPropertiesChanged();
        }

        protected void OnPropertiesChanged()
        {
            if (updating == 0) PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The sender of this item's events: its editor, else the item.</summary>
        protected object Sender { get { return (object)OwnerEdit ?? this; } }

        protected void RaiseEvent(object key, EventArgs e)
        {
            ((EventHandler)Events[key])?.Invoke(Sender, e);
        }

        internal void RaiseEditValueChanged(EventArgs e) { RaiseEvent(EditValueChangedKey, e); }

        internal void RaiseEditValueChanging(ChangingEventArgs e)
        {
            ((ChangingEventHandler)Events[EditValueChangingKey])?.Invoke(Sender, e);
        }

        internal void RaiseClick(EventArgs e) { RaiseEvent(ClickKey, e); }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (var item in items) Add(item);
        }
    }
}
