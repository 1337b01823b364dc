/*
 * Keeps at most one borderless splash window, with no taskbar entry, in a static field.
 * ShowSplashScreen creates and shows one only when none is open. CloseSplashScreen closes it and
 * clears the field, so a later call can show a new one.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.Login
{
    /// <summary>
    /// 启动窗体: shown by the program's start before the main window loads, closed by the main
    /// window once the login has succeeded.
    /// </summary>
    public class SplashScreen : Form
    {
        private static SplashScreen splash = null;

        private SplashScreen(string title)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(360, 120);
            this.BackColor = Color.FromArgb(13, 120, 198);
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.ForeColor = Color.White;
            label.Font = new Font("微软雅黑", 14F);
            label.Text = title + "\r\n正在启动…";
            this.Controls.Add(label);
        }

        public static void ShowSplashScreen(string title)
        {
            // A second call while one is shown does nothing, even with a different title.
            if (splash == null)
            {
                splash = new SplashScreen(title);
                splash.Show();
                // Refresh paints the label at once instead of waiting for the message loop to
                // handle paint messages.
                splash.Refresh();
            }
        }

        public static void CloseSplashScreen()
        {
            if (splash != null)
            {
                splash.Close();
                splash = null;
            }
        }
    }
}
