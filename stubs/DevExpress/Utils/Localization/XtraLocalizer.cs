// Stand-in for DevExpress.Utils.Localization.XtraLocalizer (not the maker's code; written from the project's
// callers): the base of the localizers that give the captions a library control shows.
namespace DevExpress.Utils.Localization
{
    public abstract class XtraLocalizer<T> where T : struct
    {
        public abstract string GetLocalizedString(T id);
    }
}
