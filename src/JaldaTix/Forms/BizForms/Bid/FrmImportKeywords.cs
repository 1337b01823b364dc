/*
 * Collects keyword rows from a spreadsheet grid and turns them into keyword records for the
 * caller. The user types or pastes rows into the grid, or loads an Excel file into it. Each row is
 * plan, unit and keyword names, either for the single account picked in the combo or with the
 * account name in a leading column when the multi-account box is checked. The confirm button runs
 * ReadExcel on the UI thread, which builds one de-duplicated table per account name.
 * SearchKeywords then runs on a worker thread, matching each row against the account's custom
 * keyword table and downloaded cost data, and fills keywordList. On success it sets DialogResult
 * to OK so the caller can read SearchResult; isSearching stops the form from closing while the
 * worker runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGBidHelper.Entity;
using NorraTor.Function;
using DevExpress.XtraEditors.Controls;
using SpreadsheetGear;

namespace JaldaTix.Forms.BizForms.Bid {
    public class FrmImportKeywords : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Replaced with a new empty list at the start of every search, so SearchResult only ever
        /// holds the rows of the latest run, including partial rows if that run failed.
        /// </summary>
        private List<AGEnterpriseKeywordInfo> keywordList;
        /// <summary>
        /// Both dates are passed by ref to GetLatestCostData, so a download may change them, and
        /// later accounts in the same search then use the changed values.
        /// </summary>
        private DateTime fromDate;
        private DateTime endDate;

        public List<AGEnterpriseKeywordInfo> SearchResult {
            get { return keywordList; }
        }

        /// <summary>
        /// Header captions for the two layouts: three columns (plan, unit, keyword) for one
        /// account, and four with the account column first for a multi-account file.
        /// </summary>
        private string[] keywords1 = new string[] { "计划", "单元", "关键词" };
        private string[] keywords2 = new string[] { "账户", "计划", "单元", "关键词" };
        /// <summary>
        /// Widths run parallel to the caption arrays; initWorkbookFormat reads width i for caption
        /// i, so each pair must have the same length.
        /// </summary>
        private double[] keywords1_width = new double[] { 20f, 20f, 20f };
        private double[] keywords2_width = new double[] { 20f, 20f, 20f, 20f };

        /// <summary>
        /// The active caption and width pair. The constructor and the checkbox handler set it, and
        /// OpenFile applies it again after loading a file.
        /// </summary>
        private string[] curKeywords = null;
        private double[] curKeywords_width = null;

        /// <summary>
        /// Set true by the worker when a search starts and false when it ends;
        /// FrmImportKeywords_FormClosing cancels closing while it is true.
        /// </summary>
        private bool isSearching = false;

        /// <summary>
        /// The workbook last loaded from disk, which OpenFile also makes the grid's active
        /// workbook.
        /// </summary>
        private IWorkbook _workbook = null;

        /// <summary>
        /// InitializeComponent has to run first because InitCmb and initWorkbookFormat use the
        /// controls it creates; the form starts in the three-column layout to match the unchecked
        /// box.
        /// </summary>
        public FrmImportKeywords(DateTime fromDate, DateTime endDate) {
            InitializeComponent();
            this.fromDate = fromDate;
            this.endDate = endDate;

            this.InitCmb();

            this.curKeywords = this.keywords1;
            this.curKeywords_width = this.keywords1_width;

            this.initWorkbookFormat(curKeywords, curKeywords_width);
        }

        /// <summary>
        /// Lists only accounts whose SE equals 1, showing Accname with Accid as the value, and
        /// preselects the first one; its text later becomes the account key in ReadExcel.
        /// </summary>
        private void InitCmb() {
            this.cmb_download_account.Properties.Items.Clear();
            List<NorraTor.Entity.ZallaBexInfo> AccountList = TeltaLix.BaseGlobalData.GetInstance().AccountList;
            foreach (NorraTor.Entity.ZallaBexInfo curAccountInfo in AccountList) {
                if (curAccountInfo.SE == 1) {
                    this.cmb_download_account.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(curAccountInfo.Accname, curAccountInfo.Accid, -1));
                }
            }
            this.cmb_download_account.SelectedIndex = 0;
        }
         

        /// <summary>
        /// Row 0 is cleared before the new header is written because the layouts differ in width:
        /// going from four captions to three would otherwise leave the old fourth caption in place.
        /// Data rows below are not touched. The combo is disabled in multi-account mode because
        /// each row then carries its own account name.
        /// </summary>
        private void chk_multiAcc_CheckedChanged(object sender, EventArgs e) {
            agCell1.Workbook.GetLock();
            agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0].EntireRow.Clear();

            if (this.chk_multiAcc.Checked) {
                this.cmb_download_account.Enabled = false;

                curKeywords = keywords2;
                curKeywords_width = this.keywords2_width;

                initWorkbookFormat(curKeywords, curKeywords_width);
                agCell1.AGCellFormat = curKeywords;
                agCell1.AGCellFormatWidth = curKeywords_width;
            } else {
                this.cmb_download_account.Enabled = true;

                curKeywords = keywords1;
                curKeywords_width = this.keywords1_width;

                initWorkbookFormat(curKeywords, curKeywords_width);
                agCell1.AGCellFormat = curKeywords;
                agCell1.AGCellFormatWidth = curKeywords_width;
            }
            agCell1.Workbook.ReleaseLock();
        }


        /// <summary>
        /// Writes the captions and column widths into row 0, shades and borders the header cells,
        /// turns on AutoFilter and freezes the first row. It does nothing unless tab 0 is active or
        /// when either array is null. Errors are logged, and the finally block always releases the
        /// lock.
        /// </summary>
        private void initWorkbookFormat(string[] format, double[] formatWidth) {
            if (agCell1.Workbook.ActiveTabIndex != 0)
                return;

            if (format != null && formatWidth != null) {
                try {
                    agCell1.Workbook.GetLock();

                    //插入每列表头 
                    for (int formatIndex = 0; formatIndex < format.Length; formatIndex++) {
                        agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatIndex].Value = format[formatIndex];
                        agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatIndex].EntireColumn.ColumnWidth = formatWidth[formatIndex];
                    }

                    // The header range runs from column 0 to Length-1 of row 0; with the
                    // four-column layout that is the first four cells.
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0, 0, format.Length - 1].Interior.Color = System.Drawing.Color.FromArgb(225, 225, 225);
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0, 0, format.Length - 1].Borders.LineStyle = LineStyle.Continuous;
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0, 0, format.Length - 1].Borders.Color = System.Drawing.Color.FromArgb(150, 150, 150);
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells.AutoFilter();

                    // One split row plus frozen panes keeps the header row visible while the data
                    // scrolls.
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.WindowInfo.SplitRows = 1;
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.WindowInfo.FreezePanes = true;
                } catch (Exception ex) {
                    CLLog.Error("执行设置输入数据格式功能时发生错误！", ex);
                } finally {
                    agCell1.Workbook.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Does nothing if the dialog is cancelled. If a file is chosen, it replaces the grid's
        /// active workbook and scrolls to the top-left. The header is then written again, which
        /// overwrites row 0 of the loaded sheet with the current captions. ReadExcel starts reading
        /// at row 1, so that row is never treated as data. If loading fails, the error is logged
        /// and the header is still applied to whatever workbook is active.
        /// </summary>
        private void OpenFile() {
            //实例化一个对话框
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "Excel(*.xlsx)|*.xlsx|Excel97(*.xls)|*.xls";
            //打开对话框
            if (openDialog.ShowDialog() == DialogResult.OK) {//用户在对话框中点击“打开”按钮
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // The label shows a shortened path and the tooltip keeps the full one; a
                // 70-character path, for example, shows as its first 50 characters plus "...".
                this.txt_importFile.Text = TruncateString(openDialog.FileName, 50);
                this.txt_importFile.ToolTip = openDialog.FileName;

                agCell1.Workbook.GetLock();
                try {
                    _workbook = SpreadsheetGear.Factory.GetWorkbook(openDialog.FileName, System.Globalization.CultureInfo.CurrentCulture);
                    agCell1.Workbook.ActiveWorkbook = _workbook;
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.WindowInfo.ScrollColumn = 0;
                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.WindowInfo.ScrollRow = 0;
                } catch (Exception ex) {
                    CLLog.Error("打开Excel文件时发生错误！", ex);
                } finally {
                    agCell1.Workbook.ReleaseLock();
                }


                initWorkbookFormat(curKeywords, curKeywords_width);
               

                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// Returns null, empty text and text of at most len characters unchanged; longer text is
        /// cut to len characters plus "...", giving len + 3 characters in all.
        /// </summary>
        private string TruncateString(string text, int len) {
            if (!string.IsNullOrEmpty(text) && text.Length > len) {
                return text.Substring(0, len) + "...";
            }
            return text;
        }


        /// <summary>
        /// Handler of the browse button (btn_select is wired to it in InitializeComponent).
        /// </summary>
        private void btn_next_Click(object sender, EventArgs e) {
            this.OpenFile();
        }

        /// <summary>
        /// 账户是否已经选定的标志，默认值是选定的
        /// </summary>
        /// <returns></returns>
        private bool IsAccountSpecified() {
            // True unless the multi-account box is checked; ReadExcel uses it to choose which
            // column layout to read.
            return !this.chk_multiAcc.Checked;
        }
        /// <summary>
        /// 得到账户的ID
        /// </summary>
        /// <param name="accname"></param>
        /// <returns></returns>
        private NorraTor.Entity.ZallaBexInfo GetAccid(string accname) {
            // Scans the global account list in order and returns the first account whose Accname
            // equals the name exactly (ordinal, case-sensitive). It returns null for a null or
            // empty name or for no match. Unlike InitCmb, it does not filter on SE.
            NorraTor.Entity.ZallaBexInfo result = null; //遍历账户使用
            if (!string.IsNullOrEmpty(accname)) {
                List<NorraTor.Entity.ZallaBexInfo> AccountList = TeltaLix.BaseGlobalData.GetInstance().AccountList;
                foreach (NorraTor.Entity.ZallaBexInfo curAccountInfo in AccountList) {
                    if (curAccountInfo.Accname == accname) {
                        result = curAccountInfo;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// EndEdit commits a cell still being edited so its value is read. ReadExcel runs here on
        /// the UI thread because it reads controls and sets the progress bar. The lookups then run
        /// on a new thread and this handler returns at once; the form closes later, when the worker
        /// sets DialogResult.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e) {
            agCell1.Workbook.EndEdit();
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            Dictionary<string,System.Data.DataTable> result = ReadExcel();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            System.Threading.Thread thread;
            thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(this.SearchKeywords));
            thread.Start(result);
        }

        /// <summary>
        /// For each account it resolves the account by name, downloads cost data, fetches the
        /// account's keyword table, and then adds one record per imported row. Every branch
        /// advances the progress bar once per row, so the bar reaches the Maximum that ReadExcel
        /// set from the same row count. All control access goes through Invoke because this runs
        /// off the UI thread.
        /// </summary>
        private void SearchKeywords(object param)
        {
            
            Dictionary<string,System.Data.DataTable> dts = param as Dictionary<string, System.Data.DataTable>;
            TeltaLix.Bid.AccountInfoController accountInfoController;
            NorraTor.Entity.ZallaBexInfo tAccountInfo;
            System.Windows.Forms.MethodInvoker alertMethod;
            System.Windows.Forms.MethodInvoker progressMethod;
            string alertMessageFormat;
            try
            {
                this.isSearching = true;
                this.keywordList = new List<AGEnterpriseKeywordInfo>();
                this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    this.EnableControls(false);
                    this.progressBarControl1.Visible = true;
                }));

                accountInfoController = new TeltaLix.Bid.AccountInfoController();

                // A null or empty dictionary skips the loop; the search then ends normally with an
                // empty list and DialogResult OK.
                if (dts != null && dts.Keys.Count > 0)
                {
                    alertMessageFormat = null;
                    // The message depends on the number of accounts: with one account the user is
                    // told to de-duplicate and import again; with several, the message says that
                    // account's keywords are skipped.
                    if ( dts.Keys.Count == 1 )
                    {
                        alertMessageFormat = "您导入的{0}账户文件中含有重复关键词，请先将账户内关键词去重后重新执行导入关键词";
                    }
                    else
                    {
                        alertMessageFormat = "您导入的{0}账户文件中含有重复关键词，导入过程中将会跳过该账户的关键词，您可将账户内关键词去重后单独执行导入操作";
                    }

                    foreach (string accname in dts.Keys)
                    {
                        tAccountInfo = GetAccid(accname);
                        // A fresh downloader is obtained for every account and is given the
                        // account only when the name resolved.
                        TeltaLix.Interface.ICostDataDownload tCostDownload = TeltaLix.AppCommonSettingsHelper.GetInstance().GetCostDataUtil(1);
                        bool downloadRes = false;
                        // For an unknown account name no download happens, so tCostTable stays
                        // null and keywordInfoTable is null below, and the rows go to the
                        // name-only branch.
                        if ( tAccountInfo != null )
                        {
                            tCostDownload.AccountInfo = tAccountInfo;
                            downloadRes = tCostDownload.GetLatestCostData(ref this.fromDate, ref this.endDate);
                        }

                        System.Data.DataTable tCostTable = null;
                        if (downloadRes)
                        {
                            tCostTable = tCostDownload.KeywordCostData_PC;
                            // A key on the three id columns lets GetKeywordInfo find a keyword's
                            // cost row by plan, unit and keyword ids. DataTable refuses the key if
                            // loaded rows repeat a triple; that exception reaches the outer catch
                            // and ends the whole search.
                            tCostTable.PrimaryKey = new System.Data.DataColumn[] { tCostTable.Columns["src1"], tCostTable.Columns["src2"], tCostTable.Columns["src3"] }; //添加主键以便快速搜索
                        }

                        System.Data.DataTable dt1 = dts[accname];
                        if ( dt1 != null && dt1.Rows.Count > 0 )
                        {
                            bool isTableBreak = false;
                            // isTableBreak stays false when the account did not resolve, because
                            // the controller is then never called.
                            System.Data.DataTable keywordInfoTable = tAccountInfo != null ? accountInfoController.GetCustomKeywordTable(tAccountInfo.Accid, out isTableBreak) : null;
                            // On the UI thread: shows the message, then steps the progress bar
                            // once per row of this account so the bar still completes; no record
                            // is added for these rows. The inner Invoke runs directly because it
                            // is already on the UI thread.
                            if (isTableBreak)
                            {
                                alertMethod = new System.Windows.Forms.MethodInvoker(() =>
                                {
                                    string alertMessage = string.Format(alertMessageFormat, accname);
                                    DevExpress.XtraEditors.XtraMessageBox.Show(this, alertMessage, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    foreach (System.Data.DataRow tr in dt1.Rows)
                                    {
                                        progressMethod = new System.Windows.Forms.MethodInvoker(() =>
                                        {
                                            this.progressBarControl1.EditValue = (int)this.progressBarControl1.EditValue + 1;
                                        });
                                        this.Invoke(progressMethod);
                                    }
                                });
                                this.Invoke(alertMethod);

                            }
                            else if (keywordInfoTable != null)
                            {
                                // Rows.Find with three name values needs keywordInfoTable to have
                                // a three-column primary key matching plan, unit and keyword name
                                // in that order; without a key, DataTable throws and the outer
                                // catch ends the search.
                                foreach (System.Data.DataRow tr in dt1.Rows)
                                {
                                    string sortName = tr["des1"].ToString();
                                    string utitName = tr["des2"].ToString();
                                    string keywordName = tr["des3"].ToString();


                                    System.Data.DataRow res = keywordInfoTable.Rows.Find(new string[] { sortName, utitName, keywordName });

                                    if (res != null)
                                    {
                                        // A match gives a full record with ids, settings and cost
                                        // figures; no match still adds a record with names only,
                                        // so every row yields exactly one entry.
                                        this.keywordList.Add(this.GetKeywordInfo(tAccountInfo, res, tCostTable));

                                    }
                                    else
                                    {
                                        this.keywordList.Add(this.GetKeywordInfo(accname, sortName, utitName, keywordName));
                                    }

                                    progressMethod = new System.Windows.Forms.MethodInvoker(() =>
                                    {
                                        this.progressBarControl1.EditValue = (int)this.progressBarControl1.EditValue + 1;
                                    });

                                    this.Invoke(progressMethod);

                                }
                                // Dropping the reference and forcing a collection lets this
                                // account's table be reclaimed before the next account's table is
                                // loaded.
                                keywordInfoTable = null;
                                System.GC.Collect();
                            }
                            else
                            {
                                // No keyword table (unknown account, or none returned by the
                                // controller): every row becomes a name-only record.
                                foreach (System.Data.DataRow tr in dt1.Rows)
                                {
                                    string sortName = tr["des1"].ToString();
                                    string utitName = tr["des2"].ToString();
                                    string keywordName = tr["des3"].ToString();

                                    this.keywordList.Add(this.GetKeywordInfo(accname, sortName, utitName, keywordName));
                                    progressMethod = new System.Windows.Forms.MethodInvoker(() =>
                                    {
                                        this.progressBarControl1.EditValue = (int)this.progressBarControl1.EditValue + 1;
                                    });
                                    this.Invoke(progressMethod);
                                }
                            }
                        }
                    } //end foreach

                }

                // Reached after all accounts; the controls are enabled again before the dialog
                // result is set below.
                this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    this.EnableControls(true);
                }));

            }
            catch (Exception ex)
            {
                // Any exception stops the remaining accounts. keywordList keeps what was added so
                // far, and DialogResult is not set, so the form stays open and can be used again.
                CLLog.Error(ex.Message, ex);
                this.isSearching = false;
                this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    this.EnableControls(true);
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                return;
            }

            // Reached only on success. The flag is cleared and the dialog closes with OK, so the
            // caller reads SearchResult.
            this.isSearching = false;
            this.DialogResult = DialogResult.OK;



        }

        /// <summary>
        /// Toggles every input control together and swaps the confirm button between its normal and
        /// disabled styles; SearchKeywords always calls it through Invoke.
        /// </summary>
        private void EnableControls(bool enable)
        {
            this.cmb_download_account.Enabled = enable;
            this.chk_multiAcc.Enabled = enable;
            this.agCell1.Enabled = enable;
            this.btn_select.Enabled = enable;
            this.linkLabel1.Enabled = enable;
            this.btn_confirm.Enabled = enable;

            if (enable)
            {
                AGBaseUtils.Utils.CommonFunc.GetInstance().ChangeButtonStyle(this.btn_confirm, true);
            }
            else
            {
                AGBaseUtils.Utils.CommonFunc.GetInstance().ChangeButtonDisableStyle(this.btn_confirm);
            }

        }



        /// <summary>
        /// 根据账户ID，计划名称，单元名称和关键词名称创建一个数据行DataRow
        /// </summary>
        /// <param name="table"></param>
        /// <param name="accid"></param>
        /// <param name="des1"></param>
        /// <param name="des2"></param>
        /// <param name="des3"></param>
        /// <returns></returns>
        private System.Data.DataRow CreateDataRow(System.Data.DataTable table, int accid, string des1, string des2, string des3)
        {
            // The row takes the table's schema, so the table needs des1 to des3 columns (as
            // GetTemplateTable makes); the row is not added, and the caller must call Rows.Add.
            System.Data.DataRow row = table.NewRow();
            row["des1"] = des1;
            row["des2"] = des2;
            row["des3"] = des3;

            return row;
        }
        /// <summary>
        /// 获取一个DataTable模板元表结构
        /// </summary>
        /// <returns></returns>
        private System.Data.DataTable GetTemplateTable()
        {
            // Three string columns for plan, unit and keyword names with no primary key; ReadExcel
            // de-duplicates through its own dictionary instead.
            System.Data.DataTable result = new System.Data.DataTable()
            {
                Columns = {
                            new System.Data.DataColumn("des1", typeof(String)),
                            new System.Data.DataColumn("des2", typeof(String)),
                            new System.Data.DataColumn("des3", typeof(String))
                        }
            
            };
            return result;
        }


        /// <summary>
        /// A row counts as empty only if each of the first colCount cells is null or whitespace;
        /// for example, with colCount 3 and cells "a", "", null, two are empty, so the row is kept.
        /// </summary>
        private bool isNullOrEmptyRow(IRange row, int colCount) {
            if (row == null) return true;
            int emptyCount = 0;
            for (int colIndex = 0; colIndex < colCount; colIndex++) {
                if (row[0, colIndex].Value == null || row[0, colIndex].Text.Trim().Length == 0) {
                    emptyCount++;
                }
            }
            if (emptyCount == colCount) return true;
            return false;
        }



        /// <summary>
        /// Reads worksheet 0 of the active workbook from row 1 to the used row count. It returns a
        /// map from account name to a table of unique, trimmed plan/unit/keyword triples and sets
        /// the progress maximum to the total number of kept rows. Rows with any empty part are
        /// skipped. On an exception it logs and returns whatever was collected so far.
        /// </summary>
        private Dictionary<string, System.Data.DataTable> ReadExcel() {
            int atLeastColumnIndex = this.IsAccountSpecified() ? 3 : 2;
            int leastColumnCount = this.IsAccountSpecified() ? 4 : 3;
            Dictionary<string, System.Data.DataTable> accountDetailTableCollection = new Dictionary<string, System.Data.DataTable>();
            
            try {
                this.progressBarControl1.EditValue = 0;

                Dictionary<string, Dictionary<string, string>> tmpDic = new Dictionary<string, Dictionary<string, string>>();
                agCell1.Workbook.GetLock();
                int rowCount = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                IRange rg = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;

                if (this.IsAccountSpecified()) {

                    // In single-account mode the dictionary always gets exactly one entry keyed by
                    // the combo text, even if no row qualifies, so SearchKeywords then shows the
                    // single-account message.
                    accountDetailTableCollection.Add(this.cmb_download_account.Text, this.GetTemplateTable());
                    tmpDic.Add(this.cmb_download_account.Text, new Dictionary<string, string>());
                    int totalCount = 0;

                    //从第2行开始（第1行是描述）
                    for (int m = 1; m < rowCount; m++) {
                        // Rows blank across all checked cells are skipped before any value is
                        // read.
                        if (isNullOrEmptyRow(rg[m, 0, m, atLeastColumnIndex], leastColumnCount)) continue;

                        //计划名称；单元名称；关键词名称；
                        string sortName = (rg[m, 0].Value) != null ? ((rg[m, 0].Value).ToString().Trim()) : string.Empty;
                        string unitName = (rg[m, 1].Value) != null ? (rg[m, 1].Value).ToString().Trim() : string.Empty;
                        string keywordName = (rg[m, 2].Value) != null ? (rg[m, 2].Value).ToString().Trim() : string.Empty;

                        if (string.IsNullOrEmpty(sortName) || string.IsNullOrEmpty(unitName) || string.IsNullOrEmpty(keywordName)) continue;

                        // The duplicate key joins the three trimmed names with "***"; "P","U","K"
                        // becomes "P***U***K", and a second identical row is neither added nor
                        // counted.
                        if (!tmpDic[this.cmb_download_account.Text].ContainsKey(sortName + "***" + unitName + "***" + keywordName)) {
                            System.Data.DataRow tr;
                            tr = accountDetailTableCollection[this.cmb_download_account.Text].NewRow();

                            tr["des1"] = sortName;
                            tr["des2"] = unitName;
                            tr["des3"] = keywordName;

                            accountDetailTableCollection[this.cmb_download_account.Text].Rows.Add(tr);
                            tmpDic[this.cmb_download_account.Text].Add(sortName + "***" + unitName + "***" + keywordName, sortName + "***" + unitName + "***" + keywordName);
                            totalCount++;
                        }
                    }

                    // The maximum equals the number of unique rows, which matches the one-per-row
                    // steps SearchKeywords makes after EditValue was reset to 0 above.
                    this.progressBarControl1.Properties.Maximum = totalCount;

                } else {
                    int totalCount = 0;

                    //从第2行开始（第1行是描述）
                    for (int m = 1; m < rowCount; m++) {
                        if (isNullOrEmptyRow(rg[m, 0, m, atLeastColumnIndex], leastColumnCount)) continue;

                        // The account name is not trimmed, so it must match an account's Accname
                        // exactly, spaces included, for GetAccid to resolve it; otherwise the rows
                        // go to the name-only branch.
                        string accname = (rg[m, 0].Value) != null ? (rg[m, 0].Value).ToString() : string.Empty;
                        System.Data.DataRow tr = null;

                        // The table is created before the emptiness check below, so an account
                        // seen only on incomplete rows still gets a table with no rows, which
                        // SearchKeywords skips.
                        if (!accountDetailTableCollection.ContainsKey(accname)) {
                            accountDetailTableCollection.Add(accname, this.GetTemplateTable());
                            tmpDic.Add(accname, new Dictionary<string, string>());
                        }
                        //其中第1列为账户accname，不在此读取

                        //计划名称；单元名称；关键词名称；
                        string sortName = (rg[m, 1].Value) != null ? ((rg[m, 1].Value).ToString().Trim()) : string.Empty;
                        string unitName = (rg[m, 2].Value) != null ? (rg[m, 2].Value).ToString().Trim() : string.Empty;
                        string keywordName = (rg[m, 3].Value) != null ? (rg[m, 3].Value).ToString().Trim() : string.Empty;

                        if (string.IsNullOrEmpty(accname) || string.IsNullOrEmpty(sortName) || string.IsNullOrEmpty(unitName) || string.IsNullOrEmpty(keywordName)) continue;

                        if (!tmpDic[accname].ContainsKey(sortName + "***" + unitName + "***" + keywordName)) {
                            tr = accountDetailTableCollection[accname].NewRow();

                            tr["des1"] = sortName;
                            tr["des2"] = unitName;
                            tr["des3"] = keywordName;

                            accountDetailTableCollection[accname].Rows.Add(tr);
                            tmpDic[accname].Add(sortName + "***" + unitName + "***" + keywordName, sortName + "***" + unitName + "***" + keywordName);
                            totalCount++;
                        }
                    }

                    this.progressBarControl1.Properties.Maximum = totalCount;

                }


                agCell1.Workbook.ReleaseLock();
            } catch (Exception ex) {
                CLLog.Error(ex.Message, ex);
            }
            return accountDetailTableCollection;
        }

        /// <summary>
        /// Clears the active grid tab and the file label, then forces a collection so the cleared
        /// workbook data can be reclaimed.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            agCell1.EmptyWorkbookView(agCell1.Workbook.ActiveTabIndex);
            this.txt_importFile.Text = string.Empty;
            System.GC.Collect();
        }

        /// <summary>
        /// Copies ids, names and status fields from the matched keyword row. A null priceRatio
        /// becomes 0; a null or zero unitPriceRatio falls back to PriceRatio (priceRatio 1.2 with
        /// unitPriceRatio 0 gives 1.2 for both); a null price falls back to maxPrice. When cost
        /// data exists, the record also gets click, view, cost, CPC and position figures.
        /// </summary>
        private AGEnterpriseKeywordInfo GetKeywordInfo(NorraTor.Entity.ZallaBexInfo accInfo, System.Data.DataRow dr, System.Data.DataTable costTable)
        {
            AGEnterpriseKeywordInfo info = new AGEnterpriseKeywordInfo();

            info.PlanId = Convert.ToInt64(dr["src1"]);
            info.UnitId = Convert.ToInt64(dr["src2"]);
            info.KeywordId = Convert.ToInt64(dr["src3"]);
            info.PlanName = Convert.ToString(dr["des1"]);
            info.UnitName = Convert.ToString(dr["des2"]);
            info.KeywordName = Convert.ToString(dr["des3"]);
            info.MatchType = Convert.ToString(dr["matchType"]);
            info.Pause = Convert.ToInt32(dr["pause"]);
            info.Status = Convert.ToString(dr["status"]);
            info.Quality = Convert.ToInt32(dr["quality"]);
            info.MobileQuality = Convert.ToInt32(dr["mobilequality"]);
            info.PriceRatio = !dr.IsNull("priceRatio") ? Convert.ToDouble(dr["priceRatio"]) : 0d;
            if (dr.IsNull("unitPriceRatio"))
            {
                info.UnitPriceRatio = info.PriceRatio;
            }
            else
            {
                info.UnitPriceRatio = Convert.ToDouble(dr["unitPriceRatio"]);
                if (info.UnitPriceRatio == 0)
                {
                    info.UnitPriceRatio = info.PriceRatio;
                }
            }

            if (!dr.IsNull("price")) { info.Price = Convert.ToDouble(dr["price"]); } else { info.Price = Convert.ToDouble(dr["maxPrice"]); }
            info.UnitPause = Convert.ToString(dr["pause2"]);
            info.PlanPause = Convert.ToString(dr["pause1"]);
            info.AccName = accInfo.Accname;
            if (costTable != null)
            {
                // Looks up the cost row by the keyword's plan, unit and keyword ids as long
                // values, against the key set on src1 to src3 in SearchKeywords.
                System.Data.DataRow costRow = costTable.Rows.Find(new object[] { info.PlanId, info.UnitId, info.KeywordId });
                if (costRow != null)
                {
                    long clicks = 0;
                    long views = 0;
                    double cost = 0d;
                    double ctr = 0d;
                    double cpc = 0d;
                    double avgRank = 0d;
                    // Parsed with TryParse, so a value that does not parse leaves that figure at 0
                    // instead of throwing.
                    long.TryParse(costRow["click"].ToString(), out clicks);
                    long.TryParse(costRow["impression"].ToString(), out views);
                    // CTR is clicks over impressions as doubles: 5 clicks over 200 impressions
                    // gives 0.025.
                    ctr = (double)clicks / (double)views;
                    double.TryParse(costRow["cpc"].ToString(), out cpc);
                    double.TryParse(costRow["cost"].ToString(), out cost);
                    double.TryParse(costRow["position"].ToString(), out avgRank);
                    info.Clicks = clicks;
                    info.Views = views;
                    info.Cost = cost;
                    info.CTR = ctr;
                    info.CPC = cpc;
                    info.AverageRank = avgRank;

                }
            }
            return info;
        }


        /// <summary>
        /// Only the account and the three names are set; ids, settings and statistics keep their
        /// defaults.
        /// </summary>
        private AGEnterpriseKeywordInfo GetKeywordInfo(string accName, string des1, string des2, string des3)
        {
            AGEnterpriseKeywordInfo keyword = new AGEnterpriseKeywordInfo();
            keyword.AccName = accName;
            keyword.PlanName = des1;
            keyword.UnitName = des2;
            keyword.KeywordName = des3;



            return keyword;
        }

        /// <summary>
        /// Keeps the form open while the worker is still running and calling Invoke on it.
        /// </summary>
        private void FrmImportKeywords_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.isSearching)
                e.Cancel = true;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container when disposing, then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers: the checkbox to chk_multiAcc_CheckedChanged,
        /// browse to btn_next_Click, the clear link to linkLabel1_LinkClicked, confirm to
        /// btnExport_Click, and form closing to FrmImportKeywords_FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImportKeywords));
            this.agCell1 = new NorraTor.Controls.AGCell();
            this.txt_importFile = new DevExpress.XtraEditors.LabelControl();
            this.chk_multiAcc = new DevExpress.XtraEditors.CheckEdit();
            this.btn_select = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmb_download_account = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btn_confirm = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.chk_multiAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_download_account.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // agCell1
            // 
            this.agCell1.AGCellFormat = null;
            this.agCell1.AGCellFormatWidth = null;
            this.agCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.agCell1.DelAsWholeRow = false;
            this.agCell1.LinkColumn = -1;
            this.agCell1.LinkFileNameDic = ((Dictionary<int, string>)(resources.GetObject("agCell1.LinkFileNameDic")));
            this.agCell1.Location = new System.Drawing.Point(12, 87);
            this.agCell1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.agCell1.Name = "agCell1";
            this.agCell1.Size = new System.Drawing.Size(648, 278);
            this.agCell1.TabIndex = 44;
            // 
            // txt_importFile
            // 
            this.txt_importFile.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_importFile.Location = new System.Drawing.Point(181, 57);
            this.txt_importFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txt_importFile.Name = "txt_importFile";
            this.txt_importFile.Size = new System.Drawing.Size(0, 20);
            this.txt_importFile.TabIndex = 43;
            // 
            // chk_multiAcc
            // 
            this.chk_multiAcc.Location = new System.Drawing.Point(305, 15);
            this.chk_multiAcc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chk_multiAcc.Name = "chk_multiAcc";
            this.chk_multiAcc.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_multiAcc.Properties.Appearance.Options.UseFont = true;
            this.chk_multiAcc.Properties.Caption = "多账户文件";
            this.chk_multiAcc.Size = new System.Drawing.Size(105, 24);
            this.chk_multiAcc.TabIndex = 42;
            this.chk_multiAcc.CheckedChanged += new System.EventHandler(this.chk_multiAcc_CheckedChanged);
            // 
            // btn_select
            // 
            this.btn_select.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btn_select.Appearance.Options.UseFont = true;
            this.btn_select.ButtonStyle = BorderStyles.HotFlat;
            this.btn_select.Location = new System.Drawing.Point(88, 52);
            this.btn_select.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btn_select.Name = "btn_select";
            this.btn_select.Size = new System.Drawing.Size(87, 30);
            this.btn_select.TabIndex = 41;
            this.btn_select.Text = "浏览";
            this.btn_select.Click += new System.EventHandler(this.btn_next_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(12, 56);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(70, 20);
            this.labelControl2.TabIndex = 40;
            this.labelControl2.Text = "选择文件：";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 20);
            this.labelControl1.TabIndex = 39;
            this.labelControl1.Text = "选择账户：";
            // 
            // cmb_download_account
            // 
            this.cmb_download_account.EditValue = "0";
            this.cmb_download_account.Location = new System.Drawing.Point(88, 12);
            this.cmb_download_account.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmb_download_account.Name = "cmb_download_account";
            this.cmb_download_account.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmb_download_account.Properties.Appearance.Options.UseFont = true;
            this.cmb_download_account.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_download_account.Size = new System.Drawing.Size(211, 26);
            this.cmb_download_account.TabIndex = 38;
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.BorderStyle = BorderStyles.HotFlat;
            this.labelControl4.Location = new System.Drawing.Point(-2, 407);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(673, 1);
            this.labelControl4.TabIndex = 45;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Location = new System.Drawing.Point(14, 366);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(544, 20);
            this.labelControl5.TabIndex = 46;
            this.labelControl5.Text = "请输入关键词信息（每行一个），您也可直接从Excel复制并粘贴，或直接导入Excel文件";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel1.Location = new System.Drawing.Point(628, 65);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(32, 17);
            this.linkLabel1.TabIndex = 47;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "清空";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // btn_confirm
            // 
            this.btn_confirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_confirm.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(120)))), ((int)(((byte)(198)))));
            this.btn_confirm.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(89)))), ((int)(((byte)(151)))));
            this.btn_confirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btn_confirm.Appearance.ForeColor = System.Drawing.Color.White;
            this.btn_confirm.Appearance.Options.UseBackColor = true;
            this.btn_confirm.Appearance.Options.UseBorderColor = true;
            this.btn_confirm.Appearance.Options.UseFont = true;
            this.btn_confirm.Appearance.Options.UseForeColor = true;
            this.btn_confirm.ButtonStyle = BorderStyles.UltraFlat;
            this.btn_confirm.Location = new System.Drawing.Point(585, 419);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(75, 25);
            this.btn_confirm.TabIndex = 48;
            this.btn_confirm.Text = "确定";
            this.btn_confirm.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(12, 388);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(648, 14);
            this.progressBarControl1.TabIndex = 49;
            this.progressBarControl1.Visible = false;
            // 
            // FrmImportKeywords
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(672, 457);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.agCell1);
            this.Controls.Add(this.txt_importFile);
            this.Controls.Add(this.chk_multiAcc);
            this.Controls.Add(this.btn_select);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.cmb_download_account);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportKeywords";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导入关键词";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmImportKeywords_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.chk_multiAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_download_account.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The grid the user fills; ReadExcel reads worksheet 0 of its active workbook.
        /// </summary>
        private NorraTor.Controls.AGCell agCell1;
        private DevExpress.XtraEditors.LabelControl txt_importFile;
        private DevExpress.XtraEditors.CheckEdit chk_multiAcc;
        private DevExpress.XtraEditors.SimpleButton btn_select;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Its Text serves as the account key in single-account mode and must equal an Accname for
        /// GetAccid to resolve it.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_download_account;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevExpress.XtraEditors.SimpleButton btn_confirm;
        /// <summary>
        /// Hidden until SearchKeywords shows it; ReadExcel sets its maximum and the worker steps it
        /// once per row.
        /// </summary>
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
    }

}
