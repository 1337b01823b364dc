/*
 * Shows a bordered waiting notice with a title bar, a progress image and a message, all built by
 * InitializeComponent.
 */
using System.Windows.Forms;

namespace NorraTor.Controls.Controls
{
    public partial class CheckingPrompt : UserControl
    {

       public  CheckingPrompt()
        {
            InitializeComponent();
        }

    }
}
