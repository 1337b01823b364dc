// Stand-in for the DevExpress.XtraNavBar.ViewInfo view registrators the designers set (not the maker's code;
// written from the project's callers). The stand-in nav bar draws one view, so these only name the choice.
namespace DevExpress.XtraNavBar.ViewInfo
{
    public class BaseViewInfoRegistrator
    {
    }

    public class Office2ViewInfoRegistrator : BaseViewInfoRegistrator
    {
    }

    public class SkinNavigationPaneViewInfoRegistrator : BaseViewInfoRegistrator
    {
    }
}
