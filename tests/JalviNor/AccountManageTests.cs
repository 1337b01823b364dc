/*
 * Two tests of the account manage window opened from the JalviNorSession main window's
 * accountManageBtn. The handler given to Dialogs reacts to each window that the click opens, and
 * the click runs inside that using. The first test adds an account with an old password and tries
 * to open it; the 360 login refuses, and the current account stays the session's account. The
 * second logs in as a service provider, picks the session's account among the clients, and checks
 * that the user and current account switch to it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using JalviNor.Common;
using JalviNor.Utils.Commons;
using JalviNor.Views.Forms;
using NorraTor.Common;
using TeltaLix;
using Tests.NorraTorControls;
using Xunit;

namespace Tests.JalviNor
{
    /// <summary>
    /// 账户管理 (account manage) at the 360 API (the stand-in): a 360 account it does not log in is
    /// refused, and a service provider's client is opened.
    /// </summary>
    public class AccountManageTests
    {
        [Fact]
        public void AccountManageRefusesToOpenAnAccountThe360ApiDoesNotLogIn()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                // Another account of this computer, its password changed at 360 since.
                User other = new User { UserID = 99, UserName = "qihoo-old", Password = "old-pass" };
                UserInfoHelper.GetInstance().Custom.UserConfig.AllUsers.Add(other);
                global::JalviNor.Dao.DownLoadAccountDaoUtil.GetInstance().AddAccount(other);
                // Filled inside the handler, then read after the using ends.
                string message = null;
                using (new Dialogs(form =>
                {
                    // The manage window takes the first branch; any other window reaching the
                    // handler is the message that follows the refused login.
                    if (form is FrmAccountManage)
                    {
                        GridView grid = JalviNorSession.Field<GridView>(form, "gridView");
                        SimpleButton open = Dialogs.Find<SimpleButton>(form, "btnOK");
                        // The handler waits until btnAddAccount is enabled before picking a row.
                        Dialogs.WaitFor(() => Dialogs.Find<SimpleButton>(form, "btnAddAccount").Enabled);
                        // Single throws unless exactly one grid row is named qihoo-old; that row
                        // gets the focus so btnOK acts on it.
                        grid.FocusedRowHandle = Enumerable.Range(0, grid.DataRowCount).Single(h => (string)grid.GetDataRow(h)["userName"] == "qihoo-old");
                        // The click is posted with BeginInvoke, so the handler returns before the
                        // click runs and any window it opens can reach the handler too.
                        form.BeginInvoke(new MethodInvoker(() => Dialogs.Click(open)));
                    }
                    else
                    {
                        message = Dialogs.Texts(form);
                        form.Close();
                        // After the message closes, the manage window is closed the same way,
                        // posted, so it closes after the current handler call.
                        Form manage = Application.OpenForms.OfType<FrmAccountManage>().Single();
                        manage.BeginInvoke(new MethodInvoker(manage.Close));
                    }
                }))
                {
                    session.Click("accountManageBtn");
                }

                Assert.Contains("登录失败", message);
                // The refused login leaves the current account on the session's account.
                Assert.Equal(JalviNorSession.Account, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname);
            }
        }

        [Fact]
        public void AServiceProvidersAccountManageOpensTheChosenClient()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                // What the provider's login (服务商登录) hands on: his clients, the first one open.
                AG360Utility utility = AG360Utility.GetInstance();
                // IsServiceLogin, a successful ValidUser and LoginType "1" set up what the
                // provider's login hands on; on failure, Assert.True shows the returned error.
                utility.IsServiceLogin = true;
                string error = string.Empty;
                Assert.True(utility.ValidUser("qihoo-agent", "agent-pass", ref error), error);
                utility.LoginType = "1";
                using (new Dialogs(form =>
                {
                    ListBox clients = Dialogs.Find<ListBox>(form, "lstClients");
                    // The client list is expected to hold the session's account name; its index
                    // selects it.
                    clients.SelectedIndex = clients.Items.IndexOf(JalviNorSession.Account);
                    Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnOK"));
                }))
                {
                    session.Click("accountManageBtn");
                }
                // Opening the client reloads the main window, so the checks wait for that load.
                session.WaitForLoad();

                // order by id desc with Rows[0] takes the newest UserInfo row for that name.
                int clientId = Convert.ToInt32(session.Settings("select userId from UserInfo where userName = '" + JalviNorSession.Account + "' order by id desc").Rows[0][0]);
                Assert.Equal(clientId, UserInfoHelper.GetInstance().Account.UserCID);
                Assert.Equal(JalviNorSession.Account, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname);
            }
        }
    }
}
