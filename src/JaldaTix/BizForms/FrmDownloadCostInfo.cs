/*
 * Two-page dialog for downloading cost reports. On load it lists the current user's accounts whose
 * engine is an enabled medium and is not ignored, checks them all and readies the period picker.
 * The first button click swaps in one CostReportDownloadControl per checked account and starts one
 * background thread that downloads them in order. When that thread ends, the button reads 完成 and
 * is enabled again, and the next click closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JaldaTix.Controls;
using NorraTor.Common;
using NorraTor.Entity;
using TeltaLix;

namespace JaldaTix.BizForms
{
    /// <summary>
    /// 下载消费：the cost report of the checked accounts for the chosen period, one row per
    /// account (CostReportDownloadControl), downloaded one account after the other.
    /// </summary>
    public class FrmDownloadCostInfo : XtraForm
    {
        private CheckAccountList checkAccount;
        private LabelControl lblPeriod;
        private StatisticalComboBoxEdit statisticalComboBoxEdit;
        private FlowLayoutPanel pnlControl;
        private SimpleButton btnPageNext;
        /// <summary>
        /// Null until the downloads start; once it is set, later clicks take the finish step
        /// instead of starting again.
        /// </summary>
        private Thread threadDownload = null;

        public FrmDownloadCostInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 忽略的账户类型
        /// </summary>
        public List<int> IgnoreSE { get; set; } = new List<int>();

        /// <summary>
        /// IgnoreSE is read only here, so it has to be filled before the form loads.
        /// </summary>
        private void FrmDownloadCostInfo_Load(object sender, EventArgs e)
        {
            List<ZallaBexInfo> accounts = new List<ZallaBexInfo>();
            foreach (ZallaBexInfo account in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                // Example: with Medias {1, 2} and IgnoreSE {2}, only accounts whose SE is 1 are
                // listed.
                if (AppCommonSettingsHelper.GetInstance().Medias.Contains(account.SE) && !IgnoreSE.Contains(account.SE))
                    accounts.Add(account);
            }
            checkAccount.DataSource = accounts;
            checkAccount.SetCheckedAll();
            statisticalComboBoxEdit.Init();
        }

        private void btnPageNext_Click(object sender, EventArgs e)
        {
            if (threadDownload != null)
            {
                // "完成" once every account has been downloaded.
                if (!threadDownload.IsAlive) DialogResult = DialogResult.OK;
                return;
            }
            List<ZallaBexInfo> accounts = checkAccount.CheckedItems;
            // With nothing checked, the click is ignored and the first page stays.
            if (accounts.Count == 0) return;
            checkAccount.Visible = lblPeriod.Visible = statisticalComboBoxEdit.Visible = false;
            pnlControl.Visible = true;
            // Disabled so that no click lands while the thread runs; the thread enables it again
            // when it finishes.
            btnPageNext.Enabled = false;
            List<CostReportDownloadControl> controls = new List<CostReportDownloadControl>();
            foreach (ZallaBexInfo account in accounts)
            {
                CostReportDownloadControl control = new CostReportDownloadControl();
                control.AccountInfo = account;
                control.StartDate = statisticalComboBoxEdit.StartDate;
                control.EndDate = statisticalComboBoxEdit.EndDate;
                control.IsNeedDownloadCostReport = true;
                control.ProgressBring2Front();
                pnlControl.Controls.Add(control);
                controls.Add(control);
            }
            threadDownload = new Thread(() =>
            {
                // Accounts are downloaded one after another on this single thread, so a slow
                // download holds up the rest.
                foreach (CostReportDownloadControl control in controls)
                {
                    // A row cancelled by its own link is skipped.
                    if (control.IsNeedDownloadCostReport) control.DownloadCostReportData();
                }
                // Invoke runs the button change on the UI thread, which owns the controls.
                this.Invoke(new MethodInvoker(() =>
                {
                    btnPageNext.Text = "完成";
                    btnPageNext.Enabled = true;
                }));
            });
            // A background thread does not keep the process alive once the application exits.
            threadDownload.IsBackground = true;
            threadDownload.Start();
        }

        private void InitializeComponent()
        {
            this.checkAccount = new CheckAccountList();
            this.lblPeriod = new LabelControl();
            this.statisticalComboBoxEdit = new StatisticalComboBoxEdit();
            this.pnlControl = new FlowLayoutPanel();
            this.btnPageNext = new SimpleButton();
            this.SuspendLayout();
            this.checkAccount.AutoScroll = true;
            this.checkAccount.Location = new Point(12, 12);
            this.checkAccount.Name = "checkAccount";
            this.checkAccount.Size = new Size(576, 230);
            this.lblPeriod.Location = new Point(12, 262);
            this.lblPeriod.Text = "消费数据时段";
            this.statisticalComboBoxEdit.Location = new Point(110, 258);
            this.statisticalComboBoxEdit.Name = "statisticalComboBoxEdit";
            this.statisticalComboBoxEdit.Size = new Size(199, 24);
            this.pnlControl.AutoScroll = true;
            this.pnlControl.FlowDirection = FlowDirection.TopDown;
            this.pnlControl.Location = new Point(12, 12);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new Size(576, 280);
            this.pnlControl.Visible = false;
            this.pnlControl.WrapContents = false;
            this.btnPageNext.Location = new Point(488, 304);
            this.btnPageNext.Name = "btnPageNext";
            this.btnPageNext.Size = new Size(100, 28);
            this.btnPageNext.Text = "开始下载";
            this.btnPageNext.Click += new EventHandler(this.btnPageNext_Click);
            this.ClientSize = new Size(600, 344);
            this.Controls.AddRange(new Control[] { this.checkAccount, this.lblPeriod, this.statisticalComboBoxEdit, this.pnlControl, this.btnPageNext });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDownloadCostInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "下载消费数据";
            this.Load += new EventHandler(this.FrmDownloadCostInfo_Load);
            this.ResumeLayout(false);
        }
    }
}
