/*
 * Shows and edits an idea's title, description, link URL, display URL and pause flag on top of
 * BaseInfoPnl, and previews it as HTML. BindDataColumn tags each control with the column it edits
 * and wires the Leave and EditValueChanged handlers, and BindData fills the controls from Data.
 * Edits are committed when focus leaves a box: through the base ControlLeave, or through
 * txt_connectURL_Leave, which can also derive the display URL and writes the rows itself. After
 * each commit, RefreshIdeaPreview fills the cached template in htmlModel from Data[0], writes it
 * to a temp file and loads it into webBrowser1. The preview is built only in single-row mode.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using System.Data;
using System.Net;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using JalviNor.Utils.Commons;
using JalviNor.Views.Forms;
using SEAPI;
using SEAPI.Model;

namespace JalviNor.Views.Controls
{
    /// <summary>
    /// 创意基础信息
    /// </summary>
    public partial class IdeaInfoPnl : BaseInfoPnl
    {
        /// <summary>
        /// html内容
        /// </summary>
        private string htmlModel = string.Empty;

        public IdeaInfoPnl()
        {
            InitializeComponent();
        }


        #region -- override --

        /// <summary>
        /// Each Tag holds the column name the control edits, matching the keys BindData passes to
        /// GetDefaultValue. txt_connectURL_Leave reads the url and displayUrl tags back to address
        /// the rows. Handlers are removed before being added, so calling this again does not attach
        /// them twice.
        /// </summary>
        public override void BindDataColumn()
        {
            txt_ideaTitle.Tag = "des3";
            txt_ideaDes.Tag = "des4";
            txt_displayURL.Tag = "displayUrl";
            txt_connectURL.Tag = "url";
            cmbPause.Tag = "pause";
            lblStatus.Tag = "status";

            //解除与事件的绑定
            txt_ideaTitle.Leave -= new EventHandler(this.ControlLeave);
            txt_ideaDes.Leave -= new EventHandler(this.ControlLeave);
            // The link box gets its own Leave handler instead of ControlLeave, so that it can also
            // derive the display URL.
            txt_connectURL.Leave -= new EventHandler(this.txt_connectURL_Leave);
            txt_displayURL.Leave -= new EventHandler(this.ControlLeave);
            cmbPause.EditValueChanged -= new EventHandler(this.CmbPauseEditValueChanged);

            //Bind event
            txt_ideaTitle.Leave += new EventHandler(this.ControlLeave);
            txt_ideaDes.Leave += new EventHandler(this.ControlLeave);
            txt_connectURL.Leave += new EventHandler(this.txt_connectURL_Leave);
            txt_displayURL.Leave += new EventHandler(this.ControlLeave);
            cmbPause.EditValueChanged += new EventHandler(this.CmbPauseEditValueChanged);
        }

        public override void BindData()
        {
            if (Data == null)
            {
                this.txt_ideaTitle.Text = string.Empty;
                this.txt_ideaDes.Text = string.Empty;
                this.txt_displayURL.Text = string.Empty;
                this.txt_connectURL.Text = string.Empty;
                // An empty string matches neither combo item, whose values are 1 and 0, so no
                // choice is shown.
                this.cmbPause.EditValue = string.Empty;
                this.lblStatus.Text = string.Empty;

                this.RedrawIdeaPreview();
            }
            else
            {
                this.txt_ideaTitle.Text = this.GetDefaultValue("des3");
                this.txt_ideaDes.Text = this.GetDefaultValue("des4");
                this.txt_displayURL.Text = this.GetDefaultValue("displayUrl");
                this.txt_connectURL.Text = this.GetDefaultValue("url");
                this.lblStatus.Text = this.GetDefaultValue("status");

                if (this._isMultiMode == false)
                {
                    int value = 0;
                    // A missing or non-numeric pause value leaves value at 0, which selects the
                    // item with value 0.
                    int.TryParse(Data[0]["pause"].ToString(), out value);
                    this.cmbPause.EditValue = value;
                    this.RefreshIdeaPreview();
                }
                else
                {
                    string pauseDefault = this.GetDefaultValue("pause");
                    // A null EditValue makes the combo show its NullText placeholder. An empty
                    // default leaves the combo's value as it was. No preview is built in this
                    // mode.
                    if (pauseDefault == _multiDefault)
                    {
                        this.cmbPause.EditValue = null;
                    }
                    else if (!string.IsNullOrEmpty(pauseDefault))
                    {
                        int pauseV = 0;
                        int.TryParse(pauseDefault, out pauseV);
                        this.cmbPause.EditValue = pauseV;
                    }
                }

            }

        }

        /// <summary>
        /// 刷新预览
        /// </summary>
        public void RedrawIdeaPreview()
        {
            // Loads an empty address instead of a generated preview file.
            this.webBrowser1.Navigate(string.Empty);
        }

        private void txt_connectURL_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FrmEditText frm = new FrmEditText();
            frm.Text = "编辑链接URL";
            // The dialog takes the box's own limit, 1017 characters here, and the box changes only
            // when the dialog returns OK.
            frm.MaxLength = this.txt_connectURL.Properties.MaxLength;
            frm.EditTextValue = this.txt_connectURL.Text.Trim();

            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.txt_connectURL.Text = frm.EditTextValue;
            }
        }

        private void txt_displayURL_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FrmEditText frm = new FrmEditText();
            frm.Text = "编辑显示URL";
            // The limit here is 36 characters.
            frm.MaxLength = this.txt_displayURL.Properties.MaxLength;
            frm.EditTextValue = this.txt_displayURL.Text.Trim();

            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.txt_displayURL.Text = frm.EditTextValue;
            }
        }

        /// <summary>
        /// 目标网址HOST地址修改时，自动修改显示网址
        /// </summary>
        private void txt_connectURL_Leave(object sender, EventArgs e)
        {
            // This is decided before the display box is overwritten, so one answer governs both
            // the overwrite and which columns are written below.
            bool isNeedUpdateDisplayURL = this.IsNeedUpdateDisplayURL();
            if (isNeedUpdateDisplayURL)
            {
                this.txt_displayURL.Text = GetHostUrl(txt_connectURL.Text);
            }

            Dictionary<string, string> dic = new Dictionary<string, string>();
            //保存url
            string urlTag = this.txt_connectURL.Tag.ToString();
            string displayUrlTag = this.txt_displayURL.Tag.ToString();
            string oldValue = GetOldValue(urlTag);

            string newValue = this.txt_connectURL.Text.Trim();
            // Rows are touched and listeners told only when the trimmed link differs from the
            // stored value.
            if (IsValueChanged(oldValue, newValue, false))
            {
                for (int i = 0; i < Data.Count; i++)
                {
                    // Deleted rows keep their old values.
                    if (IsInfoDeleted(Data[i]))
                        continue;

                    // An emptied link stores DBNull. The display URL is cleared with it only when
                    // it was derived; otherwise the user's own display URL stays.
                    if (string.IsNullOrEmpty(newValue))
                    {
                        Data[i][urlTag] = DBNull.Value;
                        if (isNeedUpdateDisplayURL)
                        {
                            Data[i][displayUrlTag] = DBNull.Value;
                        }
                    }
                    else
                    {
                        Data[i][urlTag] = newValue;
                        // A non-empty link always rewrites displayUrl with the box's current text,
                        // whether that text was derived or typed.
                        Data[i][displayUrlTag] = this.txt_displayURL.Text;
                    }
                }
                // dic lists the changed columns: always url, plus displayUrl only when it was
                // derived.
                dic.Add(urlTag, newValue);
                if (isNeedUpdateDisplayURL)
                {
                    dic.Add(displayUrlTag, this.txt_displayURL.Text);
                }

                CheckData();
                DataValueChanged(dic);
            }
            // The preview is refreshed whether or not anything changed.
            this.RefreshIdeaPreview();
        }

        protected override void ControlLeave(object sender, EventArgs e)
        {
            // The base handler runs first, so the preview, which reads Data rather than the text
            // boxes, reflects what it stored.
            base.ControlLeave(sender, e);
            this.RefreshIdeaPreview();
        }

        /// <summary>
        /// 更新创意预览
        /// </summary>
        private void RefreshIdeaPreview()
        {
            // In multi-row mode or without data the path is empty, so this acts like
            // RedrawIdeaPreview.
            string htmlFile = this.CreateIdeaPreviewFile();
            this.webBrowser1.Navigate(htmlFile);
        }

        /// <summary>
        /// 生成创意预览文件
        /// </summary>
        private string CreateIdeaPreviewFile()
        {
            string path = string.Empty;
            if (this._isMultiMode == false && Data != null)
            {
                string fileCont = ReadIdeaPreviewFileModel();

                // Encoding runs before the braces are swapped, so markup typed by the user is
                // escaped, while the braces, which HtmlEncode leaves alone, become em tags.
                // "{a<b}" becomes "<em color="red">a&lt;b</em>".
                string title = WebUtility.HtmlEncode(Data[0]["des3"].ToString().Trim());
                title = title.Replace("{", "<em color=\"red\">");
                title = title.Replace("}", "</em>");
                fileCont = fileCont.Replace("_$AGURL$_", WebUtility.HtmlEncode(Data[0]["url"].ToString().Trim()));
                fileCont = fileCont.Replace("_$AGTitle$_", title);

                string des = Data[0]["des4"].ToString().Trim();
                // The description is trimmed to at most two '^' segments before encoding, and each
                // remaining '^' then becomes a line break: "x^y" gives "x<br>y".
                des = GetIdeaRealDes(des);
                des = WebUtility.HtmlEncode(des);
                des = des.Replace("^", "<br>");
                des = des.Replace("{", "<em color=\"red\">");
                des = des.Replace("}", "</em>");
                fileCont = fileCont.Replace("_$AGDes$_", des);

                fileCont = fileCont.Replace("_$AGDisplayURL$_", WebUtility.HtmlEncode(Data[0]["displayUrl"].ToString().Trim()));

                // Each call writes a new file with a GUID name in the temp folder, so repeated
                // previews never collide.
                path = Path.GetTempPath() + Guid.NewGuid().ToString() + ".htm";
                using (TextWriter tw = new StreamWriter(path, false, Encoding.UTF8))
                {
                    tw.Write(fileCont);
                }
            }

            return path;
        }

        /// <summary>
        /// 读取模板文件内容
        /// </summary>
        private string ReadIdeaPreviewFileModel()
        {
            // The template is read once and cached. If the resource is missing, the cache stays
            // empty and the read is retried on the next call. The placeholder replacements then
            // find nothing, so an empty page is written.
            if (string.IsNullOrEmpty(htmlModel))
            {
                Stream svgStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("JalviNor.Utils.Commons.IdeaView.htm");
                if (svgStream != null)
                {
                    using (StreamReader reader = new StreamReader(svgStream, Encoding.UTF8))
                    {
                        htmlModel = reader.ReadToEnd();
                    }
                }
            }

            return htmlModel;
        }

        /// <summary>
        /// In single-row mode, the pause combo is disabled while the row is still in the Added
        /// state, and the preview is rebuilt.
        /// </summary>
        public override void BindColumnEvent()
        {
            base.BindColumnEvent();
            if (Data == null)
                return;

            cmbPause.EditValueChanged += new EventHandler(this.CmbPauseEditValueChanged);

            if (this._isMultiMode == false)
            {
                bool isAdd = (Data[0].Row.RowState == System.Data.DataRowState.Added);
                cmbPause.Enabled = !isAdd;
                this.RefreshIdeaPreview();
            }
        }

        public override void RemoveColumnEvent()
        {
            cmbPause.EditValueChanged -= new EventHandler(this.CmbPauseEditValueChanged);
        }

        /// <summary>
        /// A null row yields an empty error list. Otherwise AG360Utility fills lstError for the
        /// row, and GetErrorMessage turns that list into the returned text.
        /// </summary>
        protected override string CheckInputInfo(DataRowView dr)
        {
            List<string> lstError = new List<string>();

            if (dr != null)
            {
                AG360Utility.GetInstance().CheckInputInfo_Idea(dr.Row, ref lstError);
            }

            return this.GetErrorMessage(lstError);
        }

        #endregion 

        #region -- Private --
        /// <summary>
        /// 根据URL，生成显示URL
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string GetHostUrl(string url)
        {
            string host = "http://";

            url = url.Trim();
            if (url.ToLower().StartsWith("http://"))
            {
                host = "http://";
                url = url.Substring(host.Length);
            }
            else if (url.ToLower().StartsWith("https://"))
            {
                host = "https://";
                url = url.Substring(host.Length);
            }

            int pos = -1;
            pos = url.IndexOf('/');
            if (pos != -1)
            {
                url = url.Substring(0, pos);
            }

            pos = url.IndexOf('?');
            if (pos != -1)
            {
                url = url.Substring(0, pos);
            }

            return host + url;
        }

        /// <summary>
        /// 获取创意附属描述
        /// </summary>
        private string GetIdeaRealDes(string des)
        {
            // A description without '^' is returned unchanged.
            if (!des.Contains("^"))
                return des;

            string value = string.Empty;
            string[] dess = des.Split(new char[] { '^' });
            // More than two segments keep only the first two, so "a^b^c" gives "a^b". Two segments
            // are returned as they are.
            if (dess.Length > 2)
            {
                value = dess[0] + "^" + dess[1];
            }
            else
            {
                value = des;
            }

            return value;
        }

        /// <summary>
        /// 是否需要更新显示URL
        /// </summary>
        private bool IsNeedUpdateDisplayURL()
        {
            // Returns true when the display box is blank or fails IsURL, so a valid display URL
            // the user typed survives later link edits.
            string display = this.txt_displayURL.Text.Trim().ToLower();

            if (string.IsNullOrEmpty(display))
                return true;

            if (AG360Utility.GetInstance().IsURL(display))
                return false;

            return true;
        }

        private void AddTitleWildcardBtn_Click(object sender, EventArgs e)
        {
            // Wraps the selection in braces, or the whole text when nothing is selected; an empty
            // box is left as it is. The braces mark the red part of the preview.
            string selecttext = txt_ideaTitle.SelectedText;
            if (string.IsNullOrEmpty(selecttext))
            {
                string text = txt_ideaTitle.Text;
                if (!string.IsNullOrEmpty(text))
                {
                    txt_ideaTitle.Text = "{" + text + "}";
                }
            }
            else
            {
                txt_ideaTitle.SelectedText = "{" + selecttext + "}";
            }

            // Calling ControlLeave commits the change and refreshes the preview without waiting
            // for focus to leave.
            this.ControlLeave(txt_ideaTitle, e);
        }

        private void AddDesWildcardBtn_Click(object sender, EventArgs e)
        {
            // Same wrapping as the title button, applied to the description box.
            string selecttext = txt_ideaDes.SelectedText;
            if (string.IsNullOrEmpty(selecttext))
            {
                string text = txt_ideaDes.Text;
                if (!string.IsNullOrEmpty(text))
                {
                    txt_ideaDes.Text = "{" + text + "}";
                }
            }
            else
            {
                txt_ideaDes.SelectedText = "{" + selecttext + "}";
            }

            this.ControlLeave(txt_ideaDes, e);
        }

        #endregion
    }
}
