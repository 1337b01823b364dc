// Stand-in for DevExpress.XtraSplashScreen.SplashScreenManager (not the maker's code): shows and closes one
// wait or splash form at a time.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public static class SplashScreenManager
    {
        private static Form shown;

        public static bool IsSplashFormVisible { get { return shown != null && shown.Visible; } }

        public static void ShowForm(Type formType)
        {
            CloseForm();
            shown = (Form)Activator.CreateInstance(formType);
            shown.Show();
        }

        public static void CloseForm()
        {
            if (shown == null) return;
            shown.Close();
            shown.Dispose();
            shown = null;
        }
    }
}
