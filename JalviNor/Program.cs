/*
 * Hands the product title to the splash screen, then runs FrmMainManage as the main window.
 */
using System;
using System.Windows.Forms;

namespace JalviNor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            NorraTor.Login.SplashScreen.ShowSplashScreen("AG360营销助手");
            Application.Run(new FrmMainManage());
        }
    }
}
