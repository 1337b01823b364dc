using System.Drawing;
using System.Windows.Forms;

namespace AG360Viewer.InfoPnl
{
    /// <summary>
    /// 子链预览：shows a 360 sub-link as it is served, the link (SubLinkText) over its line of text
    /// (SubDesText).
    /// </summary>
    public class SublinkSnapShot : UserControl
    {
        private readonly LinkLabel link = new LinkLabel();
        private readonly Label des = new Label();

        public SublinkSnapShot()
        {
            link.Dock = DockStyle.Top;
            link.Height = 22;
            des.Dock = DockStyle.Fill;
            des.ForeColor = Color.Green;
            Controls.Add(des);
            Controls.Add(link);
        }

        public string SubLinkText
        {
            get { return link.Text; }
            set { link.Text = value; }
        }

        public string SubDesText
        {
            get { return des.Text; }
            set { des.Text = value; }
        }
    }
}
