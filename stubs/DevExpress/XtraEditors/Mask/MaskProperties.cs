// Stand-in for DevExpress.XtraEditors.Mask.MaskProperties and MaskType (not the maker's code; written from the
// project's callers): the input mask of a text editor. A Numeric mask lets only a number be typed and makes the
// edit value a decimal; a DateTime mask's EditMask is the time format shown.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool ShowPlaceHolders { get; set; } = true;
        public char PlaceHolder { get; set; } = '_';
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public bool BeepOnError { get; set; }
    }
}
