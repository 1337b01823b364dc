using NorraTor.Function;
using TeltaLix;
using TeltaLix.Common;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NorraTor.Common;
namespace JaldaTix.Forms.BizForms.Common
{
    public class FrmDelHist : XtraForm
    {
        private PanelControl backgroundPanel;
        private PanelControl panelControl2;
        private CheckEdit chk_delTrackHist;
        private CheckEdit chk_delBidHist;
        private SimpleButton btn_del;
        private SimpleButton btn_cancel;
        private CheckEdit chk_delEdit;
        private System.ComponentModel.IContainer components = null;
        public FrmDelHist()
        {
            this.InitializeComponent();
            this.BtnDelEnabled = false;
            try
            {
                string text = Assembly.GetEntryAssembly().FullName;
                if (text != null)
                {
                    string[] array = text.Split(new char[]
                    {
                        ','
                    }, StringSplitOptions.RemoveEmptyEntries);
                    if (array != null && array.Length > 0)
                    {
                        string text2 = array[0].ToLower();
                        if (text2 != "angsmb")
                        {
                            this.HideBidCheckItem();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        private void chk_delBidHist_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.chk_delBidHist.Checked || this.chk_delTrackHist.Checked || this.chk_delEdit.Checked)
            {
                this.BtnDelEnabled = true;
                return;
            }
            this.BtnDelEnabled = false;
        }
        private void chk_delTrackHist_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.chk_delBidHist.Checked || this.chk_delTrackHist.Checked || this.chk_delEdit.Checked)
            {
                this.BtnDelEnabled = true;
                return;
            }
            this.BtnDelEnabled = false;
        }
        private void chk_delEdit_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.chk_delBidHist.Checked || this.chk_delTrackHist.Checked || this.chk_delEdit.Checked)
            {
                this.BtnDelEnabled = true;
                return;
            }
            this.BtnDelEnabled = false;
        }
        private bool BtnDelEnabled
        {
            set
            {
                this.btn_del.Enabled = value;
                if (value)
                {
                    AGBaseUtils.Utils.CommonFunc.GetInstance().ChangeButtonStyle(this.btn_del, true);
                    return;
                }
                AGBaseUtils.Utils.CommonFunc.GetInstance().ChangeButtonDisableStyle(this.btn_del);
            }
        }
        private void btn_del_Click(object sender, EventArgs e)
        {
            try
            {
                SmbMessageBox Smb = new SmbMessageBox();
                if (Smb.Show("确定要删除历史记录吗？", "删除", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (this.chk_delTrackHist.Checked)
                    {
                        this.DelTrackingRecords();
                    }
                    if (this.chk_delBidHist.Checked)
                    {
                        this.DelBidRecords();
                    }
                    if (this.chk_delEdit.Checked)
                    {
                        this.DelEditRecord();
                    }
                    base.Close();
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        private void DelEditRecord()
        {
            try
            {
                string text = Application.StartupPath + "\\Hist\\" + UserInfoHelper.GetInstance().Custom.CustomerSetting.CID;
                if (Directory.Exists(text))
                {
                    Directory.Delete(text, true);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        private void DelTrackingRecords()
        {
            SettingController settingController = new SettingController();
            List<NorraTor.Entity.ZallaBexInfo> accountList = BaseGlobalData.GetInstance().AccountList;
            foreach (NorraTor.Entity.ZallaBexInfo current in accountList)
            {
                if (AppCommonSettingsHelper.GetInstance().Medias.Contains(current.SE))
                {
                    settingController.DeleteTrackingRecord(current.Accid);
                }
            }
        }
        private void DelBidRecords()
        {
            try
            {
                List<NorraTor.Entity.ZallaBexInfo> accountList = BaseGlobalData.GetInstance().AccountList;
                SettingController settingController = new SettingController();
                if (accountList != null && accountList.Count > 0)
                {
                    int num = accountList.Count;
                    for (int i = 0; i < num; i++)
                    {
                        settingController.DeleteBidRecord(accountList[i].Accid);
                    }
                }
                string text = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\htmls";
                if (Directory.Exists(text))
                {
                    Directory.Delete(text, true);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        public void HideBidCheckItem()
        {
            this.chk_delBidHist.Visible = false;
            this.panelControl2.Height = 52;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.backgroundPanel = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();            
            this.chk_delEdit = new DevExpress.XtraEditors.CheckEdit();
            this.chk_delTrackHist = new DevExpress.XtraEditors.CheckEdit();
            this.chk_delBidHist = new DevExpress.XtraEditors.CheckEdit();
            this.btn_del = new DevExpress.XtraEditors.SimpleButton();
            this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.backgroundPanel.BeginInit();
            this.backgroundPanel.SuspendLayout();
            this.panelControl2.BeginInit();
            this.panelControl2.SuspendLayout();
            this.chk_delEdit.Properties.BeginInit();
            this.chk_delTrackHist.Properties.BeginInit();
            this.chk_delBidHist.Properties.BeginInit();
            base.SuspendLayout();
            this.backgroundPanel.Appearance.BackColor = Color.White;
            this.backgroundPanel.Appearance.Options.UseBackColor = true;
            this.backgroundPanel.BorderStyle = BorderStyles.NoBorder;
            this.backgroundPanel.Controls.Add(this.panelControl2);            
            this.backgroundPanel.Controls.Add(this.btn_del);
            this.backgroundPanel.Controls.Add(this.btn_cancel);
            this.backgroundPanel.Dock = DockStyle.Fill;
            this.backgroundPanel.Location = new Point(0, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new Size(278, 149);
            this.backgroundPanel.TabIndex = 0;
            this.panelControl2.Appearance.BackColor = Color.White;
            this.panelControl2.Appearance.BorderColor = Color.FromArgb(130, 135, 144);
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.Appearance.Options.UseBorderColor = true;
            this.panelControl2.BorderStyle = BorderStyles.Simple;          
            this.panelControl2.Controls.Add(this.chk_delEdit);            
            this.panelControl2.Controls.Add(this.chk_delTrackHist);           
            this.panelControl2.Controls.Add(this.chk_delBidHist);          

            this.panelControl2.Location = new Point(8, 24);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(263, 76);
            this.panelControl2.TabIndex = 5;
         
            this.chk_delEdit.Dock = DockStyle.Top;
            this.chk_delEdit.Location = new Point(2, 50);
            this.chk_delEdit.Name = "chk_delEdit";
            this.chk_delEdit.Properties.Appearance.Font = new Font("微软雅黑", 10f);
            this.chk_delEdit.Properties.Appearance.Options.UseFont = true;
            this.chk_delEdit.Properties.Caption = "物料上传记录";
            this.chk_delEdit.Size = new Size(259, 24);
            this.chk_delEdit.TabIndex = 8;
            this.chk_delEdit.CheckStateChanged += new EventHandler(this.chk_delEdit_CheckStateChanged);
            this.chk_delTrackHist.Dock = DockStyle.Top;
            this.chk_delTrackHist.Location = new Point(2, 26);
            this.chk_delTrackHist.Name = "chk_delTrackHist";
            this.chk_delTrackHist.Properties.Appearance.Font = new Font("微软雅黑", 10f);
            this.chk_delTrackHist.Properties.Appearance.Options.UseFont = true;
            this.chk_delTrackHist.Properties.Caption = "添加追踪代码记录";
            this.chk_delTrackHist.Size = new Size(259, 24);
            this.chk_delTrackHist.TabIndex = 7;
            this.chk_delTrackHist.CheckStateChanged += new EventHandler(this.chk_delTrackHist_CheckStateChanged);
            this.chk_delBidHist.Dock = DockStyle.Top;
            this.chk_delBidHist.Location = new Point(2, 2);
            this.chk_delBidHist.Name = "chk_delBidHist";           
            this.chk_delBidHist.Properties.Appearance.Font = new Font("微软雅黑", 10f);
            this.chk_delBidHist.Properties.Appearance.Options.UseFont = true;
            this.chk_delBidHist.Properties.Caption = "竞价记录";
            this.chk_delBidHist.Size = new Size(259, 24);
            this.chk_delBidHist.TabIndex = 6;
            this.chk_delBidHist.CheckStateChanged += new EventHandler(this.chk_delBidHist_CheckStateChanged);
            this.btn_del.Appearance.BackColor = Color.FromArgb(13, 120, 198);
            this.btn_del.Appearance.BorderColor = Color.FromArgb(6, 89, 151);
            this.btn_del.Appearance.Font = new Font("微软雅黑", 10f);
            this.btn_del.Appearance.ForeColor = Color.White;
            this.btn_del.Appearance.Options.UseBackColor = true;
            this.btn_del.Appearance.Options.UseBorderColor = true;
            this.btn_del.Appearance.Options.UseFont = true;
            this.btn_del.Appearance.Options.UseForeColor = true;
            this.btn_del.ButtonStyle = BorderStyles.UltraFlat;
            this.btn_del.Enabled = false;
            this.btn_del.Location = new Point(115, 113);
            this.btn_del.Name = "btn_del";
            this.btn_del.Size = new Size(75, 25);
            this.btn_del.TabIndex = 4;
            this.btn_del.Text = "删除";
            this.btn_del.Click += new System.EventHandler(this.btn_del_Click);
            this.btn_cancel.Appearance.Font = new Font("微软雅黑", 10f);
            this.btn_cancel.Appearance.Options.UseFont = true;
            this.btn_cancel.ButtonStyle = BorderStyles.HotFlat;
            this.btn_cancel.Location = new Point(196, 113);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(75, 25);
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            base.Appearance.BackColor = Color.White;
            base.Appearance.Font = new Font("微软雅黑", 10f);
            base.Appearance.Options.UseBackColor = true;
            base.Appearance.Options.UseFont = true;
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(278, 149);
            base.ControlBox = false;
            base.Controls.Add(this.backgroundPanel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmDelHist";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "删除操作记录";
            this.backgroundPanel.EndInit();
            this.backgroundPanel.ResumeLayout(false);
            this.panelControl2.EndInit();
            this.panelControl2.ResumeLayout(false);
            this.chk_delEdit.Properties.EndInit();
            this.chk_delTrackHist.Properties.EndInit();
            this.chk_delBidHist.Properties.EndInit();
            base.ResumeLayout(false);
        }
    }
}
