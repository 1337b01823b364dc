using System.Windows.Forms;
using DevExpress.XtraEditors;
using JaldaTix.AGEvents;

namespace AGEditor.Views.Controls
{
    /// <summary>
    /// 账户信息 tab of the bid page (008 BidManageControl): it shows the edit page's account figures
    /// and cost chart (AccountGraphControl) under the name and members the bid page uses.
    /// </summary>
    public class AccountInfoControl : XtraUserControl
    {
        private AccountGraphControl accountGraphControl;

        public AccountInfoControl()
        {
            accountGraphControl = new AccountGraphControl();
            accountGraphControl.Dock = DockStyle.Fill;
            this.Controls.Add(accountGraphControl);
        }

        /// <summary>
        /// 锁定控件事件 (the graph control's ControlLocked).
        /// </summary>
        public event OnLockedEventHandler ControlLocket
        {
            add { accountGraphControl.ControlLocked += value; }
            remove { accountGraphControl.ControlLocked -= value; }
        }

        /// <summary>
        /// Reloads the current account's figures, chart and cost table; called off the UI thread.
        /// </summary>
        public void RefreshAllDatas()
        {
            accountGraphControl.ShowAccountDatas(true);
        }
    }
}
