using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AG360Viewer.InfoPnl
{
    /// <summary>
    /// 图片预览：shows a 360 image creative as it is served, the picture at ImgPath (an address or
    /// a local file) with the link text under it.
    /// </summary>
    public class ImageSnapShot : XtraUserControl
    {
        private readonly PictureBox picture = new PictureBox();
        private readonly LinkLabel link = new LinkLabel();

        public ImageSnapShot()
        {
            picture.Dock = DockStyle.Fill;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            link.Dock = DockStyle.Bottom;
            link.Height = 20;
            link.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(picture);
            Controls.Add(link);
        }

        /// <summary>
        /// 图片地址：an empty value clears the picture; anything else is loaded in the background,
        /// and an address that cannot be read shows the picture box's error image.
        /// </summary>
        public string ImgPath
        {
            get { return picture.ImageLocation; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    picture.CancelAsync();
                    picture.ImageLocation = null;
                    picture.Image = null;
                }
                else if (value != picture.ImageLocation)
                {
                    picture.LoadAsync(value);
                }
            }
        }

        /// <summary>
        /// 链接文字
        /// </summary>
        public string LinkText
        {
            get { return link.Text; }
            set { link.Text = value; }
        }
    }
}
