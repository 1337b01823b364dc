using System;
using System.Windows.Forms;

namespace WelleTro
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The product the shared parts serve here: AG竞价助手's texts and levels (not the 360 editor's).
            TeltaLix.BaseGlobalData.Prod = "agsmb";
            NorraTor.Login.SplashScreen.ShowSplashScreen("AG竞价助手");
            Application.Run(new FrmMainManage());
        }
    }
}
