// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemProgressBar and RepositoryItemPictureEdit (not the
// maker's code; written from the project's callers): the settings of the progress bar and picture editors.
using System;
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int minimum;
        private int maximum = 100;

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; OnPropertiesChanged(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; OnPropertiesChanged(); }
        }

        public int Step { get; set; } = 10;
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
        public Color StartColor { get; set; } = Color.Empty;
        public Color EndColor { get; set; } = Color.Empty;

        /// <summary>The title drawn on the bar: the percent done, or the position.</summary>
        public override string GetDisplayText(object editValue)
        {
            int position = editValue is int ? (int)editValue : 0;
            string text = PercentView
                ? (maximum > minimum ? (position - minimum) * 100 / (maximum - minimum) : 0) + "%"
                : position.ToString();
            return base.GetDisplayText(text);
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new ProgressBarControl();
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemProgressBar;
            if (source != null)
            {
                minimum = source.minimum;
                maximum = source.maximum;
                Step = source.Step;
                ProgressViewStyle = source.ProgressViewStyle;
                ShowTitle = source.ShowTitle;
                PercentView = source.PercentView;
                StartColor = source.StartColor;
                EndColor = source.EndColor;
            }
            base.Assign(item);
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode sizeMode;

        public PictureSizeMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; OnPropertiesChanged(); }
        }

        public bool ShowMenu { get; set; } = true;

        /// <summary>The image an edit value stands for: an Image, or the bytes of one.</summary>
        public static Image ToImage(object editValue)
        {
            var image = editValue as Image;
            if (image != null) return image;
            var bytes = editValue as byte[];
            if (bytes == null || bytes.Length == 0) return null;
            try
            {
                return Image.FromStream(new System.IO.MemoryStream(bytes));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        public override Image GetDisplayImage(object editValue)
        {
            return ToImage(editValue);
        }

        public override string GetDisplayText(object editValue)
        {
            return "";
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new PictureEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemPictureEdit;
            if (source != null)
            {
                sizeMode = source.sizeMode;
                ShowMenu = source.ShowMenu;
            }
            base.Assign(item);
        }
    }
}
