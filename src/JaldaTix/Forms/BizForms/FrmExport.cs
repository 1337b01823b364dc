/*
 * Lets the user pick one account and one export level, then hands the export to a controller that
 * runs on a background STA thread. FrmExport_Shown fills the account combo, and
 * radio_CheckedChanged shows or hides the cost-date label whenever the level or account changes.
 * btnExport_Click locks the inputs, matches the chosen account, builds a save dialog for the
 * level, and starts the controller that fits the account's SE value. adec_ExportCompleted unlocks
 * the form and closes it. isUserCancel is shared by every step and blocks closing while an export
 * is in flight.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using NorraTor.DDL;
using NorraTor.RENTETIX;
using NorraTor.Entity;
using NorraTor.Function;
using TeltaLix;
using TeltaLix.Editor;
using SpreadsheetGear;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace JaldaTix.Forms.BizForms
{
    /// <summary>
    /// 导出账户数据
    /// </summary>
    public partial class FrmExport : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 推广计划数据集
        /// </summary>
        private DataView planDataView = null;
        /// <summary>
        /// 单元数据集
        /// </summary>
        private DataView groupDataView = null;
        /// <summary>
        /// 关键词数据集
        /// </summary>
        private DataView keywordDataView = null;
        /// <summary>
        /// 创意数据集
        /// </summary>
        private DataView ideaDataView = null;
        /// <summary>
        /// Mirrors rdoLocalData.Checked and starts false because the "not contain" radio is checked
        /// in the designer. It is passed to the controller and to the business log.
        /// </summary>
        private bool isContainLocalDelData = false;
        /// <summary>
        /// Set from the matched account on every export click, then used in the file name, by the
        /// controller and in the business log.
        /// </summary>
        private string accName = "";
        /// <summary>
        /// 准备线程
        /// </summary>
        private Thread prepareThread = null;
        private struct strFromEnd
        {
            public int from, end;
        }
        /// <summary>
        /// 取消标志位
        /// </summary>
        private bool isUserCancel = true;
        /// <summary>
        /// 导出的粒度级别
        /// </summary>
        private TeltaLix.Level exportLevel = Level.Account;
        /// <summary>
        /// 当前账户的消费起始日期
        /// </summary>
        private DateTime curAccStartCostDate = DateTime.MinValue;
        /// <summary>
        /// 当前账户的消费结束日期
        /// </summary>
        private DateTime curAccEndCostDate = DateTime.MinValue;
        /// <summary>
        /// Write-only, and read only by radio_CheckedChanged. Until both dates are set to something
        /// other than MinValue or MaxValue, the cost-date label never appears.
        /// </summary>
        public DateTime CurAccStartCostDate
        {
            set { this.curAccStartCostDate = value; }
        }
        public DateTime CurAccEndCostDate
        {
            set { this.curAccEndCostDate = value; }
        }
        public FrmExport()
        {
            InitializeComponent();
            // The designer texts carry a "{0}" placeholder that is filled with the configured unit
            // name here. Once formatted, the text has no placeholder left.
            this.rdoUnit.Text = string.Format(this.rdoUnit.Text, BaseGlobalData.GetInstance().AGUIConfig.UnitName);
            this.labelControl1.Text = string.Format(this.labelControl1.Text, BaseGlobalData.GetInstance().AGUIConfig.UnitName);
            // rdoPhone and rdoImage start hidden in the designer, and this reveals them only for
            // config type 10. rdoSublink is already visible.
            if (TeltaLix.BaseGlobalData.GetInstance().AGUIConfig.ConfigType == 10)
            {
                this.rdoSublink.Visible = this.rdoPhone.Visible = this.rdoImage.Visible = true;
            }
            // Choosing another account decides again whether the cost-date label applies.
            this.accountListImgCbe.EditValueChanged += new EventHandler(this.radio_CheckedChanged);
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Closing stays blocked from here until isUserCancel is set back to true, by the
            // completion callback, by cancelling the save dialog, or by ResetExportState when no
            // export can start. Any new exit path must
            // reset it first, or FrmExport_FormClosing will refuse to close the form.
            this.isUserCancel = false;
            // Every choice is locked so the level, account or deleted-data flag cannot change
            // after the values are read below.
            this.btnExport.Enabled = false;
            this.accountListImgCbe.Enabled = false;
            this.rdoAccount.Enabled = false;
            this.rdoPlan.Enabled = false;
            this.rdoUnit.Enabled = false;
            this.rdoKeyword.Enabled = false;
            this.rdoIdea.Enabled = false;
            this.rdoImage.Enabled = false;
            this.rdoSublink.Enabled = false;
            this.rdoPhone.Enabled = false;
            this.rdoLocalNotContainDelData.Enabled = false;
            this.rdoLocalData.Enabled = false;
            this.ShowProgressPanel();
            this.progressPanel.Visible = true;
            ImageComboBoxItem selAccITem = this.accountListImgCbe.SelectedItem as ImageComboBoxItem;
            NorraTor.Entity.ZallaBexInfo selAcc = null;
            
            // Combo items hold each account's Accid as their value, so the match compares string
            // forms. There is no break, so with duplicate ids the last match wins.
            foreach (NorraTor.Entity.ZallaBexInfo accInfo in BaseGlobalData.GetInstance().AccountList)
            {
                if (accInfo.Accid.ToString() == selAccITem.Value.ToString())
                {
                    selAcc = accInfo;
                }
            }
            // No matching account means no export can start. Controls are restored and the dialog
            // stays open without showing a save dialog.
            if (selAcc == null)
            {
                this.ResetExportState();
                return;
            }
            this.accName = selAcc.Accname;
            string sLevel = string.Empty;
            // Each level gets its own filter and default name. Account exports offer CSV, and the
            // rest offer .xlsx first. The first five levels stamp a 14-digit date-time, while
            // image, sublink and phone stamp only the 8-digit date.
            SaveFileDialog sfd = new SaveFileDialog();
            if (this.rdoAccount.Checked)
            {
                this.exportLevel = Level.Account;
                sfd.Filter = "*.csv|";
                sfd.FileName = string.Format("{0}_账户_{1}", accName, DateTime.Now.ToString("yyyyMMddHHmmss"));
                sLevel = "Account";
            }
            else if (this.rdoPlan.Checked)
            {
                this.exportLevel = Level.Plan;
                sfd.Filter = "Excel(*.xlsx)|*.xlsx|Excel(*.xls)|*.xls";
                sfd.FileName = string.Format("{0}_推广计划_{1}", accName, DateTime.Now.ToString("yyyyMMddHHmmss"));
                sLevel = "Plan";
            }
            else if (this.rdoUnit.Checked)
            {
                this.exportLevel = Level.Unit;
                sfd.Filter = "Excel(*.xlsx)|*.xlsx|Excel(*.xls)|*.xls";
                // The argument order makes the name account_unitName_timestamp, because {2} is the
                // unit name and comes before {1}.
                sfd.FileName = string.Format("{0}_{2}_{1}", accName, DateTime.Now.ToString("yyyyMMddHHmmss"), BaseGlobalData.GetInstance().AGUIConfig.UnitName);
                sLevel = "Unit";
            }
            else if (this.rdoIdea.Checked)
            {
                this.exportLevel = Level.Idea;
                sfd.Filter = "Excel(*.xlsx)|*.xlsx|Excel(*.xls)|*.xls";
                sfd.FileName = string.Format("{0}_创意_{1}", accName, DateTime.Now.ToString("yyyyMMddHHmmss"));
                sLevel = "Idea";
            }
            else if (this.rdoKeyword.Checked)
            {
                this.exportLevel = Level.Keyword;
                sfd.Filter = "Excel(*.xlsx)|*.xlsx|Excel(*.xls)|*.xls";
                sfd.FileName = string.Format("{0}_关键词_{1}", accName, DateTime.Now.ToString("yyyyMMddHHmmss"));
                sLevel = "Keyword";
            }
            else if (this.rdoImage.Checked)
            {
                this.exportLevel = Level.Image;
                sfd.Filter = "Excel(*.xlsx)|*.xlsx|Excel(*.xls)|*.xls";
                sfd.FileName = string.Format("{0}_图片_{1}", accName, DateTime.Now.ToString("yyyyMMdd"));
                sLevel = "Image";
            }
            else if (this.rdoSublink.Checked)
            {
                this.exportLevel = Level.Sublink;
                sfd.Filter = "Excel(*.xlsx)|*.xlsx|Excel(*.xls)|*.xls";
                sfd.FileName = string.Format("{0}_子链_{1}", accName, DateTime.Now.ToString("yyyyMMdd"));
                sLevel = "Sublink";
            }
            else if (this.rdoPhone.Checked)
            {
                this.exportLevel = Level.Phone;
                sfd.Filter = "Excel(*.xlsx)|*.xlsx|Excel(*.xls)|*.xls";
                sfd.FileName = string.Format("{0}_电话直呼_{1}", accName, DateTime.Now.ToString("yyyyMMdd"));
                sLevel = "Phone";
            }

            if ((sfd.ShowDialog()) == DialogResult.OK)   //选择OK之后执行
            {
                // SE 1 and SE 10 each get their own controller. Both receive the completion
                // callback, name, path, deleted-data flag and level, and then run Prepare_Export
                // with selAcc on a new thread. SetApartmentState has to come before Start, because
                // .NET rejects it once the thread is running.
                if (selAcc.SE == 1)
                {
                    AccDataExportController adec = new AccDataExportController();
                    adec.ExportCompleted += new ExportCompletedDelegate(adec_ExportCompleted);
                    adec.AccName = this.accName;
                    adec.SaveFileName = sfd.FileName;
                    adec.IsContainLocDelData = this.isContainLocalDelData;
                    adec.ExportLevel = exportLevel;
                    adec.AccType = AccDataExportController.AccountType.Baidu;
                    this.prepareThread = new Thread(new ParameterizedThreadStart(adec.Prepare_Export));
                    this.prepareThread.SetApartmentState(ApartmentState.STA);
                    this.prepareThread.Start(selAcc);
                    // The log is written as soon as the thread starts, so it records the request
                    // and not the outcome.
                    this.WriteBusinessLog(sLevel);
                }
                else if (selAcc.SE == 10)
                {
                    AccDataExportController4Qihoo adec = new AccDataExportController4Qihoo();
                    // Cost data is included only when the label is visible. That needs a
                    // non-account level, the current account selected, and both cost dates valid.
                    adec.IsContainCostData = this.lblCostDate.Visible;
                    adec.ExportCompleted += new ExportCompletedDelegate(adec_ExportCompleted);
                    adec.AccName = this.accName;
                    adec.SaveFileName = sfd.FileName;
                    adec.IsContainLocDelData = this.isContainLocalDelData;
                    adec.ExportLevel = exportLevel;
                    adec.AccType = AccDataExportController4Qihoo.AccountType.QiHu;
                    this.prepareThread = new Thread(new ParameterizedThreadStart(adec.Prepare_Export));
                    this.prepareThread.SetApartmentState(ApartmentState.STA);
                    this.prepareThread.Start(selAcc);
                    this.WriteBusinessLog(sLevel);
                }
                else
                {
                    // Other SE values start nothing. The form is unlocked but left open, unlike
                    // the cancel path below.
                    this.ResetExportState();
                }
            }
            else//如果点击的是保存对话框的取消按钮；
            {
                //将界面恢复到初始状态
                this.ResetExportState();
                // Cancelling the save dialog closes the whole dialog rather than returning to it.
                // ResetExportState sets isUserCancel to true just above so that FormClosing lets the close
                // through.
                this.Close();
            }
        }

        /// <summary>
        /// Invoke runs the body on the form's UI thread, whichever thread raises the event. The
        /// reset must come before Close, because it sets isUserCancel back to true and
        /// FrmExport_FormClosing would otherwise cancel the close.
        /// </summary>
        private void adec_ExportCompleted()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                this.ResetExportState();
                this.Close();
            }));
        }
        /// <summary>
        /// Exceptions are caught and sent to CLLog, so a logging failure cannot disturb the export
        /// thread that has already been started.
        /// </summary>
        private void WriteBusinessLog(string level)
        {
            try
            {
                Dictionary<string, string> lstParam = new Dictionary<string, string>();
                lstParam.Add("accname", this.accName);
                lstParam.Add("level", level);
                lstParam.Add("containsDeletedData", this.isContainLocalDelData.ToString());
                BralaRio.BusinessLog.LogInfo("JaldaTix.Forms.BizForms.FrmExport", "btnExport_Click", "A03013", lstParam);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Undoes the lock taken in btnExport_Click and hides the progress panel. It is also where
        /// isUserCancel becomes true again, which lets the form close.
        /// </summary>
        private void ResetExportState()
        {
            this.accountListImgCbe.Enabled = true;
            this.rdoAccount.Enabled = true;
            this.rdoPlan.Enabled = true;
            this.rdoUnit.Enabled = true;
            this.rdoKeyword.Enabled = true;
            this.rdoIdea.Enabled = true;
            this.rdoImage.Enabled = true;
            this.rdoSublink.Enabled = true;
            this.rdoPhone.Enabled = true;
            this.rdoLocalNotContainDelData.Enabled = true;
            this.rdoLocalData.Enabled = true;
            this.btnExport.Enabled = true;
            this.progressPanel.Visible = false;
            this.isUserCancel = true;
        }

        /// <summary>
        /// Only this radio is wired, but both radios share pnlRdo. Checking rdoLocalData unchecks
        /// this one and raises the event, which then sets the flag to true.
        /// </summary>
        private void rdoLocalNotContainDelData_CheckedChanged(object sender, EventArgs e)
        {
            this.isContainLocalDelData = this.rdoLocalData.Checked;
        }
        /// <summary>
        /// Any close, including the title-bar button, is refused while an export is in progress.
        /// </summary>
        private void FrmExport_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.isUserCancel == false)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// The progress panel is shown through Invoke, which runs synchronously when called from
        /// the UI thread.
        /// </summary>
        private void ShowProgressPanel()
         {
            this.Invoke(new MethodInvoker(() =>
            {
                this.progressPanel.Visible = true;
            }));
        }
        /// <summary>
        /// Replaces the designer's placeholder item with one item per account and selects the
        /// first. If the account list is empty, the placeholder with value "1" stays, so the export
        /// click finds no match and resets.
        /// </summary>
        private void FrmExport_Shown(object sender, EventArgs e)
        {
            List<NorraTor.Entity.ZallaBexInfo> listAcc = BaseGlobalData.GetInstance().AccountList;
            if (listAcc.Count > 0)
            {
                ImageComboBoxItem[] items = new ImageComboBoxItem[listAcc.Count];
                for (int i = 0; i < listAcc.Count; i++)
                {
                    // The value stored is Accid, which btnExport_Click compares by its string
                    // form.
                    items[i] = new ImageComboBoxItem(listAcc[i].Accname, listAcc[i].Accid, -1);
                }
                this.accountListImgCbe.Properties.Items.Clear();
                this.accountListImgCbe.Properties.Items.AddRange(items);
                this.accountListImgCbe.EditValue = listAcc[0].Accid;
            }
        }

        /// <summary>
        /// Also runs when the account changes, and on a switch it fires for both the unchecked and
        /// the newly checked radio. The label is shown only for non-account levels, when the combo
        /// text equals the current account's name.
        /// </summary>
        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoAccount.Checked)
            {
                this.lblCostDate.Visible = false;
            }
            else if (this.accountListImgCbe.Text == BaseGlobalData.GetInstance().CurrentAccountInfo.Accname)
            {
                // The label is placed one pixel below the checked radio. For example, rdoPlan.Top
                // 119 gives 120, the label's designer position, and rdoUnit.Top 142 gives 143.
                int toTop = 0;
                if (this.rdoPlan.Checked)
                {
                    toTop = this.rdoPlan.Top + 1;
                }
                else if (this.rdoUnit.Checked)
                {
                    toTop = this.rdoUnit.Top + 1;
                }
                else if (this.rdoKeyword.Checked)
                {
                    toTop = this.rdoKeyword.Top + 1;
                }
                else if (this.rdoIdea.Checked)
                {
                    toTop = this.rdoIdea.Top + 1;
                }
                // MinValue is the fields' default and MaxValue is also treated as unset, so both
                // dates must be real before the label is shown.
                if (this.curAccStartCostDate != DateTime.MinValue && this.curAccStartCostDate != DateTime.MaxValue && this.curAccEndCostDate != DateTime.MinValue && this.curAccEndCostDate != DateTime.MaxValue)
                {
                    // After the first format the text has no placeholders left, so later calls
                    // keep showing the dates filled in the first time.
                    this.lblCostDate.Text = string.Format(this.lblCostDate.Text, this.curAccStartCostDate.ToString("yyyy/MM/dd"), this.curAccEndCostDate.ToString("yyyy/MM/dd"));
                    this.lblCostDate.Top = toTop;
                    this.lblCostDate.Visible = true;
                }
            }
            else
            {
                this.lblCostDate.Visible = false;
            }
        }
    }
}
