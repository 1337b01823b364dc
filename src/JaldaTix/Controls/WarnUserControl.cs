using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JaldaTix.Controls
{
    /// <summary>
    /// 提示条：the warning strip of an info panel, showing the input check's message in red.
    /// </summary>
    public class WarnUserControl : XtraUserControl
    {
        private Label lblWarn;

        public WarnUserControl()
        {
            this.lblWarn = new Label();
            this.lblWarn.Dock = DockStyle.Fill;
            this.lblWarn.ForeColor = Color.Red;
            this.lblWarn.BackColor = Color.Transparent;
            this.lblWarn.TextAlign = ContentAlignment.MiddleLeft;
            this.lblWarn.Padding = new Padding(6, 0, 0, 0);
            this.Controls.Add(this.lblWarn);
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string Warn
        {
            get { return lblWarn.Text; }
            set { lblWarn.Text = value; }
        }
    }
}
