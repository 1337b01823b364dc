// Stand-in for the DevExpress.XtraEditors enumerations ImageLocation, ImageAlignToText and LabelAutoSizeMode
// (not the maker's code; written from the project's callers).
namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
}
