// Stand-in for DevExpress.XtraEditors.Controls.Localizer and StringId (not the maker's code; written from the
// project's callers): the captions the editors and XtraMessageBox show; Active may be replaced by a subclass.
using DevExpress.Utils.Localization;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// This stub's StringId lists only the message box button captions, unlike the library's
    /// StringId, which also has ids for many other editor strings.
    /// </summary>
    public enum StringId
    {
        XtraMessageBoxOkButtonText,
        XtraMessageBoxCancelButtonText,
        XtraMessageBoxYesButtonText,
        XtraMessageBoxNoButtonText,
        XtraMessageBoxAbortButtonText,
        XtraMessageBoxRetryButtonText,
        XtraMessageBoxIgnoreButtonText,
    }

    public class Localizer : XtraLocalizer<StringId>
    {
        private static Localizer active = new Localizer();

        public static Localizer Active
        {
            get { return active; }
            set { active = value ?? new Localizer(); }
        }

        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.XtraMessageBoxOkButtonText: return "OK";
                case StringId.XtraMessageBoxCancelButtonText: return "Cancel";
                case StringId.XtraMessageBoxYesButtonText: return "Yes";
                case StringId.XtraMessageBoxNoButtonText: return "No";
                case StringId.XtraMessageBoxAbortButtonText: return "Abort";
                case StringId.XtraMessageBoxRetryButtonText: return "Retry";
                case StringId.XtraMessageBoxIgnoreButtonText: return "Ignore";
                default: return id.ToString();
            }
        }
    }
}
