/*
 * Shows, for each account that has local changes, how many rows wait to be added, modified or
 * deleted, then uploads them account by account on a background thread. The constructor counts
 * each account's tables through a controller chosen by media id. It keeps only accounts with a
 * nonzero total, both in the pending map and as grid rows, in the order of the global account
 * list. UpLoadAll walks that list again in the same order, so a running index finds each account's
 * row. It marshals every grid, label and bar change to the UI thread with Invoke, and at the end
 * turns the upload button into a close button. Cancel sets a flag shared with the thread and the
 * running controller's status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AGBaseDao.Utils;
using AGBaseEntity.Entity;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NorraTor.Entity;
using TeltaLix;
using TeltaLix.Editor;
using SetLevel = AGBaseDao.Utils.CommonDaoUtil.SetLevel;

namespace JaldaTix.Forms.BizForms
{
    /// <summary>
    /// 上传更新：for every account, the local rows waiting to be added, modified or deleted (the
    /// A/M/D tables), pushed to the engine one account after the other by that engine's upload
    /// controller.
    /// </summary>
    public class FrmUpload : XtraForm
    {
        private GridControl gridControl;
        private GridView gridView;
        private LabelControl lblInfo;
        private ProgressBarControl progressBar;
        private SimpleButton btnUpload;
        private SimpleButton btnCancel;
        private DataTable accountTable;
        /// <summary>
        /// Counts per account id, filled only for accounts with at least one pending row; UpLoadAll
        /// skips any account not found here.
        /// </summary>
        private readonly Dictionary<int, UpLoadOperateInfoCollection> pending = new Dictionary<int, UpLoadOperateInfoCollection>();
        /// <summary>
        /// The controller running now, read by btnCancel_Click on the UI thread so that it can set
        /// that controller's status to CANCEL.
        /// </summary>
        private BaseUpLoadController current = null;
        /// <summary>
        /// Null until the upload starts; both buttons use it to tell before, during and after the
        /// upload apart.
        /// </summary>
        private Thread uploadThread = null;
        /// <summary>
        /// Set on the UI thread and read by the upload thread; once true, every remaining account
        /// is skipped.
        /// </summary>
        private bool canceled = false;

        public FrmUpload()
        {
            InitializeComponent();
            accountTable = new DataTable();
            accountTable.Columns.Add("accname");
            accountTable.Columns.Add("add", typeof(int));
            accountTable.Columns.Add("modify", typeof(int));
            accountTable.Columns.Add("delete", typeof(int));
            accountTable.Columns.Add("result");
            foreach (ZallaBexInfo account in BaseGlobalData.GetInstance().AccountList)
            {
                // This controller is used only for counting; UpLoadAll creates a new one for the
                // upload.
                UpLoadOperateInfoCollection collection = CountPending(CreateController(account), account.Accid);
                UpLoadOperateInfo a = collection.Amount;
                // Sums the seven object levels per operation; for example, 2 plans added plus 5
                // keywords added give add = 7.
                int add = a.PlanC_Add + a.GroupC_Add + a.KWC_Add + a.IdeaC_Add + a.SubLinkC_Add + a.PhoneC_Add + a.ImageC_Add;
                int modify = a.PlanC_Modify + a.GroupC_Modify + a.KWC_Modify + a.IdeaC_Modify + a.SubLinkC_Modify + a.PhoneC_Modify + a.ImageC_Modify;
                int delete = a.PlanC_Del + a.GroupC_Del + a.KWC_Del + a.IdeaC_Del + a.SubLinkC_Del + a.PhoneC_Del + a.ImageC_Del;
                // An account with nothing pending gets neither a pending entry nor a grid row.
                if (add + modify + delete == 0) continue;
                pending.Add(account.Accid, collection);
                accountTable.Rows.Add(account.Accname, add, modify, delete, "待上传");
            }
            gridControl.DataSource = accountTable;
            lblInfo.Text = pending.Count == 0 ? "没有需要上传的修改。" : string.Format("{0}个账户有待上传的修改。", pending.Count);
            // With nothing pending the upload button stays disabled, so only cancel closes the
            // form.
            btnUpload.Enabled = pending.Count > 0;
        }

        private static BaseUpLoadController CreateController(ZallaBexInfo account)
        {
            // The Qihoo media id gets its own controller; any other media id falls back to the
            // Baidu controller.
            if (account.MediaId == (int)MediaType.Qihoo) return new QihooUpLoadController();
            return new BaiduUpLoadController();
        }

        /// <summary>
        /// Modified rows are counted once per object, whatever the number of changed columns.
        /// </summary>
        private static UpLoadOperateInfoCollection CountPending(BaseUpLoadController controller, int accid)
        {
            CommonDaoUtil util = CommonDaoUtil.GetInstance();
            // Each table name is the DAO's add, update or delete table name for the level,
            // followed by "_" and the account id.
            Func<SetLevel, int> add = level => controller.GetTableRowCnt(util.GetAddTableName(level) + "_" + accid);
            // Modified rows are counted through GetTableRowCntU with a key column per level: src1
            // for plans, src2 for groups, src3 for both keywords and creatives, and their own id
            // column for sublinks, phones and images.
            Func<SetLevel, string, int> modify = (level, key) => controller.GetTableRowCntU(util.GetUpdateTableName(level) + "_" + accid, new string[] { key });
            Func<SetLevel, int> delete = level => controller.GetTableRowCnt(util.GetDeleteTableName(level) + "_" + accid);
            UpLoadOperateInfoCollection collection = new UpLoadOperateInfoCollection();
            UpLoadOperateInfo a = collection.Amount;
            a.PlanC_Add = add(SetLevel.Plan); a.PlanC_Modify = modify(SetLevel.Plan, "src1"); a.PlanC_Del = delete(SetLevel.Plan);
            a.GroupC_Add = add(SetLevel.Group); a.GroupC_Modify = modify(SetLevel.Group, "src2"); a.GroupC_Del = delete(SetLevel.Group);
            a.KWC_Add = add(SetLevel.Keyword); a.KWC_Modify = modify(SetLevel.Keyword, "src3"); a.KWC_Del = delete(SetLevel.Keyword);
            a.IdeaC_Add = add(SetLevel.Idea); a.IdeaC_Modify = modify(SetLevel.Idea, "src3"); a.IdeaC_Del = delete(SetLevel.Idea);
            a.SubLinkC_Add = add(SetLevel.Sublink); a.SubLinkC_Modify = modify(SetLevel.Sublink, "sublinkid"); a.SubLinkC_Del = delete(SetLevel.Sublink);
            a.PhoneC_Add = add(SetLevel.Phone); a.PhoneC_Modify = modify(SetLevel.Phone, "phoneid"); a.PhoneC_Del = delete(SetLevel.Phone);
            a.ImageC_Add = add(SetLevel.Image); a.ImageC_Modify = modify(SetLevel.Image, "imageid"); a.ImageC_Del = delete(SetLevel.Image);
            return collection;
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // Once the thread has started, a click only closes the form, and only after the thread
            // has ended; while it runs, the click does nothing.
            if (uploadThread != null)
            {
                // "完成" once every account has been uploaded.
                if (!uploadThread.IsAlive) DialogResult = DialogResult.OK;
                return;
            }
            btnUpload.Enabled = false;
            // Each account is given 100 units; for example, three accounts give a maximum of 300,
            // which the controllers' progress events fill step by step.
            progressBar.Properties.Maximum = pending.Count * 100;
            uploadThread = new Thread(UpLoadAll);
            // A background thread does not keep the process alive if the form closes while an
            // upload is still running.
            uploadThread.IsBackground = true;
            uploadThread.Start();
        }

        private void UpLoadAll()
        {
            int index = 0;
            foreach (ZallaBexInfo account in BaseGlobalData.GetInstance().AccountList)
            {
                UpLoadOperateInfoCollection collection;
                if (canceled || !pending.TryGetValue(account.Accid, out collection)) continue;
                // Rows were added for the same accounts and in the same order as pending, so the
                // running index lands on this account's row.
                DataRow row = accountTable.Rows[index++];
                SetResult(row, "上传中...");
                current = CreateController(account);
                current.UpLoadRefreshInterFace += Controller_UpLoadRefreshInterFace;
                // Runs synchronously on this thread, so the row's result is set only after the
                // controller returns.
                current.UpLoad(account, collection, new UpLoadOperateInfo(), UpLoadStatus.NORMAL, DateTime.Now);
                // A cancel during this account marks its row 已取消, although rows sent before the
                // cancel remain uploaded.
                SetResult(row, canceled ? "已取消" : "已完成");
            }
            // This runs on the upload thread, so the final control changes go through Invoke.
            this.Invoke(new MethodInvoker(() =>
            {
                lblInfo.Text = canceled ? "上传已取消。" : "上传完成。";
                progressBar.EditValue = progressBar.Properties.Maximum;
                btnUpload.Text = "完成";
                btnUpload.Enabled = true;
                btnCancel.Enabled = false;
            }));
        }

        private void SetResult(DataRow row, string result)
        {
            this.Invoke(new MethodInvoker(() => row["result"] = result));
        }

        /// <summary>
        /// Controller callback: a non-null info replaces the label text and leaves the bar alone; a
        /// null info advances the bar by progress.
        /// </summary>
        private void Controller_UpLoadRefreshInterFace(int progress, string info, string picName)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                if (info != null) lblInfo.Text = info;
                else progressBar.Increment(progress);
            }));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Before any upload, cancel closes with Cancel; after the thread has ended, it closes
            // with OK because an upload did run.
            if (uploadThread == null || !uploadThread.IsAlive)
            {
                DialogResult = uploadThread == null ? DialogResult.Cancel : DialogResult.OK;
                return;
            }
            // The controller stops at its next step; the rows done so far stay uploaded.
            canceled = true;
            if (current != null) current.Status = UpLoadStatus.CANCEL;
        }

        private void InitializeComponent()
        {
            this.gridControl = new GridControl();
            this.gridView = new GridView();
            this.lblInfo = new LabelControl();
            this.progressBar = new ProgressBarControl();
            this.btnUpload = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.gridControl.Location = new Point(12, 12);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new Size(576, 220);
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.Columns.AddVisible("accname", "账户");
            this.gridView.Columns.AddVisible("add", "新增");
            this.gridView.Columns.AddVisible("modify", "修改");
            this.gridView.Columns.AddVisible("delete", "删除");
            this.gridView.Columns.AddVisible("result", "状态");
            this.lblInfo.Location = new Point(12, 242);
            this.lblInfo.Name = "lblInfo";
            this.progressBar.EditValue = 0;
            this.progressBar.Location = new Point(12, 264);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(576, 18);
            this.btnUpload.Location = new Point(432, 296);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new Size(75, 26);
            this.btnUpload.Text = "开始上传";
            this.btnUpload.Click += new EventHandler(this.btnUpload_Click);
            this.btnCancel.Location = new Point(513, 296);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(600, 334);
            this.Controls.AddRange(new Control[] { this.gridControl, this.lblInfo, this.progressBar, this.btnUpload, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpload";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "上传更新";
            this.ResumeLayout(false);
        }
    }
}
