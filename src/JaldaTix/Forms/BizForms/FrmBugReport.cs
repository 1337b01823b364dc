/*
 * Collects a problem description and optional contact text, builds a mail body from them plus
 * ProductTag, UserName and CustomerName, and sends it with EmailUtil.Send. The constructor fills
 * the three properties from the logged-in user and the current account. They are public setters,
 * so a caller can overwrite them before showing the dialog. A successful send closes the dialog
 * with OK. A failed send is logged and leaves the dialog open so the user can press submit again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorraTor.Common;
using NorraTor.Function;
using TeltaLix;

namespace JaldaTix.Forms.BizForms
{
    /// <summary>
    /// 问题反馈：mails the user's description of a problem, with the product, user and account it
    /// came from, to the vendor's problem mailbox (TeltaLix.EmailUtil).
    /// </summary>
    public class FrmBugReport : XtraForm
    {
        private LabelControl lblDescription;
        private MemoEdit txtDescription;
        private LabelControl lblContact;
        private TextEdit txtContact;
        private SimpleButton btnSend;
        private SimpleButton btnCancel;

        public FrmBugReport()
        {
            InitializeComponent();
            ProductTag = "AG竞价助手";
            UserName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            // With no current account, CustomerName stays null, and string.Format writes it as an
            // empty field.
            if (BaseGlobalData.GetInstance().CurrentAccountInfo != null)
                CustomerName = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
        }

        public string ProductTag { get; set; }

        public string UserName { get; set; }

        public string CustomerName { get; set; }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string description = txtDescription.Text.Trim();
            // The text is trimmed first, so a description of only spaces or blank lines counts as
            // empty and nothing is sent.
            if (description.Length == 0)
            {
                XtraMessageBox.Show("请填写问题描述！", "问题反馈", MessageBoxButtons.OK);
                return;
            }
            string subject = string.Format("[{0}]问题反馈 {1}", ProductTag, UserName);
            // The body uses <br/> as its line break. Only "\r\n" pairs are replaced, so a lone
            // "\n" in the description is left as it is.
            string body = string.Format("产品：{0}<br/>用户：{1}<br/>账户：{2}<br/>联系方式：{3}<br/>时间：{4:yyyy-MM-dd HH:mm:ss}<br/><br/>{5}",
                ProductTag, UserName, CustomerName, txtContact.Text.Trim(), DateTime.Now, description.Replace("\r\n", "<br/>"));
            try
            {
                EmailUtil.Send(subject, body, null);
                XtraMessageBox.Show("您的问题已提交，谢谢您的反馈！", "问题反馈", MessageBoxButtons.OK);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                XtraMessageBox.Show("提交失败，请检查网络后重试。", "问题反馈", MessageBoxButtons.OK);
            }
        }

        private void InitializeComponent()
        {
            this.lblDescription = new LabelControl();
            this.txtDescription = new MemoEdit();
            this.lblContact = new LabelControl();
            this.txtContact = new TextEdit();
            this.btnSend = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblDescription.Location = new Point(16, 14);
            this.lblDescription.Text = "问题描述：";
            this.txtDescription.Location = new Point(16, 36);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(420, 180);
            this.lblContact.Location = new Point(16, 230);
            this.lblContact.Text = "联系方式：";
            this.txtContact.Location = new Point(90, 226);
            this.txtContact.Name = "txtContact";
            this.txtContact.Size = new Size(346, 22);
            this.btnSend.Location = new Point(280, 262);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(75, 25);
            this.btnSend.Text = "提交";
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(361, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(452, 300);
            this.Controls.AddRange(new Control[] { this.lblDescription, this.txtDescription, this.lblContact, this.txtContact, this.btnSend, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBugReport";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "问题反馈";
            this.ResumeLayout(false);
        }
    }
}
