/*
 * Lists the client accounts of a service provider's login and makes the chosen one the current
 * client account. List positions match AG360Utility.ClientsInfo, because the constructor adds the
 * clients in that order. The current ClientInfo is preselected by matching user name.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalviNor.Utils.Commons;
using SEAPICommons.common.Entity;

namespace JalviNor.Common
{
    /// <summary>
    /// 账户管理 of a service provider's login (LoginType "1"): the provider's client accounts, as his
    /// login listed them (AG360Utility.ClientsInfo); the one chosen becomes AG360Utility.ClientInfo.
    /// </summary>
    public class FrmServiceAccountManage : XtraForm
    {
        private LabelControl lblTitle;
        private ListBox lstClients;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public FrmServiceAccountManage()
        {
            InitializeComponent();
            AG360Utility utility = AG360Utility.GetInstance();
            if (utility.ClientsInfo != null)
            {
                foreach (ClientInfo client in utility.ClientsInfo)
                {
                    lstClients.Items.Add(client.Username);
                    // Preselects the entry whose user name matches the current client, so
                    // reopening the dialog shows the open account.
                    if (utility.ClientInfo != null && client.Username == utility.ClientInfo.Username)
                    {
                        lstClients.SelectedIndex = lstClients.Items.Count - 1;
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no entry selected, or when ClientsInfo was null and the list is empty, a
            // message is shown and nothing changes.
            if (lstClients.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择要打开的客户账户。");
                return;
            }
            // The selected index maps straight onto ClientsInfo, because items were added in the
            // same order.
            AG360Utility.GetInstance().ClientInfo = AG360Utility.GetInstance().ClientsInfo[lstClients.SelectedIndex];
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.lstClients = new ListBox();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblTitle.Location = new System.Drawing.Point(16, 14);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "服务商管理的客户账户：";
            this.lstClients.Location = new System.Drawing.Point(16, 38);
            this.lstClients.Name = "lstClients";
            this.lstClients.Size = new System.Drawing.Size(300, 220);
            this.lstClients.DoubleClick += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Location = new System.Drawing.Point(150, 270);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 26);
            this.btnOK.Text = "打开账户";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(236, 270);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(332, 310);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lstClients);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmServiceAccountManage";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "账户管理";
            this.ResumeLayout(false);
        }
    }
}
