/*
 * A modal dialog that edits IP exclusion lists, either for an account (a free-form list plus up to
 * three two-part address-range rows) or for a plan (a free-form list only). A caller builds it
 * with a type string, seeds the editors through AccountIps or SelectedRows, shows it, and after OK
 * reads IPList. ConfirmBtn_Click rebuilds that list from the editors, keeping only lines with
 * exactly four dot-separated parts and capping the free-form part at 30 entries for an account and
 * 20 for a plan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace JaldaTix.Forms.Tools
{
    public partial class FrmIPExclusion : DevExpress.XtraEditors.XtraForm
    {
        private const string Account = "Account";

        private const string Plan = "Plan";

        /// <summary>
        /// Set only by the public constructor to Account or Plan; decides which editors
        /// ConfirmBtn_Click reads.
        /// </summary>
        private string _type = null;

        /// <summary>
        /// Every accepted line plus the range entries, with no cap; rebuilt on each confirm.
        /// </summary>
        private List<string> _ipList = null;

        /// <summary>
        /// The capped result exposed by IPList; null until the confirm button has been clicked.
        /// </summary>
        private List<string> _reIpList = null;

        private string planIPExclusionStr = null;

        /// <summary>
        /// Seeds the plan editor from the "excludeIp" column of the given rows, but only when every
        /// row holds the same non-empty value; if any row differs, or a null value is mixed with
        /// non-null ones, the editor is left unchanged.
        /// </summary>
        public List<DataRowView> SelectedRows
        {
            set
            {
                if (value != null && value.Count > 0)
                {
                    bool isDiff = false;
                    string str = string.Empty;
                    for (int i = 0, c = value.Count; i < c; i++)
                    {
                        DataRow row = value[i].Row;
                        string excludeIp = row.IsNull("excludeIp") ? null : row["excludeIp"].ToString().Trim();
                        if (i == 0) str = excludeIp;
                        if (str != excludeIp) isDiff = true;
                    }
                    if (!string.IsNullOrEmpty(str) && !isDiff)
                    {
                        string[] ipArray = str.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        string content = string.Empty;
                        foreach (string ip in ipArray)
                        {
                            content += ip + "\r\n";
                        }
                        this.planIPExclMemoEdit.Text = content;
                    }
                }
            }
        }

        /// <summary>
        /// Runs InitializeComponent so the tab pages exist before the public constructor removes
        /// some of them.
        /// </summary>
        private FrmIPExclusion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Distributes the given addresses: an entry with four parts whose third part is "*" fills
        /// the next free range row (for example "10.20.*.*" puts 10 and 20 into row 1), and any
        /// other four-part entry goes into the account memo.
        /// </summary>
        public string[] AccountIps
        {
            set
            {
                string[] ipArray = value;
                int ipFormCount = 1;
                string ip = string.Empty;

                if (ipArray == null) return;

                foreach (string sub in ipArray)
                {
                    string[] arr = sub.Split(".".ToCharArray());
                    // Entries without exactly four parts are dropped silently.
                    if (arr == null || arr.Length != 4) continue;
                    if (arr[2] == "*")
                    {
                        if (ipFormCount == 1)
                        {
                            this.firstByteTE_1.Text = arr[0];
                            this.secondByteTE_1.Text = arr[1];
                        }
                        else if (ipFormCount == 2)
                        {
                            this.firstByteTE_2.Text = arr[0];
                            this.secondByteTE_2.Text = arr[1];
                        }
                        else if (ipFormCount == 3)
                        {
                            this.firstByteTE_3.Text = arr[0];
                            this.secondByteTE_3.Text = arr[1];
                        }
                        // From the fourth range entry on, the counter still advances but no row
                        // takes the entry, and it is not added to the memo either.
                        ipFormCount++;
                    }
                    else
                    {
                        ip += sub + "\r\n";
                    }
                }
                // Replaces the memo text even when no plain entries were found, leaving it empty.
                this.accIPExclMemoEdit.Text = ip;
            }
        }

        public FrmIPExclusion(string type)
            : this()
        {
            // Account keeps the first two pages; Plan keeps only the plan page. Any other value is
            // treated as Account.
            switch (type)
            {
                case Account:
                    _type = Account;
                    this.IPExclTabControl.TabPages.RemoveAt(2);
                    break;
                case Plan:
                    _type = Plan;
                    // Index 1 goes first so that index 0 still points at the account page when it
                    // is removed next.
                    this.IPExclTabControl.TabPages.RemoveAt(1);
                    this.IPExclTabControl.TabPages.RemoveAt(0);
                    break;
                default:
                    _type = Account;
                    this.IPExclTabControl.TabPages.RemoveAt(2);
                    break;
            }
        }

        public string PlanIPExclusionStr
        {
            set { planIPExclusionStr = value; }
            get { return planIPExclusionStr; }
        }

        /// <summary>
        /// Returns the list built by the latest confirm; cancelling leaves it as it was, which is
        /// null if confirm was never clicked.
        /// </summary>
        public List<string> IPList
        {
            get { return this._reIpList; }
        }

        private void ConfirmBtn_Click(object sender, EventArgs e)
        {
            _ipList = new List<string>();
            _reIpList = new List<string>();

            if (_type == Account)
            {
                foreach (string str in accIPExclMemoEdit.Lines)
                {
                    // Only the count of dots is checked, so "a.b.c.d" passes while "1.2.3" or a
                    // blank line is skipped; the parts themselves are not checked to be numbers.
                    string[] ip = str.Split('.');
                    if (ip.Length == 4)
                    {
                        _ipList.Add(str);
                    }
                }

                // Only the first 30 accepted lines reach the result. For example, 35 valid lines
                // and two filled range rows give 32 entries in IPList, while _ipList holds 37.
                for (int i = 0; i < _ipList.Count && i < 30; i++)
                {
                    _reIpList.Add(_ipList[i]);
                }

                // A range row is used only when both of its boxes have text, and it is always
                // written as "first.second.*.*".
                if (!string.IsNullOrEmpty(firstByteTE_1.Text) && !string.IsNullOrEmpty(secondByteTE_1.Text))
                {
                    _ipList.Add(string.Format("{0}.{1}.*.*", firstByteTE_1.Text, secondByteTE_1.Text));
                    _reIpList.Add(string.Format("{0}.{1}.*.*", firstByteTE_1.Text, secondByteTE_1.Text));
                }

                if (!string.IsNullOrEmpty(firstByteTE_2.Text) && !string.IsNullOrEmpty(secondByteTE_2.Text))
                {
                    _ipList.Add(string.Format("{0}.{1}.*.*", firstByteTE_2.Text, secondByteTE_2.Text));
                    _reIpList.Add(string.Format("{0}.{1}.*.*", firstByteTE_2.Text, secondByteTE_2.Text));
                }

                if (!string.IsNullOrEmpty(firstByteTE_3.Text) && !string.IsNullOrEmpty(secondByteTE_3.Text))
                {
                    _ipList.Add(string.Format("{0}.{1}.*.*", firstByteTE_3.Text, secondByteTE_3.Text));
                    _reIpList.Add(string.Format("{0}.{1}.*.*", firstByteTE_3.Text, secondByteTE_3.Text));
                }
            }
            else if (_type == Plan)
            {
                foreach (string str in planIPExclMemoEdit.Lines)
                {
                    string[] ip = str.Split('.');
                    if (ip.Length == 4)
                    {
                        _ipList.Add(str);
                    }
                }

                // The plan list is capped at 20 accepted lines and has no range rows.
                for (int i = 0; i < _ipList.Count && i < 20; i++)
                {
                    _reIpList.Add(_ipList[i]);
                }
            }

            // Setting DialogResult on a modally shown form closes it, with this result returned to
            // the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void FrmIPExclusion_Shown(object sender, EventArgs e)
        {
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<string> ipList = null;
            if (_type == Account)
            { }
            else if (_type == Plan)
            {
            }
            e.Result = ipList;
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            List<string> ipList = e.Result as List<string>;
            if (ipList != null && ipList.Count > 0)
            {
                if (_type == Account)
                {
                    int ipFormCount = 1;
                    for (int i = ipList.Count - 1; i > -1; i--)
                    {
                        string[] arr = ipList[i].Split('.');
                        if (arr.Length == 4)
                        {
                            if (arr[2] == "*" && arr[3] == "*")
                            {
                                if (ipFormCount == 1)
                                {
                                    this.firstByteTE_1.Text = arr[0];
                                    this.secondByteTE_1.Text = arr[1];
                                }
                                else if (ipFormCount == 2)
                                {
                                    this.firstByteTE_2.Text = arr[0];
                                    this.secondByteTE_2.Text = arr[1];
                                }
                                else if (ipFormCount == 3)
                                {
                                    this.firstByteTE_3.Text = arr[0];
                                    this.secondByteTE_3.Text = arr[1];
                                }
                                if (ipFormCount <= 3) ipList.RemoveAt(i);
                                ipFormCount++;
                            }
                        }
                    }
                    this.accIPExclMemoEdit.Lines = ipList.ToArray();
                }
                else if (_type == Plan)
                {
                    this.planIPExclMemoEdit.Lines = ipList.ToArray();
                }
            }
            this.progressPanel.Visible = false;
        }

        /// <summary>
        /// Emptying both boxes makes ConfirmBtn_Click skip this range row.
        /// </summary>
        private void ClearHL_1_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            firstByteTE_1.Text = null;
            secondByteTE_1.Text = null;
        }

        private void ClearHL_2_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            firstByteTE_2.Text = null;
            secondByteTE_2.Text = null;
        }

        private void ClearHL_3_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            firstByteTE_3.Text = null;
            secondByteTE_3.Text = null;
        }

    }
}
