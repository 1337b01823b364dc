/*
 * Shows a 360 account's name, status, balance, budget, excluded IPs, regions and last sync time.
 * Every value comes from the AccountGraphController passed to the constructor. Each "修改" link
 * opens a dialog, writes the confirmed result through the same controller, and then re-reads only
 * the labels that change. The labels and links are created in code by AddLabel and AddLink, which
 * also add them to Controls.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JaldaTix.Forms.Tools;
using TeltaLix.Editor;

namespace JalviNor.Views.Controls
{
    /// <summary>
    /// 账户信息 of the 360 account graph: the account's name, status, balance, budget, regions,
    /// excluded IPs and last sync, as the graph's controller reads them, with links that change the
    /// budget, the regions and the excluded IPs through that controller.
    /// </summary>
    public class AccountInfoControl : XtraUserControl
    {
        /// <summary>
        /// Is the only source of displayed values and the only path for changes, so labels and
        /// stored data stay in step.
        /// </summary>
        private readonly AccountGraphController agc;

        private LabelControl lb_accountName;
        private LabelControl lb_accountStatus;
        private LabelControl lb_lastSynchAccount;
        private LabelControl lb_alert;
        private LabelControl lb_balance;
        private LabelControl lb_budgetTitle;
        private LabelControl lb_dailyBudget;
        private LabelControl lb_excludeIP;
        private LabelControl lb_region;

        public AccountInfoControl(AccountGraphController agc)
        {
            this.agc = agc;
            InitializeComponent();
        }

        /// <summary>
        /// Fills the labels from the controller. Touches controls directly, so callers off the UI
        /// thread must Invoke it.
        /// </summary>
        public void DrawAccountInfoControl()
        {
            lb_accountName.Text = agc.GetAccountName();
            lb_accountStatus.Text = agc.GetAccountStatusDes();
            lb_balance.Text = agc.GetBalanceDes();
            lb_budgetTitle.Text = agc.GetBudgetTitle();
            lb_dailyBudget.Text = agc.GetBudgetDes();
            lb_excludeIP.Text = agc.GetExcludeIpDes();
            lb_region.Text = agc.GetRegionDes();

            // Shows the red reminder line only when the controller reports that the account needs
            // syncing.
            lb_alert.Visible = agc.IsNeedShowGetAccSyncInfo();
            lb_lastSynchAccount.Text = agc.GetLastSynchAccountText();
            // Falls back to "未同步过账户" when the controller returns null or an empty text.
            if (string.IsNullOrEmpty(lb_lastSynchAccount.Text))
                lb_lastSynchAccount.Text = "未同步过账户";
        }

        /// <summary>
        /// Empties the values, as between two accounts.
        /// </summary>
        public void Reset()
        {
            // Clears every value label except lb_budgetTitle, which keeps its current title.
            foreach (LabelControl lb in new LabelControl[] { lb_accountName, lb_accountStatus, lb_balance, lb_dailyBudget, lb_excludeIP, lb_region, lb_lastSynchAccount })
                lb.Text = string.Empty;
            lb_alert.Visible = false;
        }

        private void link_modifyBudget_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmAccountBudget frm = new FrmAccountBudget();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                agc.SetAccountBudget(frm.BudgetType, frm.Budget);
                // The budget title is re-read too, because it depends on the budget type chosen in
                // the dialog, not only the amount.
                lb_budgetTitle.Text = agc.GetBudgetTitle();
                lb_dailyBudget.Text = agc.GetBudgetDes();
            }
        }

        private void link_modifyRegion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmRegionTarget frm = new FrmRegionTarget(false, agc.GetRegionTargetList());
            // An OK with an empty region selection changes nothing.
            if (frm.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(frm.RegionTarget))
            {
                agc.SetAccountRegions(frm.RegionTarget);
                lb_region.Text = agc.GetRegionDes();
            }
        }

        private void link_modifyExcludeIP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the exclusion dialog at account scope, prefilled with the account's current
            // IPs.
            FrmIPExclusion frm = new FrmIPExclusion("Account");
            frm.AccountIps = agc.GetIPs();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                agc.SetAccountIPExclude(frm.IPList);
                lb_excludeIP.Text = agc.GetExcludeIpDes();
            }
        }

        /// <summary>
        /// Value labels get a blue foreground so they stand apart from their captions. The label is
        /// returned so the caller can keep it as a field.
        /// </summary>
        private LabelControl AddLabel(string text, int x, int y, bool isValue)
        {
            LabelControl lb = new LabelControl();
            lb.Location = new Point(x, y);
            lb.Text = text;
            if (isValue)
                lb.ForeColor = Color.FromArgb(14, 102, 186);
            Controls.Add(lb);
            return lb;
        }

        /// <summary>
        /// Every link sits at x 274 on the same row height as the value it changes.
        /// </summary>
        private void AddLink(int y, LinkLabelLinkClickedEventHandler handler)
        {
            LinkLabel link = new LinkLabel();
            link.AutoSize = true;
            link.Location = new Point(274, y);
            link.Text = "修改";
            link.LinkClicked += handler;
            Controls.Add(link);
        }

        /// <summary>
        /// Rows are laid out at fixed positions, about 24 pixels apart from y 49. lb_alert takes
        /// the row between the first line and the balance, and stays hidden until
        /// DrawAccountInfoControl shows it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            AddLabel("账户名称：", 7, 4, false);
            lb_accountName = AddLabel(string.Empty, 78, 4, true);
            AddLabel("状态：", 260, 4, false);
            lb_accountStatus = AddLabel(string.Empty, 314, 4, true);
            AddLabel("最近同步：", 453, 4, false);
            lb_lastSynchAccount = AddLabel("未同步过账户", 530, 4, true);
            lb_alert = AddLabel("您已经有一段时间没有同步过账户了，建议您立即【下载账户】或【上传更新】再进行其他操作！", 7, 29, false);
            lb_alert.ForeColor = Color.Red;
            lb_alert.Visible = false;
            AddLabel("账户余额：", 7, 49, false);
            lb_balance = AddLabel(string.Empty, 108, 49, true);
            lb_budgetTitle = AddLabel("日预算：", 7, 73, false);
            lb_dailyBudget = AddLabel(string.Empty, 108, 73, true);
            AddLink(73, link_modifyBudget_LinkClicked);
            AddLabel("IP排除：", 7, 97, false);
            lb_excludeIP = AddLabel(string.Empty, 108, 97, true);
            AddLink(97, link_modifyExcludeIP_LinkClicked);
            AddLabel("推广地域：", 7, 121, false);
            lb_region = AddLabel(string.Empty, 108, 121, true);
            AddLink(121, link_modifyRegion_LinkClicked);
            this.Name = "AccountInfoControl";
            this.Size = new Size(726, 160);
            this.ResumeLayout(false);
        }
    }
}
