// Stand-in for DevExpress.XtraBars.Ribbon.RibbonForm (not the maker's code; written from the project's
// callers): a form that hosts a RibbonControl at its top and a RibbonStatusBar at its bottom.

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }
}
