/*
 * Edits the image, link, pause and device fields of one or more data rows; each control's Tag
 * names the column it edits. User edits go through GetOldValue and IsValueChanged, and only real
 * changes reach DataValueChanged, followed by ReinitWarningControl. ReinitControlByData fills the
 * controls from Data, using merged defaults in multi mode or the first row otherwise. The device
 * value decides which editors are enabled, and image replacement checks file size and pixel
 * dimensions per device before copying the file locally. The preview control is refreshed after
 * each path that changes the image or link.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;

using NorraTor.Function;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.Interface;
using JaldaTix.Interface;
using TeltaLix;
using NorraTor;
using DevExpress.XtraEditors;
using NorraTor.RENTETIX;
using AG360Viewer.InfoPnl;



namespace AG360Viewer
{
    public partial class ImageInfoPnl : JaldaTix.Controls.BaseInfoPnl
    {

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ImageInfoPnl()
        {
            // InitializeComponent must run first, because Bind sets Tags on the controls it
            // creates and attaches handlers to them.
            InitializeComponent();
            Bind();                    
        }
        #endregion

        #region 基本方法
        #region Bind
        public override sealed void Bind()
        {

            // The designer set this Tag to "imgUrl". Here it becomes "imgurl", the same key that
            // ReinitControlByData passes to GetDefaultValue.
            imgLinkText.Tag = "imgurl";
            textUrl.Tag = "link";
            cmbPause.Tag = "pause";
            cmbDevice.Tag = "device";
            statusStaticText.Tag = "status";
            // The link is committed when focus leaves the box, not on each keystroke.
            textUrl.Leave += ImageUrl_Leave;
            cmbPause.EditValueChanged += CmbPauseEditValueChanged;
            cmbDevice.EditValueChanged += CmbDeviceEditValueChanged;
        }

        /// <summary>
        /// Normalizes the typed link, compares it with the stored "link" value, and sends a
        /// one-entry column/value dictionary to DataValueChanged only when the two differ.
        /// </summary>
        private void ImageUrl_Leave(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The text is lowercased only for the URL test and the prefix check; the original case
            // is kept when a prefix is added.
            string url = textUrl.Text.Trim();
            if (TeltaLix.Function.IsURL(url.ToLower()))
            {
                if (!url.ToLower().StartsWith("http://") && !url.ToLower().StartsWith("https://"))
                    textUrl.Text = string.Format("http://{0}", url);//根据用户输入自动添加http://
            }
            Dictionary<string, string> colValuePairs = new Dictionary<string, string>();

            string columnName = textUrl.Tag.ToString();
            string oldValue = GetOldValue(columnName);
            // The value is read again after the prefix may have been added, so the stored link
            // includes the prefix.
            string newValue = textUrl.Text.Trim();


            // When the trimmed text equals the old value, nothing is written and the warnings are
            // not refreshed.
            if (IsValueChanged(oldValue, newValue, false))
            {
                colValuePairs.Add(columnName, newValue);
                DataValueChanged(colValuePairs);              

                ReinitWarningControl("推广图片");
            }

            Cursor.Current = Cursors.Default;

            RefreshImagePreview();
        }
        #endregion
        #region ReinitControlByData

        /// <summary>
        /// 根据当前的数据来重新初始化控件
        /// </summary>
        protected override void ReinitControlByData()
        {
            // With no data, the fields are cleared and only the change button and device combo are
            // disabled. textUrl and cmbPause keep whatever enabled state they had.
            if (Data == null)
            {
                imgLinkText.Text = string.Empty;
                textUrl.Text = string.Empty;
                // An empty string matches neither item value (0 or 1), so no item is selected.
                cmbPause.EditValue = string.Empty;
                cmbDevice.EditValue = string.Empty;
                statusStaticText.Text = string.Empty;
                changeImgBtn.Enabled = false;
                cmbDevice.Enabled = false;
            }
            else
            {
                textUrl.Text = GetDefaultValue("link");
                imgLinkText.Text = GetDefaultValue("imgurl");
                statusStaticText.Text = GetDefaultValue("status");

                // In multi mode, a value equal to _multiDefault sets the combo to null, which
                // shows its NullText. An empty value leaves the combo as it was.
                if (_isMultiMode)
                {
                    string pause = GetDefaultValue("pause");
                    if (pause == _multiDefault)
                    {
                        cmbPause.EditValue = null;
                    }
                    else if (!string.IsNullOrEmpty(pause))
                    {
                        int val;
                        // TryParse leaves val at 0 on failure, so a non-numeric pause selects the
                        // item with value 0.
                        int.TryParse(pause, out val);
                        cmbPause.EditValue = val;
                    }

                    string device = GetDefaultValue("device");
                    if (device == _multiDefault)
                    {
                        cmbDevice.EditValue = null;
                        // A device value shared by no common row disables the link, pause and
                        // change-image editors.
                        EnableControl(false);
                    }
                    else if (!string.IsNullOrEmpty(device))
                    {
                        int val;
                        int.TryParse(device, out val);
                        cmbDevice.EditValue = val;
                        // Only device 1 enables the editors; 0 disables them. An empty device
                        // value skips EnableControl, so the enabled states stay unchanged.
                        EnableControl(val == 1);//move设备
                    }
                }
                else
                {
                    // Single mode reads the first row directly. A non-numeric value parses to 0,
                    // and DBNull's ToString gives an empty string, which also parses to 0.
                    int val;
                    int.TryParse(Data[0]["pause"].ToString(), out val);
                    cmbPause.EditValue = val;
                    int val2;
                    int.TryParse(Data[0]["device"].ToString(), out val2);
                    cmbDevice.EditValue = val2;
                    EnableControl(val2 == 1);//move设备
                }
            }

            // Both branches end by syncing the preview and refreshing the warning control.
            RefreshImagePreview();
            ReinitWarningControl("图片");
        }


        private void EnableControl(bool enable)
        {
            // The device combo's enabled state does not follow the flag; it depends only on
            // IsAllDataAdded.
            textUrl.Enabled = cmbPause.Enabled = changeImgBtn.Enabled = enable;
            cmbDevice.Enabled = IsAllDataAdded();
        }
        private void RefreshImagePreview()
        {
            // The preview only mirrors the two text boxes, so it must be called after any change
            // to them.
            imageSnapShot1.ImgPath = imgLinkText.Text;
            imageSnapShot1.LinkText = textUrl.Text;
        }
        #endregion

        #region BindColumnEvent

        /// <summary>
        /// 绑定控件与数据列之间的联系(不需要手动绑定的控件请通过Tag属性来绑定)
        /// </summary>
        protected override void BindColumnEvent()
        {
            // This is the counterpart of RemoveColumnEvent, which detaches these same two
            // handlers.
            cmbPause.EditValueChanged += CmbPauseEditValueChanged;
            cmbDevice.EditValueChanged += CmbDeviceEditValueChanged;
        }
        #endregion

        #region RemoveColumnEvent
        /// <summary>
        /// 从当前的数据源的相关列上解除控件的绑定
        /// </summary>
        protected override void RemoveColumnEvent()
        {
            cmbPause.EditValueChanged -= CmbPauseEditValueChanged;
            cmbDevice.EditValueChanged -= CmbDeviceEditValueChanged;
        }
        #endregion

        #region CheckInputInfo
        /// <summary>
        /// 检查图片信息是否完整,返回错误信息
        /// </summary>
        protected override string CheckInputInfo(DataRowView dr)
        {
            // A null row produces an empty error list, which is still passed to GetErrorMessage.
            List<string> errors = new List<string>();

            if (dr != null)
            {
                // The image validation rules live in AGEditorUtility, which appends messages to
                // errors by reference.
                TeltaLix.AGEditorUtility.GetInstance().CheckInputInfo_Image(dr.Row, ref errors);
            }
            return GetErrorMessage(errors);
        }
        #endregion
        #endregion
        /// <summary>
        /// 更换图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void changeImgBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "image files|*.png;*.jpg;*.jpeg";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path = dialog.FileName;
                FileInfo fi = new FileInfo(path);
                long size = fi.Length;
                // Integer division rounds the size down to whole kilobytes.
                long size1 = size / 1024;
                // The file stays open and locked by GDI+ until img is disposed; the pixel check
                // needs only Width and Height, so it is disposed once they are read.
                Image img = Image.FromFile(path);
                int imgWidth = img.Width;
                int imgHeigth = img.Height;
                img.Dispose();
                // EditValue is null when several rows differ in device, and EnableControl(false)
                // then keeps this button disabled; "1" is mobile and "0" is computer, matching the
                // cmbDevice items.
                string device = cmbDevice.EditValue.ToString();
                if (device == "1")//移动
                {
                    // size1 is whole kilobytes rounded down, so a 2,098,175-byte file gives 2048
                    // and passes. Exceeding the limit shows a message and rejects the file.
                    if (size1 > 2048)
                    {
                        XtraMessageBox.Show("图片大小不能超过2M", "提示", System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                    // Both dimensions must match exactly, so a 200x201 image is rejected.
                    if (imgWidth != 200 || imgHeigth != 200)
                    {
                        XtraMessageBox.Show("移动投放设备下图片大小应为200x200像素", "提示", System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                }
                else if (device == "0")//计算机
                {
                    // For computer, 30 KB means up to 31,743 bytes passes; like the mobile branch,
                    // this warns and rejects the file.
                    if (size1 > 30)
                    {
                        XtraMessageBox.Show("图片大小不能超过30k", "提示", System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                    // The computer size must be exactly 121x75 pixels; a 121x76 image fails.
                    if (imgWidth != 121 || imgHeigth != 75)
                    {
                        XtraMessageBox.Show("计算机端投放设备下图片大小应为121x75像素", "提示", System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                }
                else
                {
                    // Any device value other than "0" or "1" rejects the image.
                    XtraMessageBox.Show("设置图片错误", "提示", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
                Dictionary<string, string> colValuePairs = new Dictionary<string, string>();
                
                string columnName = imgLinkText.Tag.ToString();
                // CopyImgToLocal returns null when the copy fails, and the change then stops.
                string newValue = CopyImgToLocal(fi.FullName);
                // When the copy fails, neither the text box nor the data changes.
                if (newValue == null) return;
                // The box shows the copied path even when it equals the stored value.
                imgLinkText.Text = newValue;
                imgLinkText.ToolTip = newValue;
                // The old value is read after the text box is updated, but from the data, so the
                // comparison is against the stored column.
                string oldValue = GetOldValue(columnName);
                if (IsValueChanged(oldValue, newValue, false))
                {
                    colValuePairs.Add(columnName, newValue);
                    
                    DataValueChanged(colValuePairs);
                    ReinitWarningControl("推广图片");
                }
                // The preview is refreshed whether or not the value changed.
                RefreshImagePreview();
            }
        }
        /// <summary>
        /// 复制内链图片到当前目录并修改图片名称
        /// </summary>
        /// <param name="localImgPath"></param>
        /// <returns></returns>
        private string CopyImgToLocal(string localImgPath)
        {
            // Builds a timestamped copy name: base, an underscore, then month, day, hour,
            // millisecond and second joined without padding, then the extension. For example,
            // "a.png" at month 3, day 7, hour 9, millisecond 45, second 12 becomes
            // "a_3794512.png".
            FileInfo imgFileInfo = new FileInfo(localImgPath);
            //copy到本地batchImages目录下
            int pLastIndex = imgFileInfo.Name.LastIndexOf(".");
            string nSuffix;
            nSuffix = imgFileInfo.Name.Substring(pLastIndex); //获取文件后缀
            DateTime nowTime = DateTime.Now;
            string nNameWithoutSuffix = imgFileInfo.Name.Substring(0, pLastIndex)
                + "_" + nowTime.Month.ToString() + nowTime.Day.ToString() + nowTime.Hour.ToString() + nowTime.Millisecond.ToString() + nowTime.Second.ToString()
                + nSuffix;
            string localPath = null;
            try
            {
                // This relative path resolves against the process's current directory, and the
                // folder is created if it is missing.
                string localDir = Path.Combine(Path.Combine("BatchData", "local"), "batchImages");
                if (!Directory.Exists(localDir))
                    Directory.CreateDirectory(localDir);
                localPath = Path.Combine(localDir, nNameWithoutSuffix);
                // File.Copy does not overwrite, so an existing name throws and the method returns
                // null.
                File.Copy(localImgPath, localPath);
            }
            catch (Exception e)
            {
                // The error is logged and null is returned, so the caller can tell the copy failed.
                CLLog.Error(e.Message, e);  
                localPath = null;
            }
            return localPath;
        }
        /// <summary>
        /// Returns false when Data is null and true only when every row passes IsInfoAdded. An
        /// empty Data therefore returns true.
        /// </summary>
        private bool IsAllDataAdded()
        {
            if (Data == null) return false;
            foreach (DataRowView dr in Data)
            {
                if (!TeltaLix.Function.IsInfoAdded(dr.Row)) return false;
            }
            return true;
        }

    }
}
