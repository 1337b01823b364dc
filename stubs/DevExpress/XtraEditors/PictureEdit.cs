// Stand-in for DevExpress.XtraEditors.PictureEdit (not the maker's code; written from the project's callers): an
// editor showing an image; EditValue is the Image (or its bytes).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox box;

        public PictureEdit()
        {
            box = new PictureBox();
            SetInnerControl(box);
            Size = new Size(100, 96);
            OnPropertiesChanged();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPictureEdit();
        }

        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

        public Image Image
        {
            get { return RepositoryItemPictureEdit.ToImage(EditValue); }
            set { EditValue = value; }
        }

        protected override void UpdateDisplay()
        {
            if (box != null) box.Image = Image;
        }

        protected override void OnPropertiesChanged()
        {
            if (box == null) return;
            var mode = Properties.SizeMode;
            box.SizeMode = mode == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal
                : mode == PictureSizeMode.Zoom || mode == PictureSizeMode.Squeeze ? PictureBoxSizeMode.Zoom
                : PictureBoxSizeMode.StretchImage;
            box.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            base.OnPropertiesChanged();
        }
    }
}
