/*
 * Imports an export file into the account's data in the background. The caller hands over the four
 * DataViews first. btnImport_Click checks that the file exists, creates the Baidu or 360 parser,
 * and copies the views, the ignore flag and the progress bar onto it. It then checks the header
 * row on the UI thread and starts Import on a worker thread. Import counts the rows, sizes the
 * progress bar, and imports each level, using Invoke for every UI change. While a run is going,
 * btnCancel_Click only raises the parser's cancel flag; otherwise it closes the form.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalviNor.ExControl;
using JalviNor.Forms.Import;
using JalviNor.Utils.ImPort;

namespace JalviNor.Views.Forms
{
    /// <summary>
    /// 账户导入: reads a 360 export file (QihooFileAnalyses) or a Baidu export file
    /// (BaiduFileAnalyses) into the current account's 计划, 推广组, 关键词 and 创意, marked for
    /// upload, and shows what was imported, ignored or refused.
    /// </summary>
    public class FrmImport : XtraForm
    {
        /// <summary>
        /// The four views are passed to the parser unchanged, so the caller must set them before
        /// the import button is clicked.
        /// </summary>
        private DataView planDataView = null;
        private DataView groupDataView = null;
        private DataView keywordDataView = null;
        private DataView ideaDataView = null;
        /// <summary>
        /// Created anew on each import click. It is read by the worker thread and by
        /// btnCancel_Click, and stays null until the first click.
        /// </summary>
        private FileBaseManager manager = null;

        private LabelControl lblFile;
        private TextEdit txtFile;
        private SimpleButton btnBrowse;
        private RadioButton rdoQihoo;
        private RadioButton rdoBaidu;
        private CheckEdit chkIgnore;
        private AGProgressBarControl progressBar;
        private LabelControl lblMessage;
        private SimpleButton btnImport;
        private SimpleButton btnCancel;

        public FrmImport()
        {
            InitializeComponent();
        }

        public DataView PlanDataView
        {
            set { planDataView = value; }
        }

        public DataView GroupDataView
        {
            set { groupDataView = value; }
        }

        public DataView KeywordDataView
        {
            set { keywordDataView = value; }
        }

        public DataView IdeaDataView
        {
            set { ideaDataView = value; }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "导出文件(*.csv;*.txt)|*.csv;*.txt|所有文件(*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtFile.Text = dialog.FileName;
                }
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // File.Exists is false for an empty or blank path, so this one check also covers a
            // file that was never chosen.
            if (!System.IO.File.Exists(txtFile.Text))
            {
                lblMessage.Text = "请选择要导入的文件。";
                return;
            }
            // Any choice but Baidu, including the default rdoQihoo, picks the 360 parser.
            manager = rdoBaidu.Checked ? (FileBaseManager)new BaiduFileAnalyses() : new QihooFileAnalyses();
            manager.FileName = txtFile.Text;
            manager.PlanDataView = planDataView;
            manager.GroupDataView = groupDataView;
            manager.KeywordDataView = keywordDataView;
            manager.IdeaDataView = ideaDataView;
            manager.IsIgnore = chkIgnore.Checked;
            manager.Progress = progressBar;
            string msg = string.Empty;
            // ChkFileTitle may fill msg; when it leaves msg empty, the generic text is shown
            // instead. The buttons are still enabled here, so a wrong file can be corrected and
            // retried.
            if (!manager.ChkFileTitle(ref msg))
            {
                lblMessage.Text = string.IsNullOrEmpty(msg) ? "文件的列头与所选的文件类型不符，请检查后重试。" : msg;
                return;
            }
            // A disabled btnImport is also how btnCancel_Click tells that a run has started.
            // Neither button is enabled again, because the form closes at the end of Import.
            btnImport.Enabled = btnBrowse.Enabled = false;
            lblMessage.Text = "正在导入，请稍候……";
            // As a background thread, it does not keep the process alive if the application exits
            // mid-import.
            new Thread(Import) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Plans first: the units, keywords and creatives find their parents among them.
        /// </summary>
        private void Import()
        {
            // The counts must exist before the maximum is set. Example: 2 plans, 5 units, 40
            // keywords and 10 creatives give a maximum of 65.
            manager.GetDataLevelCountToFile();
            // Invoke is needed because Import runs on the worker thread and the progress bar
            // belongs to the UI thread.
            Invoke(new MethodInvoker(delegate
            {
                progressBar.Maximum = manager.OprInfo.AllPC + manager.OprInfo.AllUC + manager.OprInfo.AllKC + manager.OprInfo.AllIC + 8;
            }));
            manager.ImportPlanData();
            manager.ImportUnitData();
            manager.ImportKeywordData();
            manager.ImportCreativeData();
            Invoke(new MethodInvoker(delegate
            {
                // The numbers shown are the same OprInfo totals that sized the progress bar,
                // followed by the parser's ResultInfo text.
                string result = string.Format("导入完成：推广计划 {0} 个，推广组 {1} 个，关键词 {2} 个，创意 {3} 个。\r\n{4}",
                    manager.OprInfo.AllPC, manager.OprInfo.AllUC, manager.OprInfo.AllKC, manager.OprInfo.AllIC, manager.OprInfo.ResultInfo);
                lblMessage.Text = manager.IsUserCancel ? "导入已取消。" : "导入完成。";
                XtraMessageBox.Show(result, Text);
                // The form closes with OK even after a cancel, so the caller cannot tell the two
                // outcomes apart by DialogResult.
                DialogResult = DialogResult.OK;
            }));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A non-null manager with a disabled import button means a run has started. A click
            // then only raises the flag, and the form stays open until Import finishes.
            if (manager != null && !btnImport.Enabled)
            {
                // The import stops after the row it is on; what it has stored stays.
                manager.IsUserCancel = true;
                return;
            }
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lblFile = new LabelControl();
            this.txtFile = new TextEdit();
            this.btnBrowse = new SimpleButton();
            this.rdoQihoo = new RadioButton();
            this.rdoBaidu = new RadioButton();
            this.chkIgnore = new CheckEdit();
            this.progressBar = new AGProgressBarControl();
            this.lblMessage = new LabelControl();
            this.btnImport = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblFile.Location = new System.Drawing.Point(16, 20);
            this.lblFile.Name = "lblFile";
            this.lblFile.Text = "导入文件：";
            this.txtFile.Location = new System.Drawing.Point(84, 16);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(270, 21);
            this.btnBrowse.Location = new System.Drawing.Point(360, 14);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(60, 24);
            this.btnBrowse.Text = "浏览…";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.rdoQihoo.Checked = true;
            this.rdoQihoo.Location = new System.Drawing.Point(84, 46);
            this.rdoQihoo.Name = "rdoQihoo";
            this.rdoQihoo.Size = new System.Drawing.Size(130, 20);
            this.rdoQihoo.Text = "360导出文件";
            this.rdoBaidu.Location = new System.Drawing.Point(220, 46);
            this.rdoBaidu.Name = "rdoBaidu";
            this.rdoBaidu.Size = new System.Drawing.Size(130, 20);
            this.rdoBaidu.Text = "百度导出文件";
            this.chkIgnore.Location = new System.Drawing.Point(82, 72);
            this.chkIgnore.Name = "chkIgnore";
            this.chkIgnore.Size = new System.Drawing.Size(260, 19);
            this.chkIgnore.Text = "跳过账户中已有的同名物料";
            this.progressBar.Location = new System.Drawing.Point(16, 102);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(404, 18);
            this.lblMessage.Location = new System.Drawing.Point(16, 130);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "";
            this.btnImport.Location = new System.Drawing.Point(254, 156);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(80, 26);
            this.btnImport.Text = "导入";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            this.btnCancel.Location = new System.Drawing.Point(340, 156);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(436, 196);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.rdoQihoo);
            this.Controls.Add(this.rdoBaidu);
            this.Controls.Add(this.chkIgnore);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImport";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "账户导入";
            this.ResumeLayout(false);
        }
    }
}
