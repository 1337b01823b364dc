/*
 * Shows an about box whose product name and version source depend on ConfigType. When it equals
 * ENorraTorType.Recommend, the 360 name and Version_360Editor are used; otherwise
 * Version_BaiduEditor is used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TeltaLix;

namespace JaldaTix.Forms.BizForms
{
    /// <summary>
    /// 关于：the program's name and version (the 360 program's when the 360 configuration is in
    /// use, AG竞价助手's otherwise).
    /// </summary>
    public class FrmAbout : XtraForm
    {
        private LabelControl lblProduct;
        private LabelControl lblVersion;
        private LabelControl lblCopyright;
        private SimpleButton btnOK;

        public FrmAbout()
        {
            InitializeComponent();
            BaseGlobalData global = BaseGlobalData.GetInstance();
            bool is360 = global.AGUIConfig.ConfigType == (int)NorraTor.Entity.ENorraTorType.Recommend;
            lblProduct.Text = is360 ? "AG360营销助手" : "AG竞价助手";
            lblVersion.Text = "版本：V" + NorraTor.Login.Function.GetVersion(is360 ? global.Version_360Editor : global.Version_BaiduEditor);
        }

        private void InitializeComponent()
        {
            this.lblProduct = new LabelControl();
            this.lblVersion = new LabelControl();
            this.lblCopyright = new LabelControl();
            this.btnOK = new SimpleButton();
            this.SuspendLayout();
            this.lblProduct.Appearance.Font = new Font("微软雅黑", 14F, FontStyle.Bold);
            this.lblProduct.Location = new Point(24, 20);
            this.lblProduct.Name = "lblProduct";
            this.lblVersion.Location = new Point(24, 60);
            this.lblVersion.Name = "lblVersion";
            this.lblCopyright.Location = new Point(24, 86);
            this.lblCopyright.Text = "Copyright © " + DateTime.Now.Year;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(200, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(290, 158);
            this.Controls.AddRange(new Control[] { this.lblProduct, this.lblVersion, this.lblCopyright, this.btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "关于";
            this.ResumeLayout(false);
        }
    }
}
