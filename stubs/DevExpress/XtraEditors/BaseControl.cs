// Stand-in for DevExpress.XtraEditors.BaseControl and BaseStyleControl (not the maker's code; written from the
// project's callers): a Windows Forms control with a look-and-feel, an appearance and a tool tip.
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class BaseControl : Control
    {
        private string toolTip = "";
        private ToolTip shownToolTip;

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        private ToolTipController toolTipController;

        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set
            {
                toolTipController?.RemoveClientControl(this);
                toolTipController = value;
                toolTipController?.AddClientControl(this);
            }
        }
        /// <summary>
        /// Tool tips show as a plain Windows Forms ToolTip. SuperTip, ToolTipTitle, ToolTipIconType
        /// and ShowToolTips are not read here, unlike in DevExpress.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }
        public string ToolTipTitle { get; set; } = "";
        public bool ShowToolTips { get; set; } = true;
        public ToolTipIconType ToolTipIconType { get; set; }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value ?? ""; SetToolTip(this, toolTip); }
        }

        /// <summary>Shows the tool tip text over a control (and the controls inside it).</summary>
        protected void SetToolTip(Control control, string text)
        {
            if (shownToolTip == null)
            {
                if (string.IsNullOrEmpty(text)) return;
                shownToolTip = new ToolTip();
            }
            shownToolTip.SetToolTip(control, text);
            foreach (Control child in control.Controls) shownToolTip.SetToolTip(child, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) shownToolTip?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class BaseStyleControl : BaseControl
    {
        private BorderStyles borderStyle;

        public BaseStyleControl()
        {
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); Invalidate(); };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }
    }
}
