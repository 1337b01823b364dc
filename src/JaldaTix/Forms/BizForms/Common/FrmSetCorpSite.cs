/*
 * A dialog that loads the domain and two default highest bids from BaseAppSetting and checks and
 * normalises them on OK. Valid values are written back, saved through SettingController, and the
 * dialog closes with OK. Invalid input shows a message and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TeltaLix;
using TeltaLix.Common;

namespace JaldaTix.Forms.BizForms.Common
{
    /// <summary>
    /// 公司站点设置：the main domain of the promoted site (how a rank check recognises our own ad)
    /// and the default highest bid, both required before bidding; saved with the other settings.
    /// </summary>
    public class FrmSetCorpSite : XtraForm
    {
        private LabelControl lblNotice;
        private LabelControl lblDomain;
        private TextEdit txtDomain;
        private LabelControl lblMaxBid;
        private TextEdit txtMaxBid;
        private LabelControl lblMaxMobileBid;
        private TextEdit txtMaxMobileBid;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public FrmSetCorpSite()
        {
            InitializeComponent();
            BaseAppSetting setting = BaseAppSetting.GetInstance();
            txtDomain.Text = setting.Domain;
            txtMaxBid.Text = setting.DefaultMaxBid.ToString();
            txtMaxMobileBid.Text = setting.DefaultMaxMobileBid.ToString();
        }

        /// <summary>
        /// Replaces the default prompt at the top of the dialog; call it before the dialog is
        /// shown.
        /// </summary>
        public void SetNoticeMessage(string message)
        {
            lblNotice.Text = message;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string domain = txtDomain.Text.Trim();
            // The domain is kept without its scheme and www, as rank results show it.
            foreach (string prefix in new string[] { "https://", "http://", "www." })
            {
                if (domain.ToLower().StartsWith(prefix)) domain = domain.Substring(prefix.Length);
            }
            domain = domain.TrimEnd('/');
            float maxBid, maxMobileBid;
            // After normalising, a domain needs at least one dot, so "localhost" or an empty box
            // is refused.
            if (domain.Length == 0 || domain.IndexOf('.') < 0)
            {
                XtraMessageBox.Show("请输入正确的主域名，例如 example.com", "提示", MessageBoxButtons.OK);
                return;
            }
            // Both bids must parse and be above zero; a zero or unparsable value in either box
            // stops the save.
            if (!float.TryParse(txtMaxBid.Text.Trim(), out maxBid) || maxBid <= 0
                || !float.TryParse(txtMaxMobileBid.Text.Trim(), out maxMobileBid) || maxMobileBid <= 0)
            {
                XtraMessageBox.Show("默认最高出价须为大于0的数字！", "提示", MessageBoxButtons.OK);
                return;
            }
            BaseAppSetting setting = BaseAppSetting.GetInstance();
            setting.Domain = domain;
            setting.DefaultMaxBid = maxBid;
            setting.DefaultMaxMobileBid = maxMobileBid;
            new SettingController().SaveSettingInfos();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblNotice = new LabelControl();
            this.lblDomain = new LabelControl();
            this.txtDomain = new TextEdit();
            this.lblMaxBid = new LabelControl();
            this.txtMaxBid = new TextEdit();
            this.lblMaxMobileBid = new LabelControl();
            this.txtMaxMobileBid = new TextEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblNotice.Appearance.ForeColor = Color.FromArgb(255, 102, 0);
            this.lblNotice.Location = new Point(20, 14);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Text = "请设置您推广网站的主域名和默认最高出价";
            this.lblDomain.Location = new Point(20, 46);
            this.lblDomain.Text = "主域名";
            this.txtDomain.Location = new Point(140, 42);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new Size(220, 22);
            this.lblMaxBid.Location = new Point(20, 80);
            this.lblMaxBid.Text = "默认最高出价";
            this.txtMaxBid.Location = new Point(140, 76);
            this.txtMaxBid.Name = "txtMaxBid";
            this.txtMaxBid.Size = new Size(100, 22);
            this.lblMaxMobileBid.Location = new Point(20, 114);
            this.lblMaxMobileBid.Text = "默认移动最高出价";
            this.txtMaxMobileBid.Location = new Point(140, 110);
            this.txtMaxMobileBid.Name = "txtMaxMobileBid";
            this.txtMaxMobileBid.Size = new Size(100, 22);
            this.btnOK.Location = new Point(204, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(285, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(380, 190);
            this.Controls.AddRange(new Control[] { this.lblNotice, this.lblDomain, this.txtDomain, this.lblMaxBid, this.txtMaxBid, this.lblMaxMobileBid, this.txtMaxMobileBid, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetCorpSite";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "公司站点设置";
            this.ResumeLayout(false);
        }
    }
}
