/*
 * Shows the download records in a read-only grid in two steps: LoadDownloadAccDatasource fetches
 * the table, possibly off the UI thread, and BindDownloadAccountTable then hands it to the grid.
 * Binding before loading gives the grid null.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using TeltaLix.Bid;

namespace JaldaTix.Controls.BizControls.EditorControls
{
    /// <summary>
    /// 账户同步记录：every account download with its time and result (RecordBiz).
    /// </summary>
    public class RecordAccountControl : XtraUserControl
    {
        private GridControl gridControl;
        private GridView gridView;
        private DataTable downloadRecordTable = null;

        public RecordAccountControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 读取下载记录（可在工作线程上执行）
        /// </summary>
        public void LoadDownloadAccDatasource()
        {
            downloadRecordTable = new RecordBiz().GetDownLoadRecordTable();
        }

        public void BindDownloadAccountTable()
        {
            // The columns bind by the field names time, account, type and result, so the table
            // needs those names.
            gridControl.DataSource = downloadRecordTable;
        }

        private void InitializeComponent()
        {
            this.gridControl = new GridControl();
            this.gridView = new GridView();
            this.SuspendLayout();
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.Columns.AddVisible("time", "时间").DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.gridView.Columns.AddVisible("account", "账户");
            this.gridView.Columns.AddVisible("type", "操作");
            this.gridView.Columns.AddVisible("result", "执行结果");
            this.Controls.Add(this.gridControl);
            this.Name = "RecordAccountControl";
            this.Size = new Size(831, 397);
            this.ResumeLayout(false);
        }
    }
}
