using System;
using System.Windows.Forms;

namespace WelleTro
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            NorraTor.Login.SplashScreen.ShowSplashScreen("AG竞价助手");
            Application.Run(new FrmMainManage());
        }
    }
}
