using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalviNor;
using NorraTor.Login;
using TeltaLix;
using Tests.NorraTorCommon;
using Tests.NorraTorControls;
using Tests.RemoteJobs;
using Xunit;

namespace Tests.JalviNor
{
    /// <summary>
    /// The program's start (Program.Main: the splash, then the main window): the main window asks
    /// for the login first, the licence stand-in refuses it, and the window closes, which ends the
    /// program.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void TheLoginIsRefusedByTheLicenceServiceAndTheWindowCloses()
        {
            using (new UserServiceStandIn())
            using (new LocalDataFixture())
            {
                // Nothing is logged in yet.
                typeof(BaseGlobalData).GetField("curAccountInfo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(BaseGlobalData.GetInstance(), null);
                string message = null;
                bool closing = false;
                FrmMainManage window = new FrmMainManage();
                // Closing ends the process (FrmMainManage_FormClosing), so nothing runs after it:
                // here it is only seen, and the window's Shown is left out.
                window.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), window, "FrmMainManage_FormClosing");
                EventHandler shown = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), window, "FrmMainManage_Shown");
                window.FormClosing += delegate { closing = true; window.Shown -= shown; };
                using (new Dialogs(form =>
                {
                    if (!(form is FrmLogin)) return;
                    form.Controls.Find("cmbUserName", true)[0].Text = "qihoo-demo";
                    Dialogs.Find<TextEdit>(form, "txtPassword").Text = "demo-pass-10";
                    Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnLogin"));
                    message = Dialogs.Find<LabelControl>(form, "lblMessage").Text;
                    Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnCancel"));
                }))
                {
                    window.Show();
                    Dialogs.WaitFor(() => closing);
                }

                Assert.Equal("本机的服务替身不发放许可，登录被拒绝。", message);
                Assert.True(closing);
                Assert.False(window.Visible);
            }
        }
    }
}
