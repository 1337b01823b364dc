using System.Windows.Forms;
using DevExpress.XtraEditors;
using JaldaTix.AGEvents;

namespace AGEditor.Views.Controls
{
    /// <summary>
    /// 账户信息 tab of the bid page (TordaRex.BidManageControl): it shows the edit page's account figures
    /// and cost chart (AccountGraphControl) under the name and members the bid page uses.
    /// </summary>
    public class AccountInfoControl : XtraUserControl
    {
        private AccountGraphControl accountGraphControl;

        private OnLockedEventHandler locked;

        /// <summary>
        /// The graph control is built when the tab first shows an account (RefreshAllDatas): its
        /// controller reads the current account, which there is none of before the login.
        /// </summary>
        public AccountInfoControl()
        {
        }

        /// <summary>
        /// 锁定控件事件 (the graph control's ControlLocked).
        /// </summary>
        public event OnLockedEventHandler ControlLocket
        {
            add { locked += value; }
            remove { locked -= value; }
        }

        /// <summary>
        /// Reloads the current account's figures, chart and cost table; called off the UI thread.
        /// </summary>
        public void RefreshAllDatas()
        {
            if (accountGraphControl == null)
                Invoke(new MethodInvoker(delegate
                {
                    accountGraphControl = new AccountGraphControl();
                    accountGraphControl.Dock = DockStyle.Fill;
                    accountGraphControl.ControlLocked += locked;
                    Controls.Add(accountGraphControl);
                }));
            accountGraphControl.ShowAccountDatas(true);
        }
    }
}
