/*
 * Drives FrmLogin from its Shown handler: it fills in user name and password, clicks login, reads
 * the message label and then cancels. No FakeUserService is started here, so the test expects the
 * unreachable-service message. It also expects the shared account to get no AuthHeader.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorraTor.Common;
using NorraTor.Login;
using Xunit;

namespace Tests.NorraTorCommon
{
    public class JalviNorLoginTests : IDisposable
    {
        private readonly LocalDataFixture _local = new LocalDataFixture();

        public JalviNorLoginTests()
        {
            FakeUserService.KeepTestSettings();
        }

        public void Dispose()
        {
            _local.Dispose();
        }

        [Fact]
        public void JalviNorLoginShowsTheRefusalAndEndsWhenCancelled()
        {
            string message = null;
            FrmLogin login = new FrmLogin();
            // ShowDialog blocks until the dialog closes, so the user's steps run in the Shown
            // handler, and the message is captured there before Cancel closes the dialog.
            login.Shown += delegate
            {
                login.Controls.Find("cmbUserName", true)[0].Text = "qihoo01";
                ((TextEdit)login.Controls.Find("txtPassword", true)[0]).Text = "secret";
                ((SimpleButton)login.Controls.Find("btnLogin", true)[0]).PerformClick();
                message = login.Controls.Find("lblMessage", true)[0].Text;
                // The dialog stays open for another try until the user cancels.
                Assert.True(login.Visible);
                ((SimpleButton)login.Controls.Find("btnCancel", true)[0]).PerformClick();
            };

            Assert.Equal(DialogResult.Cancel, login.ShowDialog());
            Assert.Equal("无法连接用户服务，登录失败。", message);
            // LocalDataFixture put a fresh UserAccount into the singleton, so a null AuthHeader
            // means the refused login stored nothing.
            Assert.Null(UserInfoHelper.GetInstance().Account.AuthHeader);
        }
    }
}
