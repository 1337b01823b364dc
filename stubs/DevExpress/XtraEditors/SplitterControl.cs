// Stand-in for DevExpress.XtraEditors.SplitterControl (not the maker's code; written from the project's callers):
// the Windows Forms Splitter, with a look-and-feel.
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
    public class SplitterControl : Splitter
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}
