// Stand-in for DevExpress.Utils.Menu.IDXDropDownControl and IDXMenuManager (not the maker's code; written from
// the project's callers): what a DropDownButton drops down (a popup container or menu).
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public interface IDXMenuManager
    {
    }

    public interface IDXDropDownControl
    {
        /// <summary>Shows the drop-down at a point in the coordinates of control.</summary>
        void Show(IDXMenuManager manager, Control control, Point pos);

        void Hide();

        bool Visible { get; }
    }
}
