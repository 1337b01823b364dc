using System.Drawing;
using System.Windows.Forms;

namespace AG360Viewer.InfoPnl
{
    /// <summary>
    /// 子链预览：shows a 360 sub-link as it is served, its text (SubDesText) as a link over its address
    /// (SubLinkText).
    /// </summary>
    public class SublinkSnapShot : UserControl
    {
        private readonly LinkLabel link = new LinkLabel();
        private readonly Label address = new Label();

        public SublinkSnapShot()
        {
            link.Dock = DockStyle.Top;
            link.Height = 22;
            address.Dock = DockStyle.Fill;
            address.ForeColor = Color.Green;
            Controls.Add(address);
            Controls.Add(link);
        }

        public string SubLinkText
        {
            get { return address.Text; }
            set { address.Text = value; }
        }

        public string SubDesText
        {
            get { return link.Text; }
            set { link.Text = value; }
        }
    }
}
