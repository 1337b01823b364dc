// Stand-in for DevExpress.XtraBars.PopupControlContainer (not the maker's code; written from the project's
// callers): a panel of controls that a drop-down button shows as a popup below itself.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class PopupControlContainer : Panel, ISupportInitialize, DevExpress.Utils.Menu.IDXDropDownControl
    {
        private ToolStripDropDown dropDown;

        public PopupControlContainer() { }

        public PopupControlContainer(IContainer container) { container?.Add(this); }

        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        /// <summary>
        /// BorderStyle is only stored in this stub and never drawn, whereas the library's container
        /// paints the chosen border.
        /// </summary>
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public BarManager Manager { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
        }

        /// <summary>Shows the controls as a popup at the given screen point.</summary>
        public void ShowPopup(Point screenLocation)
        {
            if (dropDown == null)
            {
                Size size = Size;
                Visible = true;
                ToolStripControlHost host = new ToolStripControlHost(this) { AutoSize = false, Size = size, Margin = Padding.Empty, Padding = Padding.Empty };
                dropDown = new ToolStripDropDown { Padding = Padding.Empty };
                dropDown.Items.Add(host);
            }
            dropDown.Show(screenLocation);
        }

        public void HidePopup()
        {
            dropDown?.Close();
        }

        void DevExpress.Utils.Menu.IDXDropDownControl.Show(DevExpress.Utils.Menu.IDXMenuManager manager, Control control, Point pos)
        {
            ShowPopup(control.PointToScreen(pos));
        }

        void DevExpress.Utils.Menu.IDXDropDownControl.Hide() { HidePopup(); }

        bool DevExpress.Utils.Menu.IDXDropDownControl.Visible { get { return dropDown != null && dropDown.Visible; } }
    }
}
