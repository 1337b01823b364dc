// Stand-in for DevExpress.Utils.OptionsLayoutBase (not the maker's code; written from the project's callers):
// which parts of a layout are saved and restored.
namespace DevExpress.Utils
{
    public class OptionsLayoutBase
    {
        public static OptionsLayoutBase FullLayout { get; } = new OptionsLayoutBase();
    }
}
