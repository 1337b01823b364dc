/*
 * Backs the general settings page: a history retention choice and a button that opens the history
 * delete dialog. Init copies BaseAppSetting's KeepHistroyFileLimitedTime into the radio group, and
 * Save writes the selection back as a string, so Init should run first.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TeltaLix;
using JaldaTix.Forms.BizForms.Common;

namespace JaldaTix.Controls.BizControls.CommonControls
{
    /// <summary>
    /// 设置-常规 处理类
    /// </summary>
    public partial class SettingCommonControl : XtraUserControl
    {
        public SettingCommonControl()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  初始化本控件
        /// </summary>
        public void Init()
        {
            BaseAppSetting setting = BaseAppSetting.GetInstance();
            rdo_histKeepTime.EditValue = setting.KeepHistroyFileLimitedTime;
        }

        private void btn_delHist_Click(object sender, EventArgs e)
        {
            FrmDelHist frm = new FrmDelHist();
            // Opens FrmDelHist modally; the handler returns only after the dialog closes.
            frm.ShowDialog();
        }

        public void Save()
        {
            BaseAppSetting setting = BaseAppSetting.GetInstance();
            setting.KeepHistroyFileLimitedTime = rdo_histKeepTime.EditValue.ToString();
        }

    }
}
