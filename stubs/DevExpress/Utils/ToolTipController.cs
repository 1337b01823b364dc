// Stand-in for DevExpress.Utils.ToolTipController, ToolTipControlInfo, ToolTipControllerGetActiveObjectInfoEventArgs
// and its handler (not the maker's code; written from the project's callers): a component that asks its
// handler, as the mouse moves over a client control, which tool tip to show there, and shows it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo()
        {
        }

        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public ToolTipControlInfo(object obj, string text, string title, bool immediateToolTip, ToolTipIconType iconType)
            : this(obj, text)
        {
            Title = title;
            ImmediateToolTip = immediateToolTip;
            IconType = iconType;
        }

        public object Object { get; set; }
        public string Text { get; set; } = "";
        public string Title { get; set; } = "";
        public bool ImmediateToolTip { get; set; }
        public ToolTipIconType IconType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point controlMousePosition)
        {
            SelectedControl = control;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private object shownObject;

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container) : this()
        {
            container?.Add(this);
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public bool Active { get; set; } = true;
        /// <summary>
        /// InitialDelay is stored but never read in this stub, so a hint shows on the first mouse
        /// move over a new object, while the library's controller waits this delay before showing
        /// it.
        /// </summary>
        public int InitialDelay { get; set; } = 500;
        public int AutoPopDelay { get; set; } = 5000;

        /// <summary>Asks for and shows tool tips over the control as the mouse moves on it.</summary>
        public void AddClientControl(Control control)
        {
            control.MouseMove += OnClientMouseMove;
            control.MouseLeave += OnClientMouseLeave;
        }

        public void RemoveClientControl(Control control)
        {
            control.MouseMove -= OnClientMouseMove;
            control.MouseLeave -= OnClientMouseLeave;
        }

        private void OnClientMouseMove(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            if (!Active || GetActiveObjectInfo == null) return;
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
            GetActiveObjectInfo(this, args);
            var info = args.Info;
            if (info == null)
            {
                HideHint(control);
                return;
            }
            if (Equals(info.Object, shownObject)) return;
            shownObject = info.Object;
            toolTip.ToolTipTitle = info.Title ?? "";
            toolTip.ToolTipIcon = info.IconType == ToolTipIconType.Information ? ToolTipIcon.Info
                : info.IconType == ToolTipIconType.Warning || info.IconType == ToolTipIconType.Exclamation ? ToolTipIcon.Warning
                : info.IconType == ToolTipIconType.Error || info.IconType == ToolTipIconType.Hand ? ToolTipIcon.Error
                : ToolTipIcon.None;
            // The hint is always placed 16 pixels right of and below the cursor, and
            // ToolTipLocation and ImmediateToolTip are ignored here; the library's controller
            // honours both.
            toolTip.Show(info.Text ?? "", control, e.X + 16, e.Y + 16, AutoPopDelay);
        }

        private void OnClientMouseLeave(object sender, EventArgs e)
        {
            HideHint((Control)sender);
        }

        private void HideHint(Control control)
        {
            if (shownObject == null) return;
            shownObject = null;
            toolTip.Hide(control);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
