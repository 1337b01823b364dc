// Stand-in for DevExpress.XtraGrid.Views.Base.BaseView (not the maker's code; written from the project's callers):
// the part of a view that belongs to a GridControl and hands on the mouse and keyboard events of the grid it shows.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        private int updateLock;

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public event ProgressChangedEventHandler PrintExportProgress;

        public string Name { get; set; } = string.Empty;
        public string ViewCaption { get; set; }
        public object Tag { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public string PaintStyleName { get; set; }
        public System.Drawing.Rectangle CustomizationFormBounds { get; set; }

        /// <summary>The grid control that shows this view.</summary>
        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value != null && !value.ViewCollection.Contains(this)) value.ViewCollection.Add(this);
                OnGridControlChanged();
            }
        }

        /// <summary>
        /// In this stub this is true only while the grid control holds keyboard focus. In
        /// DevExpress it tells whether this view is the grid control's focused view
        /// (GridControl.FocusedView), wherever the keyboard focus is.
        /// </summary>
        public bool IsFocusedView { get { return gridControl != null && gridControl.ContainsFocus; } }
        protected bool IsLocked { get { return updateLock > 0; } }
        protected bool IsInitializing { get; private set; }

        public virtual void BeginInit() { IsInitializing = true; }

        public virtual void EndInit()
        {
            IsInitializing = false;
            LayoutChanged();
        }

        public void BeginUpdate() { updateLock++; }

        public void EndUpdate()
        {
            if (updateLock > 0 && --updateLock == 0) LayoutChanged();
        }

        public void BeginDataUpdate() { BeginUpdate(); }
        public void EndDataUpdate() { EndUpdate(); RefreshData(); }
        public void CancelUpdate() { if (updateLock > 0) updateLock--; }

        public void Focus()
        {
            if (gridControl != null) gridControl.Focus();
        }

        public virtual void RefreshData() { }
        public virtual void LayoutChanged() { }
        public void Invalidate() { if (gridControl != null) gridControl.Invalidate(true); }

        protected virtual void OnGridControlChanged() { }

        internal void RaiseClick(EventArgs e) { if (Click != null) Click(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { if (DoubleClick != null) DoubleClick(this, e); }
        internal void RaiseMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { if (MouseMove != null) MouseMove(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); }
        internal void RaiseKeyUp(KeyEventArgs e) { if (KeyUp != null) KeyUp(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { if (KeyPress != null) KeyPress(this, e); }
        internal void RaiseGotFocus(EventArgs e) { if (GotFocus != null) GotFocus(this, e); }
        internal void RaiseLostFocus(EventArgs e) { if (LostFocus != null) LostFocus(this, e); }
        internal void RaisePrintExportProgress(int percent) { if (PrintExportProgress != null) PrintExportProgress(this, new ProgressChangedEventArgs(percent, null)); }

        /// <summary>Called by the grid control when its data source changes.</summary>
        internal virtual void OnDataSourceChanged() { }

        /// <summary>Called by the grid control when this view becomes (or stops being) the one it shows.</summary>
        internal virtual void Attach(DataGridView grid) { }
        internal virtual void Detach(DataGridView grid) { }
    }
}
