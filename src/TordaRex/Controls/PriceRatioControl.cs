/*
 * Shows a write-only mobile bid ratio as label text with one decimal, so setting PriceRatio to
 * 1.234 displays 1.2.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TordaRex.Controls
{
    public partial class PriceRatioControl : UserControl
    {

        public PriceRatioControl()
        {
            InitializeComponent();
        }


        public double PriceRatio
        {
            set
            {
                this.priceRatioLbl.Text = string.Format("移动出价比例{0:F1}", value);
            }
        }
    }
}
