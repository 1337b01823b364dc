/*
 * A dialog that binds a search-engine account. The constructor lists the media codes from
 * AppCommonSettingsHelper. The bind button checks the input, sends it through
 * DataReader.AddAccountV2, reloads the current user's account info and closes with OK. Any failure
 * shows a message and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorraTor.DDL;
using NorraTor.Entity;
using TeltaLix;

namespace JaldaTix.Forms.BizForms.Common
{
    /// <summary>
    /// 绑定媒体账户：on the first login, adds a search-engine account to the user's AG account
    /// through the vendor's account service, then reloads the user's account list.
    /// </summary>
    public class FrmInit : XtraForm
    {
        private LabelControl lblInfo;
        private LabelControl lblMedia;
        private ImageComboBoxEdit cmbMedia;
        private LabelControl lblAccName;
        private TextEdit txtAccName;
        private LabelControl lblPassword;
        private TextEdit txtPassword;
        private LabelControl lblToken;
        private TextEdit txtToken;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public FrmInit()
        {
            InitializeComponent();
            foreach (int media in AppCommonSettingsHelper.GetInstance().Medias)
            {
                // Codes 10 and 1 are shown as 360 and 百度, and any other code as its number; the
                // code is the item's value, and -1 means the item has no image.
                cmbMedia.Properties.Items.Add(new ImageComboBoxItem(media == 10 ? "360" : media == 1 ? "百度" : media.ToString(), media, -1));
            }
            if (cmbMedia.Properties.Items.Count > 0) cmbMedia.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The account name is trimmed but the password is not, so spaces typed in it count;
            // the token may be left empty.
            if (cmbMedia.EditValue == null || txtAccName.Text.Trim().Length == 0 || txtPassword.Text.Length == 0)
            {
                XtraMessageBox.Show("请选择媒体并填写账户名和密码！", "绑定账户", MessageBoxButtons.OK);
                return;
            }
            ZallaBexInfo info = new ZallaBexInfo();
            info.MediaId = Convert.ToInt32(cmbMedia.EditValue);
            info.Accname = txtAccName.Text.Trim();
            info.Accpass = txtPassword.Text;
            info.Token = txtToken.Text.Trim();
            ZallaBexInfo added = new DataReader().AddAccountV2(info);
            // The account list is reloaded only after a positive Accid comes back, so a failed
            // bind leaves it as it was.
            if (added == null || added.Accid <= 0)
            {
                XtraMessageBox.Show("绑定账户失败，请检查账户信息后重试。", "绑定账户", MessageBoxButtons.OK);
                return;
            }
            NorraTor.Login.Function.ReInitCurUserAccountInfo();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.lblMedia = new LabelControl();
            this.cmbMedia = new ImageComboBoxEdit();
            this.lblAccName = new LabelControl();
            this.txtAccName = new TextEdit();
            this.lblPassword = new LabelControl();
            this.txtPassword = new TextEdit();
            this.lblToken = new LabelControl();
            this.txtToken = new TextEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(20, 14);
            this.lblInfo.Text = "欢迎使用！请先绑定您的媒体推广账户。";
            Control[] rows = { this.cmbMedia, this.txtAccName, this.txtPassword, this.txtToken };
            LabelControl[] labels = { this.lblMedia, this.lblAccName, this.lblPassword, this.lblToken };
            string[] texts = { "媒体", "账户名", "密码", "Token" };
            for (int i = 0; i < rows.Length; i++)
            {
                labels[i].Location = new Point(20, 48 + i * 34);
                labels[i].Text = texts[i];
                rows[i].Location = new Point(90, 44 + i * 34);
                rows[i].Size = new Size(240, 22);
            }
            this.cmbMedia.Name = "cmbMedia";
            this.txtAccName.Name = "txtAccName";
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtToken.Name = "txtToken";
            this.btnOK.Location = new Point(174, 186);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "绑定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(255, 186);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "退出";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(350, 226);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.lblMedia, this.cmbMedia, this.lblAccName, this.txtAccName, this.lblPassword, this.txtPassword, this.lblToken, this.txtToken, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInit";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "绑定账户";
            this.ResumeLayout(false);
        }
    }
}
