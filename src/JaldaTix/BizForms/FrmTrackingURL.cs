/*
 * Lets the user pick media accounts, then runs one TrackingURLControl per picked account and shows
 * their progress on a second tab page whose header is hidden. The Load handler fills and checks
 * the account list. The start button builds the controls into pnlControl, starts the Start worker
 * thread and switches pages. Start begins controls one at a time, up to iCount running at once,
 * and each control's Finished event calls TrackingControl_Finished, which frees a slot and, once
 * every control has ended, runs setControlText on the UI thread. The text of btnNext drives every
 * step: selectedTabPage reads it, and both the cancel path and the completion path rewrite it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using System.Linq;
using System.Drawing;

using DevExpress.XtraEditors;

using AGBaseUtils.Utils;
using JaldaTix.Controls;
using NorraTor.Entity;
using JaldaTix.Tools;
using JaldaTix.Forms.BizForms.Common;
using AGBaseEntity.Entity;
using JaldaTix.Forms.BizForms;
using NorraTor.Function;
using NorraTor.RENTETIX;
using TeltaLix;
using BralaRio;
using NorraTor.Common;

namespace JaldaTix.BizForms
{
    public class FrmTrackingURL : DevExpress.XtraEditors.XtraForm
    {
        public FrmTrackingURL()
        {
            InitializeComponent();
        }

        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage firstTabPage;
        private DevExpress.XtraTab.XtraTabPage secondTabPage;
        private SimpleButton btnCheckhistory;
        private SimpleButton btnNext;
        private CheckAccountList checkAccount;
        private LabelControl labelControl1;
        private Panel pnlControl;
        private LabelControl lblProgress;
        private Label lblPnl;
        private SimpleButton simpleButton1;
        /// <summary>
        /// Index in pnlControl.Controls of the next control Start will look at. Only Start changes
        /// it, by incrementing it, and nothing here resets it.
        /// </summary>
        private int iIndex = 0;
        /// <summary>
        /// Count of controls started but not yet reported as finished. The worker thread raises it
        /// and TrackingControl_Finished lowers it.
        /// </summary>
        private int iNowCount = 0;
        /// <summary>
        /// This is the number of controls allowed to run at once. With 1, accounts are processed
        /// strictly in order.
        /// </summary>
        private int iCount = 1;
        private Thread thread = null;
        private bool isRefreshed = false;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Start sets this to true as soon as the worker runs, so it stays false only if the start
        /// step was never taken.
        /// </summary>
        public bool IsRefreshed
        {
            get
            {
                return isRefreshed;
            }
        }

        private void FrmTrackingURL_Load(object sender, EventArgs e)
        {
            // The list is filled from getAccInfo and every item is checked, so the form opens with
            // all offered accounts selected.
            checkAccount.DataSource = getAccInfo();
            checkAccount.SetCheckedAll();
            // The handler is subscribed after SetCheckedAll, so any event raised by that call does
            // not reach it.
            checkAccount.CheckedEvent += new CheckEventHandler(checkAccountList_CheckedEvent);
        }
        private void FrmTrackingURL_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The button text is the only state flag: "开始", then "取消" while uploading, then
                // "完成". These strings must match selectedTabPage.
                if (btnNext.Text == "取消")
                {
                    // This returns false when the user declines or an error occurs, so the form
                    // stays open while an upload is still running.
                    if (!CheckCancelDownLoading())
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and the close goes ahead, since e.Cancel was not set.
                CLLog.Error(ex.Message, ex);
            }
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            selectedTabPage(btnNext.Text);
        }
        private void btnCheckhistory_Click(object sender, EventArgs e)
        {
            // The record dialog is modal, so this form waits until it closes.
            FrmAppRecord frm = new FrmAppRecord(FrmAppRecord.RecordTab.Tracking);
            frm.ShowDialog();
        }
        private void xtraTabControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The tab header is hidden. Swallowing the arrow keys stops the user from switching
            // pages by keyboard.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Applies the active style and enables btnNext when checkAccount.Check is true; otherwise
        /// it applies the disabled style and disables the button.
        /// </summary>
        private void checkAccountList_CheckedEvent()
        {
            bool check = checkAccount.Check;
            if (check)
            {
                CommonFunc.GetInstance().ChangeButtonStyle(btnNext, true);
            }
            else
            {
                CommonFunc.GetInstance().ChangeButtonDisableStyle(btnNext);
            }
            btnNext.Enabled = check;
        }
      
        /// <summary>
        /// Dispatches on the button's current text, and any text other than the three known values
        /// does nothing.
        /// </summary>
        private void selectedTabPage(string btnName)
        {
            if (btnName == "开始")
            {
                // AddControl fills pnlControl before the worker starts. Start reads the panel's
                // control count on each pass, so an empty panel ends the worker at once.
                AddControl();
                thread = new Thread(Start);
                // A background thread does not keep the process alive after the form and
                // application exit.
                thread.IsBackground = true;
                thread.Start();
                xtraTabControl.SelectedTabPage = secondTabPage;
            }
            else if (btnName == "取消")
            {
                // The result is not used here. On OK the form closes through DialogResult, and on
                // Cancel nothing changes.
                CheckCancelDownLoading();
            }
            else if (btnName == "完成")
            {
                this.Close();
            }
        }
        /// <summary>
        /// Replaces the panel's contents with one TrackingURLControl per checked account, in list
        /// order. Each control's Finished event is hooked before the worker can start that control.
        /// </summary>
        private void AddControl()
        {
            List<ZallaBexInfo> lsAccount = checkAccount.CheckedItems;
            try
            {
                // If no account is checked, the panel and the button text are left unchanged.
                if (lsAccount.Count > 0)
                {
                    this.btnNext.Text = "取消";
                    CommonFunc.GetInstance().ChangeButtonStyle(btnNext, false);
                    pnlControl.Controls.Clear();
                    StringBuilder strValue = new StringBuilder();
                    for (int i = 0; i < lsAccount.Count; i++)
                    {
                        ZallaBexInfo account = lsAccount[i];
                        TrackingURLControl urlControl = new TrackingURLControl();
                        urlControl.AccountInfo = account;
                        if (i == 0)
                        {
                            // Rows are stacked with a 3 px gap below an 8 px top margin. With a
                            // control height of 40, rows sit at y = 8, 51 and 94.
                            urlControl.Location = new Point(10, i * urlControl.Height + 8);
                        }
                        else
                        {
                            urlControl.Location = new Point(10, i * (urlControl.Height + 3) + 8);
                        }
                        // Start relies on this handler to give back a running slot once a control
                        // reports completion.
                        urlControl.Finished += new AGEvents.FinishedEventHandler(TrackingControl_Finished);
                        pnlControl.Controls.Add(urlControl);
                        // The names are joined for the log, and the trailing comma is trimmed:
                        // "a,b," becomes "a,b".
                        strValue.AppendFormat("{0},", account.Accname);
                    }
                    Dictionary<string, string> dicParams = new Dictionary<string, string>()
                    {
                        {"accname",strValue.ToString().TrimEnd(',')}
                    };
                    BusinessLog.LogInfo("JaldaTix.BizForms.FrmTrackingURL", "AddControl", "A03016", dicParams);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("AddControl()时发生错误！", ex);
            }
        }
        /// <summary>
        /// This may run off the UI thread, so the button change is marshalled with Invoke. It fires
        /// only once every control reports Failed or Finished.
        /// </summary>
        public void TrackingControl_Finished(bool b)
        {
            System.Windows.Forms.MethodInvoker method = null;
            // Lowering the count lets the Start loop, which polls every 500 ms, begin the next
            // Waiting control.
            iNowCount--;
            int count = 0;
            // Counts the controls in an end state. For example, with three controls, the handler
            // call made for the third control to end sees a count of 3 and switches the form to
            // its finished state.
            foreach (TrackingURLControl urlControl in pnlControl.Controls)
            {
                if (urlControl.Status == TrackingStatus.Failed || urlControl.Status == TrackingStatus.Finished)
                {
                    count++;
                }
            }
            if (pnlControl.Controls.Count == count)
            {
                if (method == null)
                    method = delegate()
                    {
                        setControlText();
                    };
                // Invoke blocks the calling thread until setControlText has run on the UI thread.
                this.Invoke(method);
            }
        }
        /// <summary>
        /// Runs on the worker thread created in selectedTabPage, and reads pnlControl.Controls and
        /// each control's Status from that thread.
        /// </summary>
        private void Start()
        {
            // The API cache is cleared once per run, before any control starts.
            NorraTor.RENTETIX.AGAPICache.ClearAPIsCache();
            TrackingURLControl conTrol = null;
            // This is set as soon as the run starts, whether or not any account succeeds.
            isRefreshed = true;
            // The worker starts one control at a time. iNowCount counts running controls and is
            // lowered in TrackingControl_Finished. While it is at iCount the loop polls every 500
            // ms. The loop ends once every control has been started, not when all have finished.
            while (iIndex < this.pnlControl.Controls.Count)
            {
                if (iNowCount < iCount)
                {
                    if (this.pnlControl.Controls[iIndex] is TrackingURLControl)
                    {
                        conTrol = this.pnlControl.Controls[iIndex] as TrackingURLControl;
                        // Only controls still Waiting are started. Any other control is skipped,
                        // but iIndex still advances past it.
                        if (conTrol.Status == AGBaseEntity.Entity.TrackingStatus.Waiting)
                        {
                            // Each call uses one of the iCount slots. For example, with iCount 1
                            // and three accounts, control 0 starts, then the loop sleeps in 500 ms
                            // steps until its Finished lowers iNowCount to 0, and only then does
                            // control 1 start.
                            conTrol.Init();
                            iNowCount++;
                        }
                    }
                    iIndex++;
                }
                else
                    Thread.Sleep(500);
            }
        }
        //取消上传
        private bool CheckCancelDownLoading()
        {
            bool res = false;
            try
            {
                string msg = "您确定要取消上传追踪代码吗？";
                SmbMessageBox agmessageBox = new SmbMessageBox();
                DialogResult dr = agmessageBox.Show(msg, "添加追踪", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    res = true;
                    // This is unhooked first so that closing through DialogResult below does not
                    // ask the question a second time.
                    this.FormClosing -= new FormClosingEventHandler(FrmTrackingURL_FormClosing);
                    foreach (TrackingURLControl urlControl in pnlControl.Controls)
                    {
                        if (urlControl.Status != AGBaseEntity.Entity.TrackingStatus.Finished && 
                            urlControl.Status != AGBaseEntity.Entity.TrackingStatus.Failed)
                        {
                            // Controls already Finished or Failed keep their result, while the
                            // rest show the cancelled text and image.
                            urlControl.SetCancleDownLoadMsg("已取消", "DownLoadCancel.png");
                        }
                    }
                    setControlText();
                    // When the form is shown with ShowDialog, setting DialogResult closes it.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
                    
            catch (Exception ex)
            {
                CLLog.Error("FrmTrackingURL.CheckCancelDownLoading()时发生错误！", ex);
                res=false;
            }
            return res;
        }
        /// <summary>
        /// Puts the form in its finished state: the "完成" text makes the next click close the form,
        /// the history button appears and the progress label is updated. It is reached from the
        /// cancel path on the UI thread and through Invoke from TrackingControl_Finished.
        /// </summary>
        private void setControlText()
        {
            this.btnNext.Text = "完成";
            CommonFunc.GetInstance().ChangeButtonStyle(btnNext, true);
            this.btnCheckhistory.Visible = true;
            this.btnCheckhistory.Refresh();
            this.lblProgress.Text = "上传完成";
            // This forces the new button and label state to paint at once.
            Application.DoEvents();
        }
        /// <summary>
        /// Returns a new list of the current user's accounts that pass the Medias filter, in source
        /// order. The list may be empty.
        /// </summary>
        private List<ZallaBexInfo> getAccInfo()
        {
            List<ZallaBexInfo> accounts = new List<ZallaBexInfo>();
            foreach (ZallaBexInfo item in UserInfoHelper.GetInstance()
                                              .Account.CurUserAccountInfo)
            { 
                // Only accounts whose SE is one of the configured Medias are offered.
                if (!AppCommonSettingsHelper.GetInstance().Medias.Contains(item.SE))
                    continue;

                accounts.Add(item);
            }
            return accounts;
        }
        /// <summary>
        /// Opens the same record dialog on the Tracking tab as btnCheckhistory. Unlike
        /// btnCheckhistory, this button is visible from the start.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            new FrmAppRecord(FrmAppRecord.RecordTab.Tracking).ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two-page tab control with ShowTabHeader off, so pages change only when code
        /// sets SelectedTabPage. firstTabPage holds the account list, and secondTabPage holds the
        /// progress label and the panel. The buttons sit below the 1 px lblPnl divider at y 355.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.firstTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl1 = new LabelControl();
            this.checkAccount = new CheckAccountList();
            this.secondTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.pnlControl = new Panel();
            this.lblProgress = new LabelControl();
            this.lblPnl = new Label();
            this.btnCheckhistory = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.simpleButton1 = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.firstTabPage.SuspendLayout();
            this.secondTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl.Location = new Point(7, 10);
            this.xtraTabControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.xtraTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xtraTabControl.Margin = new Padding(0);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.firstTabPage;
            this.xtraTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl.Size = new Size(798, 342);
            this.xtraTabControl.TabIndex = 12;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.firstTabPage,
            this.secondTabPage});
            this.xtraTabControl.KeyDown += new KeyEventHandler(this.xtraTabControl_KeyDown);
            // 
            // firstTabPage
            // 
            this.firstTabPage.Appearance.PageClient.BackColor = Color.White;
            this.firstTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.firstTabPage.Controls.Add(this.labelControl1);
            this.firstTabPage.Controls.Add(this.checkAccount);
            this.firstTabPage.Margin = new Padding(0);
            this.firstTabPage.Name = "firstTabPage";
            this.firstTabPage.Size = new Size(798, 342);
            this.firstTabPage.Text = "firstTabPage";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new Font("微软雅黑", 10F);
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl1.Location = new Point(10, 10);
            this.labelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.labelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(168, 20);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "请选择您要上传的媒体账户";
            // 
            // checkAccount
            // 
            this.checkAccount.AutoScroll = true;
            this.checkAccount.BackColor = Color.White;
            this.checkAccount.Check = false;
            this.checkAccount.Location = new Point(13, 34);
            this.checkAccount.Name = "checkAccount";
            this.checkAccount.Size = new Size(774, 296);
            this.checkAccount.TabIndex = 0;
            // 
            // secondTabPage
            // 
            this.secondTabPage.Appearance.PageClient.BackColor = Color.White;
            this.secondTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.secondTabPage.Controls.Add(this.pnlControl);
            this.secondTabPage.Controls.Add(this.lblProgress);
            this.secondTabPage.Name = "secondTabPage";
            this.secondTabPage.Size = new Size(798, 342);
            this.secondTabPage.Text = "secondTabPage";
            // 
            // pnlControl
            // 
            this.pnlControl.Location = new Point(8, 30);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new Size(774, 297);
            this.pnlControl.TabIndex = 0;
            // 
            // lblProgress
            // 
            this.lblProgress.Appearance.Font = new Font("微软雅黑", 10F);
            this.lblProgress.Location = new Point(10, 10);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new Size(56, 20);
            this.lblProgress.TabIndex = 30;
            this.lblProgress.Text = "进度状态";
            // 
            // lblPnl
            // 
            this.lblPnl.BackColor = Color.LightGray;
            this.lblPnl.Location = new Point(0, 355);
            this.lblPnl.Name = "lblPnl";
            this.lblPnl.RightToLeft = RightToLeft.Yes;
            this.lblPnl.Size = new Size(810, 1);
            this.lblPnl.TabIndex = 28;
            // 
            // btnCheckhistory
            // 
            this.btnCheckhistory.AllowFocus = false;
            this.btnCheckhistory.Appearance.BackColor = Color.FromArgb(240, 240, 240);
            this.btnCheckhistory.Appearance.BorderColor = Color.FromArgb(160, 160, 160);
            this.btnCheckhistory.Appearance.Font = new Font("微软雅黑", 10F);
            this.btnCheckhistory.Appearance.Options.UseBackColor = true;
            this.btnCheckhistory.Appearance.Options.UseBorderColor = true;
            this.btnCheckhistory.Appearance.Options.UseFont = true;
            this.btnCheckhistory.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCheckhistory.Location = new Point(615, 365);
            this.btnCheckhistory.Name = "btnCheckhistory";
            this.btnCheckhistory.Size = new Size(108, 26);
            this.btnCheckhistory.TabIndex = 11;
            this.btnCheckhistory.Text = "查看上传记录";
            this.btnCheckhistory.Visible = false;
            this.btnCheckhistory.Click += new EventHandler(this.btnCheckhistory_Click);
            // 
            // btnNext
            // 
            this.btnNext.AllowFocus = false;
            this.btnNext.Appearance.BackColor = Color.FromArgb(13, 120, 198);
            this.btnNext.Appearance.Font = new Font("微软雅黑", 10F);
            this.btnNext.Appearance.ForeColor = Color.White;
            this.btnNext.Appearance.Options.UseBackColor = true;
            this.btnNext.Appearance.Options.UseFont = true;
            this.btnNext.Appearance.Options.UseForeColor = true;
            this.btnNext.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnNext.Location = new Point(729, 365);
            this.btnNext.LookAndFeel.SkinName = "Office 2013";
            this.btnNext.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnNext.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(76, 26);
            this.btnNext.TabIndex = 10;
            this.btnNext.Text = "开始";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.AllowFocus = false;
            this.simpleButton1.Appearance.BackColor = Color.FromArgb(240, 240, 240);
            this.simpleButton1.Appearance.BorderColor = Color.FromArgb(160, 160, 160);
            this.simpleButton1.Appearance.Font = new Font("微软雅黑", 10F);
            this.simpleButton1.Appearance.Options.UseBackColor = true;
            this.simpleButton1.Appearance.Options.UseBorderColor = true;
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.simpleButton1.Location = new Point(486, 365);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(108, 26);
            this.simpleButton1.TabIndex = 29;
            this.simpleButton1.Text = "查看上传记录";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            // 
            // FrmTrackingURL
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.Font = new Font("微软雅黑", 10F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(814, 404);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.lblPnl);
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.btnCheckhistory);
            this.Controls.Add(this.btnNext);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTrackingURL";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "自动添加追踪代码";
            this.Load += new EventHandler(this.FrmTrackingURL_Load);
            this.FormClosing += new FormClosingEventHandler(this.FrmTrackingURL_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.firstTabPage.ResumeLayout(false);
            this.firstTabPage.PerformLayout();
            this.secondTabPage.ResumeLayout(false);
            this.secondTabPage.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
