/*
 * Shows refresh-tracking records in two grids, keyword and sublink, each with its own search box,
 * date-range combo and export button. When either date combo raises Tongzhi, a new thread reloads
 * both record lists into the caches and binds them on the UI thread, with TongzhiStart and
 * TongzhiStop raised around the load. A search, by button or Enter, filters the cached list of its
 * tab through RecordBiz, or rebinds the whole cache when the box is empty. Export picks a grid by
 * button Tag, asks for a file name, and opens a progress form whose Shown event starts a worker
 * that writes the grid to xlsx.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NorraTor.Entity;
using DevExpress.XtraEditors;
using NorraTor.Login;
using NorraTor.Controls;
using System.Collections;
using TeltaLix;
using AGBaseEntity.Entity;
using AGBaseEntity;
using CALNOLIO;
using TeltaLix.Bid;
using JaldaTix.Controls.BaseControls;
using JaldaTix.Controls.BizControls;
using System.Threading;
using JaldaTix.Forms.BizForms;
using NorraTor.Function;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using BralaRio;


namespace JaldaTix.Controls.BizControls.EditorControls
{
    public partial class RecordTrackingControl : UserControl
    {
        public event RecordTrackLoadStart TongzhiStart;

        public event RecordTrackLoadStop TongzhiStop;

        /// <summary>
        /// These export fields are shared by btn_export_Click, fp_Shown, exportHist and
        /// fp_FormClosing, and are set again for each export.
        /// </summary>
        private Thread exportThread = null;
        private RecordBiz recordBiz = null;
        private string exportFileName = null;
        private FrmProgress fp = null;
        private DevExpress.XtraGrid.GridControl exportGrid = null;
        private bool exportFailed = false;

        /// <summary>
        /// Filled by LoadTrackingDatasource; searches filter these lists in memory and never reload
        /// them.
        /// </summary>
        private IList<AGSmbRefreshURLRecord> cache_trackingURLHist = null;
        private IList<AnGSmbRefreshUrlRecord_Sublink> cache_trackingURLHist_Sublink = null;

        public RecordTrackingControl()
        {
            InitializeComponent();
            InitEvents();

            // The designer captions are replaced here with the texts from the global UI
            // configuration.
            UnitName.Caption = BaseGlobalData.GetInstance().AGUIConfig.UnitName;
            URL.Caption = BaseGlobalData.GetInstance().AGUIConfig.KeywordPCDestinationURL;
            MobileDestinationUrl.Caption=BaseGlobalData.GetInstance().AGUIConfig.KeywordMobileDestinationURL;

            recordBiz = new RecordBiz();
        }

        private void InitEvents()
        {
            // Both tabs share one handler for each event, and the handlers route by the Tag
            // strings set in the designer, so those Tags must keep their values.
            EventHandler handlerClick = new EventHandler(btn_Search_Click);
            KeyPressEventHandler handlerKeyPress = new KeyPressEventHandler(txt_KeyPress);

            //输入框事件绑定
            this.txt_kw.KeyPress += handlerKeyPress;
            this.txt_sl.KeyPress += handlerKeyPress;

            //按钮点击事件绑定
            this.btn_kw_search.Click += handlerClick;
            this.btn_sl_search.Click += handlerClick;

            // The grid's own export progress is hidden; progress is passed to FrmProgress through
            // export_PrintExportProgress.
            gridViewTracking_kw.OptionsPrint.AllowCancelPrintExport = true;
            gridViewTracking_kw.OptionsPrint.ShowPrintExportProgress = false;
            gridViewTracking_sl.OptionsPrint.AllowCancelPrintExport = true;
            gridViewTracking_sl.OptionsPrint.ShowPrintExportProgress = false;
            gridViewTracking_kw.PrintExportProgress += new ProgressChangedEventHandler(export_PrintExportProgress);
            gridViewTracking_sl.PrintExportProgress += new ProgressChangedEventHandler(export_PrintExportProgress);

            EventHandler exportHandler = new EventHandler(btn_export_Click);
            this.btn_trackingExport_kw.Click += exportHandler;
            this.btn_trackingExport_sl.Click += exportHandler;

            // Either combo reloads both lists, each list using its own combo's date range.
            trackRTimeCbe_kw.Tongzhi += trackRTimeCbe_Tongzhi;
            trackRTimeCbe_sl.Tongzhi += trackRTimeCbe_Tongzhi;
        }

        private void trackRTimeCbe_Tongzhi()
        {
            // Each notification starts its own thread, so the load runs off the UI thread.
            Thread rt = new Thread(LoadTrackRecord);
            if (rt != null)
                rt.Start();
        }

        /// <summary>
        /// Runs on the worker thread, so TongzhiStart and TongzhiStop handlers are called off the
        /// UI thread. Binding is marshalled inside BindTrackingTable.
        /// </summary>
        private void LoadTrackRecord()
        {
            if (TongzhiStart != null)
                TongzhiStart();

            LoadTrackingDatasource();
            BindTrackingTable();

            if (TongzhiStop != null)
                TongzhiStop();
        }

        private void btn_Search_Click(object sender, EventArgs e)
        {
            SimpleButton btn_sender = sender as SimpleButton;
            // The Tag picks the text box to search, so the button and the Enter key reach the same
            // DoSearch branch.
            string btnTag = btn_sender.Tag.ToString();
            switch (btnTag)
            {
                case "tag_kwbtn":
                    DoSearch(this.txt_kw);
                    break;
                case "tag_slbtn":
                    DoSearch(this.txt_sl);
                    break;
                default:
                    break;
            }
        }

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A carriage return is the Enter key; other keys pass through.
            if (e.KeyChar == '\r')
            {
                TextEdit te_sender = sender as TextEdit;
                string teTag = te_sender.Tag.ToString();
                switch (teTag)
                {
                    case "tag_kwtxt":
                        DoSearch(this.txt_kw);
                        break;
                    case "tag_sltxt":
                        DoSearch(this.txt_sl);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// An empty box rebinds the full cache. Before the first load that cache is null, so the
        /// grid gets a null data source. Any other text binds the list that RecordBiz returns for
        /// the cache and the text.
        /// </summary>
        private void DoSearch(TextEdit te)
        {
            string te_tag = te.Tag.ToString();
            switch (te_tag)
            {
                case "tag_kwtxt":
                    if (string.IsNullOrEmpty(te.Text))
                        this.gridControl_kw.DataSource = cache_trackingURLHist;
                    else
                        this.gridControl_kw.DataSource = recordBiz.GetRefreshRecordBySearchword(cache_trackingURLHist, this.txt_kw.Text);
                    break;
                case "tag_sltxt":
                    if (string.IsNullOrEmpty(te.Text))
                        this.gridControl_sl.DataSource = cache_trackingURLHist_Sublink;
                    else
                        this.gridControl_sl.DataSource = recordBiz.GetRefreshRecordBySearchword_Sublink(cache_trackingURLHist_Sublink, this.txt_sl.Text);
                    break;
                default:
                    break;
            }
        }

        private void btn_export_Click(object sender, EventArgs e)
        {
            SimpleButton btnSender = sender as SimpleButton;

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "*.xslx|";
            string logString = string.Empty;

            switch (btnSender.Tag.ToString())
            {
                case "tag_export_kw":
                    // The dialog suggests a name with today's date as yyyyMMdd; ".xlsx" is
                    // appended after the user confirms.
                    saveFileDialog.FileName = "添加追踪代码记录_关键词_" + DateTime.Now.Date.ToString("yyyyMMdd");
                    logString = "追踪代码_关键词";
                    exportGrid = gridControl_kw;
                    break;
                case "tag_export_sl":
                    saveFileDialog.FileName = "添加追踪代码记录_子链_" + DateTime.Now.Date.ToString("yyyyMMdd");
                    logString = "追踪代码_子链";
                    exportGrid = gridControl_sl;
                    break;
            }

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialog.FileName + ".xlsx";
                exportFileName = fileName;

                // Cleared before each export because exportHist only ever sets it to true.
                exportFailed = false;
                fp = new FrmProgress("导出");
                fp.Shown += new EventHandler(fp_Shown);
                fp.FormClosing += new FormClosingEventHandler(fp_FormClosing);
                // ShowDialog blocks until the progress form closes. The export starts from
                // fp_Shown and runs while the form is open.
                fp.ShowDialog();

                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("historyData", logString);
                // The log entry is written after the dialog closes, unless the export
                // failed with an error.
                if (!exportFailed)
                    BusinessLog.LogInfo("JaldaTix.Controls.BizControls.EditorControls.FrmAppRecord", "btn_export_Click", "A03008", dic);
            }
        }

        /// <summary>
        /// Closing the form before it reports IsDone aborts the export thread. exportHist does not
        /// count that abort as a failure, so the log entry is still written.
        /// </summary>
        void fp_FormClosing(object sender, FormClosingEventArgs e)
        {
            ThreadState ts = exportThread.ThreadState;
            FrmProgress fpSndr = sender as FrmProgress;
            if (fpSndr != null && !fpSndr.IsDone)
            {
                exportThread.Abort();
            }
        }

        /// <summary>
        /// Passes the grid's progress percentage to the progress form; exceptions are logged and
        /// not rethrown.
        /// </summary>
        void export_PrintExportProgress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                fp.AddProgress(e.ProgressPercentage);
            }
            catch (System.Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Starting the thread in Shown makes the progress form visible before any progress
        /// arrives; the file name is passed as the thread parameter.
        /// </summary>
        void fp_Shown(object sender, EventArgs e)
        {
            try
            {
                exportThread = new System.Threading.Thread(new ParameterizedThreadStart(exportHist));
                exportThread.Start(exportFileName);
            }
            catch (System.Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// The grid export itself runs on the UI thread through Invoke, and this thread waits for
        /// it. A failure other than ThreadAbortException sets exportFailed, then shows the message
        /// and closes the form through BeginInvoke.
        /// </summary>
        private void exportHist(object obj)
        {
            try
            {
                string fileName = obj as string;
                XlsxExportOptions options = new XlsxExportOptions(TextExportMode.Text);

                // The grid is the one btn_export_Click picked from the button that was clicked.
                if (exportGrid == gridControl_kw)
                    this.Invoke(new MethodInvoker(() => { gridControl_kw.ExportToXlsx(fileName, options); }));
                else if (exportGrid == gridControl_sl)
                    this.Invoke(new MethodInvoker(() => { gridControl_sl.ExportToXlsx(fileName, options); }));
            }
            catch (System.Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                if (!(ex is ThreadAbortException))
                {
                    exportFailed = true;
                    this.BeginInvoke(new MethodInvoker(() => { MessageBox.Show(ex.Message); fp.Close(); }));
                }
            }
        }

        /// <summary>
        /// Both lists are read from the local store on each call, whichever combo raised the
        /// reload.
        /// </summary>
        public void LoadTrackingDatasource()
        {
            cache_trackingURLHist = recordBiz.GetLocalTrackingRecord(trackRTimeCbe_kw.StartDate, trackRTimeCbe_kw.EndDate);
            cache_trackingURLHist_Sublink = recordBiz.GetLocalTrackingRecord_Sublink(trackRTimeCbe_sl.StartDate, trackRTimeCbe_sl.EndDate);
        }

        /// <summary>
        /// Called from the worker thread, so the binding is marshalled with Invoke. It binds the
        /// full caches and does not apply any text still in the search boxes.
        /// </summary>
        public void BindTrackingTable()
        {
            Invoke(new MethodInvoker(() => 
            {
                gridControl_kw.DataSource = cache_trackingURLHist;
                gridControl_sl.DataSource = cache_trackingURLHist_Sublink;
            }));
        }
    }
}
