/*
 * A settings dialog that puts the bid, editor and operation-log setting controls on three tabs and
 * saves them together. The constructor picks the starting tab and initializes the editor control.
 * Shown hides the media account link for some roles, then initializes all three controls. OK saves
 * each control, copies the bid control's default-max-bid flag, persists through SettingController,
 * writes a business log listing the rival sites, and closes with OK. The two links open the same
 * web page with account values, differing only in subResourceId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TeltaLix;
using TeltaLix.Common;
using NorraTor.Common;
using NorraTor.Function;
using JaldaTix.Controls.BizControls.BidControls;
using JaldaTix.Controls.BizControls.EditorControls;
using JaldaTix.Controls.BizControls.CommonControls;
using BralaRio;
using System.Text;
using AGBaseUtils.Utils;

namespace JaldaTix.Forms.BizForms.Common
{
    public partial class FrmAppSetting : XtraForm
    {
        /// <summary>
        /// Any value other than Bid, including Edit and its alias MethubPro, opens the dialog on
        /// the editor page.
        /// </summary>
        public enum Option
        {
            Bid,
            Edit,
            // The names the edit page's settings button and the rival link open the dialog with.
            MethubPro = Edit, BidRival = Bid
        }

        /// <summary>
        /// 是否删除系统默认最高出价
        /// </summary>
        public bool IsDefaultMaxBidModified
        {
            get { return isDefaultMaxBidModified; }
        }
        /// <summary>
        /// Set only in btnOK_Click, so it stays false when the dialog is cancelled.
        /// </summary>
        bool  isDefaultMaxBidModified=false;


        /// <summary>
        /// The caller's option only chooses the first visible tab; the other tabs remain reachable.
        /// </summary>
        public FrmAppSetting(Option option)
        {
            InitializeComponent();

            //初始标签页
            if (option == Option.Bid)
            {
                tc_main.SelectedTabPage = page_bid;
            }
            else
            {
                tc_main.SelectedTabPage = page_editor;
            }
            settingEditorControl1.Init();
            linklabelSettings.MouseEnter += linklabelSettings_MouseEnter;
            linklabelSettings.MouseLeave += linklabelSettings_MouseLeave;
            linkManageBaiduAcc.MouseEnter += linkManageBaiduAcc_MouseEnter;
            linkManageBaiduAcc.MouseLeave += linkManageBaiduAcc_MouseLeave;
        }

        #region 自定义事件

        void linkManageBaiduAcc_MouseEnter(object sender, EventArgs e)
        {
            // Both link texts are six characters long, so LinkArea(0, 6) turns the whole label
            // into a link while the pointer is over it. Leaving resets it to an empty area so the
            // label looks like plain text.
            this.linkManageBaiduAcc.LinkArea = new LinkArea(0, 6);
        }
        void linkManageBaiduAcc_MouseLeave(object sender, EventArgs e)
        {
            this.linkManageBaiduAcc.LinkArea = new LinkArea(0, 0);
        }

        void linklabelSettings_MouseEnter(object sender, EventArgs e)
        {
            this.linklabelSettings.LinkArea = new LinkArea(0, 6);
        }
        void linklabelSettings_MouseLeave(object sender, EventArgs e)
        {
            this.linklabelSettings.LinkArea = new LinkArea(0, 0);
        }

        #endregion

        #region 事件处理

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 窗体显示完成后执行加载逻辑
        /// </summary>
        private void FrmAppSetting_Shown(object sender, EventArgs e)
        {
            // Exceptions are only logged, so if an earlier Init throws, the controls after it stay
            // uninitialized and the dialog still shows.
            try
            {
                
                  {
                    // Accounts with RoleID 4 or 5 don't see the media account link.
                    if (UserInfoHelper.GetInstance().Account.RoleID == 5 || UserInfoHelper.GetInstance().Account.RoleID == 4)
                    {
                         this.linkManageBaiduAcc.Visible = false;
                    }

                    settingBidControl1.Init();
                    settingEditorControl1.Init();
                    settingCommonControl1.Init();
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        //链接账户管理
        private void linklabelSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The key is the CID, an underscore and today's date as yyyyMMdd, all passed through
            // JaldeTia.Encrypt, so the link value changes each day.
            string strUrl = string.Format("http://portal.example/View/LoginToPage.aspx?userName={0}&password={1}&cid={2}&masterResourceId=12&subResourceId=118&key={3}",
                    JaldeTia.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.UserID),
                    JaldeTia.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.PassWord),
                    UserInfoHelper.GetInstance().Account.UserCID,
                    JaldeTia.Encrypt(UserInfoHelper.GetInstance().Account.UserCID + "_" + DateTime.Now.ToString("yyyyMMdd")));
            CommonFunc.GetInstance().ForwardToWeb(strUrl);
        }

        //链接百度账户管理
        private void linkManageBaiduAcc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strUrl = string.Format("http://portal.example/View/LoginToPage.aspx?userName={0}&password={1}&cid={2}&masterResourceId=12&subResourceId=61&key={3}",
                           JaldeTia.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.UserID),
                           JaldeTia.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.PassWord),
                           UserInfoHelper.GetInstance().Account.UserCID,
                           JaldeTia.Encrypt(UserInfoHelper.GetInstance().Account.UserCID + "_" + DateTime.Now.ToString("yyyyMMdd")));
            CommonFunc.GetInstance().ForwardToWeb(strUrl);
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //保存竞价设置
            settingBidControl1.Save();
            //保存编辑器设置
            settingEditorControl1.Save();
            //保存操作记录设置
            settingCommonControl1.Save();
            // Read after the bid control's Save so the flag reflects what was just saved.
            isDefaultMaxBidModified = settingBidControl1.IsDefaultMaxBidModified;
            //保存到配置文件
            var commonSettingCtrl = new SettingController();
            // If any Save above throws, the exception leaves this handler before persisting,
            // logging or setting DialogResult, so the dialog stays open.
            commonSettingCtrl.SaveSettingInfos();

            WriteBusinessLog();
            DialogResult = DialogResult.OK;
        }

        void WriteBusinessLog()
        {
            try
            {
                StringBuilder competeSiteSB = new StringBuilder();
                // Joins the rivals with commas and trims the trailing one, so rivals a and b log
                // "a,b" and an empty list logs an empty string. A null list throws inside the try
                // and is only logged.
                foreach (var site in BaseAppSetting.GetInstance().RivalList)
                {
                    competeSiteSB.Append(site + ",");
                }
                Dictionary<string, string> logCustomProp = new Dictionary<string, string>();
                logCustomProp.Add("competeSite", competeSiteSB.ToString().TrimEnd(new char[] { ',' }));
                BusinessLog.LogInfo("JaldaTix.Forms.BizForms.Common.FrmAppSetting", "btnOK_Click", "A03009", logCustomProp);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        #endregion

        #region 私有/保护方法

        /// <summary>
        /// 是否已经设置了排名监测的竞争对手
        /// </summary>
        public bool IsRivalsSet
        {
            // True only when the rival list exists and has at least one entry.
            get
            {
                BaseAppSetting as_RankSetting = BaseAppSetting.GetInstance();
                if (as_RankSetting.RivalList != null && as_RankSetting.RivalList.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion

    }
}
