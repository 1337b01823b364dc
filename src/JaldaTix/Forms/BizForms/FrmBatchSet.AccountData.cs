/*
 * Bulk-edit form support that turns rows typed or imported into the agCell1 worksheet into DataRow
 * lists for sublink and phone batches, and manages the image picker and the sheet layout. Row 0 of
 * the sheet is always the header: the readers start at row 1, and the layout handlers clear row 0
 * before initWorkbookFormat redraws it. Each reader takes the workbook lock, reads cells whose
 * positions depend on the current `type`, and releases the lock in finally. Switching account
 * replaces `currentSe`, `localBatch.SE` and `_infoservice` together, so later calls use the new
 * account.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AGBaseEntity;
using NorraTor.Entity;
using TeltaLix;
using TeltaLix.Editor;
using DevExpress.XtraEditors;
using ICSharpCode.SharpZipLib.Zip;
using SpreadsheetGear;
using NorraTor.Controls;
using System.Data;
using NorraTor.DDL;
using NorraTor.Function;
using DevExpress.XtraTreeList.Nodes;

namespace JaldaTix.Forms.BizForms
{
    public partial class FrmBatchSet : XtraForm
    {
        /// <summary>
        /// Maps the form's SetLevel to the matching Level and asks
        /// AccountDataConstructor.GetInstance_DPK for a constructor. SetLevel.Group maps to
        /// Level.Unit and SetLevel.Img to Level.Image. Any level not listed leaves the result null,
        /// so callers get null back.
        /// </summary>
        private TeltaLix.AccountDataConstructor GetDataStructor(ZallaBexInfo account, SetLevel level)
        {
            AccountDataConstructor c = null;
            switch (level)
            {
                case SetLevel.Plan:
                    c = AccountDataConstructor.GetInstance_DPK(account, Level.Plan);
                    break;
                case SetLevel.Group:
                    c = AccountDataConstructor.GetInstance_DPK(account, Level.Unit);
                    break;
                case SetLevel.Keyword:
                    c = AccountDataConstructor.GetInstance_DPK(account, Level.Keyword);
                    break;
                case SetLevel.Idea:
                    c = AccountDataConstructor.GetInstance_DPK(account, Level.Idea);
                    break;
                case SetLevel.Sublink:
                    c = AccountDataConstructor.GetInstance_DPK(account, Level.Sublink);
                    break;
                case SetLevel.Phone:
                    c = AccountDataConstructor.GetInstance_DPK(account, Level.Phone);
                    break;
                case SetLevel.Img:
                    c = AccountDataConstructor.GetInstance_DPK(account, Level.Image);
                    break;
            }
            return c;
        }

        /// <summary>
        /// Disables the account picker, import and next buttons and the sheet, and shows the wait
        /// panel while constructTable runs. Control changes go through Invoke so they run on the UI
        /// thread even when this is called from a worker thread. constructTable itself runs on the
        /// calling thread.
        /// </summary>
        private void LoadTables()
        {
            try
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    this.waitPanel.Visible = true;
                    this.cmb_download_account.Enabled = false;
                    this.btn_import.Enabled = false;
                    this.btn_next.Enabled = false;
                    this.agCell1.Enabled = false;
                }));
                constructTable();
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            finally
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    this.waitPanel.Visible = false;
                    this.cmb_download_account.Enabled = true;
                    this.btn_import.Enabled = true;
                    this.btn_next.Enabled = true;
                    this.agCell1.Enabled = true;
                }));
            }
        }

        /// <summary>
        /// Returns true when at least one data row below the header is not flagged by
        /// isNullOrEmptyRow. Exceptions are logged and count as no rows.
        /// </summary>
        private bool IsUsed()
        {
            int rows = 0;
            try
            {
                int columns;
                int headerColoumns;
                // The range spans columns 0 through 9 inclusive, which is ten cells, matching
                // headerColoumns.
                columns = 9;
                headerColoumns = 10;
                agCell1.Workbook.GetLock();
                int rowcount = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                IRange range = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                // Starts at 1 to skip the header row, so a sheet holding only its header gives
                // false.
                for (int i = 1; i < rowcount; i++)
                {
                    if (isNullOrEmptyRow(range[i, 0, i, columns], headerColoumns))
                    {
                        continue;
                    }
                    rows++;
                }
                agCell1.Workbook.ReleaseLock();
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return rows > 0;
        }

        /// <summary>
        /// Runs on every account selection. The header row is cleared and initUI rebuilds the
        /// layout for the new account's SE, even when the SE has not changed.
        /// </summary>
        private void cmb_download_account_SelectedValueChanged(object sender, EventArgs e)
        {
            agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0].EntireRow.Clear();

            ZallaBexInfo info = GetAccountInfoByName(cmb_download_account.Text);
            int newSe = info.SE;
            initUI(setLevel, type, newSe);

            // The SE-bound state is updated only when the SE really changes. `currentSe`,
            // `localBatch.SE` and `_infoservice` are kept in step.
            if (currentSe != newSe)
            {
                currentSe = newSe;
                localBatch.SE = newSe;
                _infoservice = AppCommonSettingsHelper.GetInstance().GetInfoService(newSe);

                int rows = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                // A RowCount above 1 means something beyond the header row is present, so the user
                // is asked whether to clear the current data. Answering No keeps the rows under
                // the new account's layout.
                if (rows > 1)
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("要清空当前的账户数据吗？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Clearing the sheet also empties the import-file path box, so the cleared
                        // data and the chosen file stay consistent.
                        agCell1.EmptyWorkbookView(agCell1.Workbook.ActiveTabIndex);
                        //清空上传文件路径文本框
                        this.txt_importFile.Text = string.Empty;
                        GC.Collect();
                    }
                }
            }
        }

        /// <summary>
        /// Builds sublinkTable rows from a name-based sheet. Columns 0 and 1 go to des1 and des2,
        /// and column 2 goes to subdes1. Empty cells leave the column at its DataTable default.
        /// </summary>
        private List<DataRow> GetSublinkRowList_360()
        {
            List<DataRow> rowList = new List<DataRow>();
            DataRow row = null;
            int columns;
            int headerColoumns;
            // The check covers columns 0 through 5, six cells, which is the widest layout read
            // here.
            columns = 5;
            headerColoumns = 6;
            try
            {
                agCell1.Workbook.GetLock();
                int rowcount = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                IRange range = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                for (int i = 1; i < rowcount; i++)
                {
                    if (isNullOrEmptyRow(range[i, 0, i, columns], headerColoumns))
                    {
                        continue;
                    }
                    row = sublinkTable.NewRow();
                    if (range[i, 0].Value != null) row["des1"] = range[i, 0].Value;
                    if (range[i, 1].Value != null) row["des2"] = range[i, 1].Value;
                    if (range[i, 2].Value != null) row["subdes1"] = range[i, 2].Value;
                    // In AddUpdate mode, column 3 is sublink1, column 4 is the device and column 5
                    // is the pause code. Otherwise column 3 holds the device.
                    if (type == OptType.AddUpdate)
                    {
                        if (range[i, 3].Value != null) row["sublink1"] = range[i, 3].Value;
                        // Device text starting with "移动", after trimming, becomes 1 and any other
                        // text becomes 0. For example, "移动设备" gives 1.
                        if (range[i, 4].Value != null) row["device"] = range[i, 4].Value.ToString().Trim().StartsWith("移动") ? 1 : 0;
                        if (range[i, 5].Value != null) row["pause"] = Convert.ToInt16(getPauseCode(range[i, 5].Value.ToString().Trim()));
                    }
                    else
                    {
                        if (range[i, 3].Value != null) row["device"] = range[i, 3].Value.ToString().Trim().StartsWith("移动") ? 1 : 0;
                    }


                    rowList.Add(row);

                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                rowList.Clear();
                XtraMessageBox.Show("导入失败：" + e.Message, "提示", MessageBoxButtons.OK);
            }
            finally
            {
                agCell1.Workbook.ReleaseLock();
            }
            return rowList;
        }

        /// <summary>
        /// Reads the ID-keyed sublink layout. Column 0 is parsed through getLongValue into
        /// sublinkId, and column 1 goes to subdes1.
        /// </summary>
        private List<DataRow> GetSublinkRowListById_360()
        {
            List<DataRow> rowList = new List<DataRow>();
            DataRow row = null;
            int columns;
            int headerColoumns;
            // The check covers columns 0 through 4, five cells.
            columns = 4;
            headerColoumns = 5;
            try
            {
                agCell1.Workbook.GetLock();
                int rowcount = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                IRange range = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                for (int i = 1; i < rowcount; i++)
                {
                    if (isNullOrEmptyRow(range[i, 0, i, columns], headerColoumns))
                    {
                        continue;
                    }
                    row = sublinkTable.NewRow();
                    if (range[i, 0].Value != null) row["sublinkId"] = getLongValue(range[i, 0].Value.ToString().Trim());
                    if (range[i, 1].Value != null) row["subdes1"] = range[i, 1].Value;
                    // The AddUpdate layout is sublink1, device, pause in columns 2 to 4. The other
                    // layout puts the device in column 2 and sublink1 in column 3.
                    if (type == OptType.AddUpdate)
                    {
                        if (range[i, 2].Value != null) row["sublink1"] = range[i, 2].Value;
                        if (range[i, 3].Value != null) row["device"] = range[i, 3].Value.ToString().Trim().StartsWith("移动") ? 1 : 0;
                        if (range[i, 4].Value != null) row["pause"] = Convert.ToInt16(getPauseCode(range[i,4].Value.ToString().Trim()));
                    }
                    else
                    {
                        if (range[i, 2].Value != null) row["device"] = range[i, 2].Value.ToString().Trim().StartsWith("移动") ? 1 : 0;
                        if (range[i, 3].Value != null) row["sublink1"] = range[i, 3].Value;
                    }
                    rowList.Add(row);

                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                rowList.Clear();
                XtraMessageBox.Show("导入失败：" + e.Message, "提示", MessageBoxButtons.OK);
            }
            finally
            {
                agCell1.Workbook.ReleaseLock();
            }
            return rowList;
        }

        /// <summary>
        /// Builds phoneTable rows. Columns 0 to 2 go to des1, des2 and phonenum, and column 3 is
        /// read as a pause code only in AddUpdate mode. Any exception empties the list and reports
        /// the error, as the sublink readers do.
        /// </summary>
        private List<DataRow> GetPhone_360()
        {
            List<DataRow> rowList = new List<DataRow>();
            DataRow row = null;
            int columns;
            int headerColoumns;
            // The check covers columns 0 through 3, four cells.
            columns = 3;
            headerColoumns = 4;
            try
            {
                agCell1.Workbook.GetLock();
                int rowcount = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                IRange range = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;
                for (int i = 1; i < rowcount; i++)
                {
                    if (isNullOrEmptyRow(range[i, 0, i, columns], headerColoumns))
                    {
                        continue;
                    }
                    row = phoneTable.NewRow();
                    if (range[i, 0].Value != null) row["des1"] = range[i, 0].Value;
                    if (range[i, 1].Value != null) row["des2"] = range[i, 1].Value;
                    if (range[i, 2].Value != null) row["phonenum"] = range[i, 2].Value;
                    if (type == OptType.AddUpdate)
                    {
                        if (range[i, 3].Value != null) row["pause"] = Convert.ToInt16(getPauseCode(range[i, 3].Value.ToString().Trim()));
                    }

                    rowList.Add(row);

                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                rowList.Clear();
                XtraMessageBox.Show("导入失败：" + e.Message, "提示", MessageBoxButtons.OK);
            }
            finally
            {
                agCell1.Workbook.ReleaseLock();
            }
            return rowList;
        }

        /// <summary>
        /// Reveals the image-import label, button, preview and device selector. None of these are
        /// hidden again here.
        /// </summary>
        private void SetImageButtonVisible()
        {
            labelControl4.Visible = true;
            btn_importImg.Visible = true;
            labelControl5.Visible = true;
            picEdit.Visible = true;
            cmbDevice.Visible = true;
        }

        /// <summary>
        /// Lets the user pick a PNG or JPEG and accepts it only when its size and pixel dimensions
        /// fit the selected device. On success it fills the preview and `localImgPath`. Rejected
        /// files leave the previous image and path unchanged.
        /// </summary>
        private void btn_importImg_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog2.Filter = "image files|*.png;*.jpg;*.jpeg";
            if (openFileDialog2.ShowDialog() == (System.Windows.Forms.DialogResult.OK))
            {
                string fileName = openFileDialog2.FileName;
                FileInfo info = new FileInfo(fileName);
                long fileBytes = info.Length;
                // Integer division truncates to whole kilobytes. A 31,000-byte file becomes 30 and
                // passes the 30 KB limit, while 31,744 bytes becomes 31 and is rejected.
                long fileLength = fileBytes / 1024;
                // Image.FromFile keeps the file open until the image is disposed. Copying it into
                // a new Bitmap and disposing the original frees the file while keeping the pixels.
                Image _image = Image.FromFile(fileName);
                Image image = new Bitmap(_image);
                _image.Dispose();
                int width = image.Width;
                int height = image.Height;
                int d = Convert.ToInt32(cmbDevice.EditValue);
                // Device 1 allows up to 2048 KB and exactly 200x200 pixels. Any other device value
                // allows at most 30 KB and exactly 121x75 pixels.
                if (d == 1)
                {
                    if (fileLength > 2048)
                    {
                        XtraMessageBox.Show("图片大小不能超过2M",
                            "提示",
                            MessageBoxButtons.OK);
                        return;
                    }
                    if (width != 200 || height != 200)
                    {
                        XtraMessageBox.Show("图片大小应为200x200像素",
                            "提示",
                            MessageBoxButtons.OK);
                        return;
                    }
                }
                else
                {
                    if (fileLength > 30)
                    {
                        XtraMessageBox.Show("图片大小不能超过30k",
                            "提示",
                            MessageBoxButtons.OK);
                        return;
                    }
                    if (width != 121 || height != 75)
                    {
                        XtraMessageBox.Show("图片大小应为121x75像素",
                            "提示",
                            MessageBoxButtons.OK);
                        return;
                    }
                }
                picEdit.Image = image;
                localImgPath = info.FullName;
            }
        }

        /// <summary>
        /// Resizes the preview to suit the chosen device: 105x60 for device 0, 108x108 otherwise.
        /// The box moves down 48 pixels for device 0 and up 48 for any other value, relative to
        /// where it is now. The image is cleared so a picture checked against the old device cannot
        /// remain.
        /// </summary>
        private void cmbDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = Convert.ToInt32(cmbDevice.EditValue);
            Point p;
            if (type == 0)
            {
                picEdit.Width = 105;
                picEdit.Height = 60;
                p = new Point(picEdit.Location.X, picEdit.Location.Y + 48);
                picEdit.Location = p;
            }
            else
            {
                picEdit.Width = 108;
                picEdit.Height = 108;
                p = new Point(picEdit.Location.X, picEdit.Location.Y - 48);
                picEdit.Location = p;
            }
            picEdit.Image = null;
        }

        /// <summary>
        /// Rebuilds the sheet header when the checkbox toggles. Checked selects the "Id" header and
        /// width sets, unchecked selects the name-based sets. `type` then picks the AddUpdate or
        /// the other variant for the Idea, Sublink and Keyword levels.
        /// </summary>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing row 0 under the workbook lock keeps a stale header from staying when the
            // new format has fewer columns. At any other level the header stays cleared and no
            // format is applied.
            agCell1.Workbook.GetLock();
            agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0].EntireRow.Clear();
            agCell1.Workbook.ReleaseLock();
            // The wait cursor covers the formatting calls and is reset at the end. An exception
            // from initWorkbookFormat would leave it set.
            this.Cursor = Cursors.WaitCursor;
            if (checkEdit1.Checked)
            {
                if (type == OptType.AddUpdate)
                {
                    if (setLevel == SetLevel.Idea)
                    {
                        initWorkbookFormat(ideaHeadersId_360, ideaWidthsId_360);
                    }
                    else if (setLevel == SetLevel.Sublink)
                    {
                        initWorkbookFormat(sublinkHeadersId_addupdate_360, sublinkWidthsId_addupdate_360);
                    }
                    else if (setLevel == SetLevel.Keyword)
                    {
                        initWorkbookFormat(keywordHeadersId_360, keywordWidthsId_360);
                    }
                    
                }
                else
                {
                    if (setLevel == SetLevel.Idea)
                    {
                        initWorkbookFormat(ideaHeadersId_Des_360, ideaWidthsId_Des_360);
                    }
                    else if (setLevel == SetLevel.Sublink)
                    {
                        initWorkbookFormat(sublinkHeadersId_del_360, sublinkWidthsId_del_360);
                    }
                    else if (setLevel == SetLevel.Keyword)
                    {
                        initWorkbookFormat(keywordHeadersId_Des, keywordWidthsId_Des);
                    }
                }
            }
            else
            {
                if (type == OptType.AddUpdate)
                {
                    if (setLevel == SetLevel.Idea)
                    {
                        initWorkbookFormat(ideaHeaders_360, ideaWidths_360);
                    }
                    else if (setLevel == SetLevel.Sublink)
                    {
                        initWorkbookFormat(sublinkHeaders_addupdate_360, sublinkWidths_addupdate_360);
                    }
                    else if (setLevel == SetLevel.Keyword)
                    {
                        initWorkbookFormat(keywordHeaders_360, keywordWidths_360);
                    }
                }
                else
                {
                    if (setLevel == SetLevel.Idea)
                    {
                        initWorkbookFormat(ideaHeaders_Des_360, ideaWidths_Des_360);
                    }
                    else if (setLevel == SetLevel.Sublink)
                    {
                        initWorkbookFormat(sublinkHeaders_del_360, sublinkWidths_del_360);
                    }
                    else if (setLevel == SetLevel.Keyword)
                    {
                        initWorkbookFormat(keywordHeaders_Des, keywordWidths_Des);
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Disposes designer-created components only on an explicit dispose, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
