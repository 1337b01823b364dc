/*
 * Shows and edits the fields of one idea record, or of several at once in multi mode, inside a
 * panel built on the base info-panel class. The constructor builds the controls and then calls
 * Bind, which stores a column name in each editor's Tag and hooks up the Leave and combo events.
 * ReinitControlByData refills every control from the base class's Data, using GetDefaultValue for
 * each column. Leaving either link-URL box adds a scheme if missing, may rewrite the matching
 * display URL, and reports changes through DataValueChanged. In single-record mode, a preview page
 * is built from an embedded HTML template, written to a temp file, and shown in the WebBrowser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Entity;
using TeltaLix;
using JaldaTix.Public;

namespace AG360Viewer
{
    public partial class IdeaInfoPnl : JaldaTix.Controls.BaseInfoPnl
    {
        public IdeaInfoPnl()
        {
            // InitializeComponent must come first because Bind sets Tags and handlers on the
            // controls it creates.
            InitializeComponent();
            Bind();
        }

        public override void Bind()
        {
            // Each Tag holds the column name its control maps to; the URL Leave handlers read
            // these Tags as the keys of the change dictionary they pass to DataValueChanged.
            txt_ideaTitle.Tag = eIdeaColumns.des3.ToString();
            txt_ideaDes1.Tag = eIdeaColumns.des4.ToString();
            txt_ideaDes2.Tag = eIdeaColumns.des5.ToString();
            txt_displayURL.Tag = eIdeaColumns.displayUrl.ToString();
            txt_connectURL.Tag = eIdeaColumns.url.ToString();

            txt_connectURL_Mobile.Tag = eIdeaColumns.mobileDestinationUrl.ToString();
            txt_displayURL_Mobile.Tag = eIdeaColumns.mobileDisplayUrl.ToString();
            deviceLabel.Tag = eIdeaColumns.device.ToString();
            mobileStatusLabel.Tag = eIdeaColumns.mobileStatus.ToString();

            txt_ideaTitle.Leave += ControlLeave;
            txt_ideaDes1.Leave += ControlLeave;
            txt_ideaDes2.Leave += ControlLeave;
            // Both link-URL boxes get their own handlers instead of ControlLeave, because leaving
            // them can also rewrite the paired display URL.
            txt_connectURL.Leave += new EventHandler(txt_connectURL_Leave);
            txt_connectURL_Mobile.Leave += new EventHandler(txt_connectURL_Mobile_Leave);
            txt_displayURL.Leave += ControlLeave;
            txt_displayURL_Mobile.Leave += ControlLeave;


            // RemoveColumnEvent detaches this same handler, and BindColumnEvent attaches it again.
            cmbPause.EditValueChanged += CmbPauseEditValueChanged;
        }

        protected override void ReinitControlByData()
        {
            // If called from a worker thread, re-enter this method on the UI thread through Invoke
            // and stop here, so controls are only touched on their owning thread.
            if (this.InvokeRequired)
            {
                MethodInvoker mi = delegate()
                {
                    ReinitControlByData();
                };
                this.Invoke(mi);
                return;
            }

            // With no data, every field is cleared, all required-field stars are hidden, and the
            // preview is blanked.
            if (Data == null)
            {
                txt_ideaTitle.Text = string.Empty;
                txt_ideaDes1.Text = string.Empty;
                txt_ideaDes2.Text = string.Empty;
                txt_displayURL.Text = string.Empty;
                txt_connectURL.Text = string.Empty;
                txt_displayURL_Mobile.Text = string.Empty;
                txt_connectURL_Mobile.Text = string.Empty;

                cmbPause.EditValue = string.Empty;
                lblStatus.Text = string.Empty;

                deviceLabel.Text = string.Empty;
                mobileStatusLabel.Text = string.Empty;
                this.mobileDisplayUrl_label.Visible = false;
                this.mobileUrl_label.Visible = false;
                this.url_label.Visible = false;
                this.displayUrl_label.Visible = false;

                RedrawIdeaPreview();
            }
            else
            {
                txt_ideaTitle.Text = GetDefaultValue(eIdeaColumns.des3.ToString());
                txt_ideaDes1.Text = GetDefaultValue(eIdeaColumns.des4.ToString());
                txt_ideaDes2.Text = GetDefaultValue(eIdeaColumns.des5.ToString());
                txt_displayURL.Text = GetDefaultValue(eIdeaColumns.displayUrl.ToString());
                txt_connectURL.Text = GetDefaultValue(eIdeaColumns.url.ToString());
                lblStatus.Text = GetDefaultValue(eIdeaColumns.status.ToString());
                string device = GetDefaultValue(eIdeaColumns.device.ToString());
                // The device code "0" shows the stars on the computer URLs and "1" shows them on
                // the mobile URLs; any other value is displayed raw and the stars keep whatever
                // visibility they had before.
                if (device.Equals("0"))
                {
                    device = "计算机+移动端";
                    this.mobileDisplayUrl_label.Visible = false;
                    this.mobileUrl_label.Visible = false;
                    this.url_label.Visible = true;
                    this.displayUrl_label.Visible = true;

                }
                else if (device.Equals("1"))
                {
                    device = "仅移动端";
                    this.mobileDisplayUrl_label.Visible = true;
                    this.mobileUrl_label.Visible = true;
                    this.url_label.Visible = false;
                    this.displayUrl_label.Visible = false;
                }
               
                deviceLabel.Text = device;
                mobileStatusLabel.Text = GetDefaultValue(eIdeaColumns.mobileStatus.ToString());
                txt_displayURL_Mobile.Text = GetDefaultValue(eIdeaColumns.mobileDisplayUrl.ToString());
                txt_connectURL_Mobile.Text = GetDefaultValue(eIdeaColumns.mobileDestinationUrl.ToString());
                
                // In multi mode, a pause value equal to _multiDefault means the selected rows
                // differ, so EditValue becomes null and the combo shows its NullText; an empty
                // value leaves the combo as it was; text that fails to parse becomes 0, which is
                // the item with value 0.
                if (_isMultiMode)
                {
                    string iPause = GetDefaultValue(eIdeaColumns.pause.ToString());
                    if (iPause == _multiDefault)
                    {
                        cmbPause.EditValue = null;
                    }
                    else if (!string.IsNullOrEmpty(iPause))
                    {
                        int iselectedValue = 0;
                        int.TryParse(iPause,out iselectedValue);
                        cmbPause.EditValue = iselectedValue;
                    }
                }
                else
                {
                    // Single mode reads the pause cell of the first row directly; a value that
                    // cannot be parsed falls back to 0. Only this branch refreshes the preview.
                    int iselectedValue = 0;
                    int.TryParse(Data[0][eIdeaColumns.pause.ToString()].ToString(), out iselectedValue);
                    cmbPause.EditValue = iselectedValue;
                    RefreshIdeaPreview();

                }
            }
            // Runs for both the empty and the filled case, after every control is updated.
            ReinitWarningControl("创意");
        }

        /// <summary>
        /// Navigating to an empty string clears the preview pane.
        /// </summary>
        public void RedrawIdeaPreview()
        {
            webBrowser1.Navigate(string.Empty);
        }

        #region URL相关

        void txt_connectURL_Leave(object sender, EventArgs e)
        {
           
            Cursor.Current = Cursors.WaitCursor;
            string newURL = txt_connectURL.Text.Trim().ToLower();
            if (TeltaLix.Function.IsURL(newURL))
                if (!newURL.StartsWith("http://") && !newURL.StartsWith("https://"))
                    txt_connectURL.Text = string.Format("http://{0}", txt_connectURL.Text.Trim());
            bool bRefreshDisplayURL = IsNeedUpdateDisplayURL(txt_displayURL.Text.Trim().ToLower());
            if (bRefreshDisplayURL)
                txt_displayURL.Text = string.Format("http://{0}", GetHostUrl(txt_connectURL.Text));

            Dictionary<string, string> changeDic = new Dictionary<string, string>();
            string connectTag = txt_connectURL.Tag.ToString();
            string displayTag = txt_displayURL.Tag.ToString();
            string oldValue = GetOldValue(connectTag);
            string newValue = txt_connectURL.Text.Trim();
            // Nothing is reported unless the link URL itself changed. A rewritten display URL is
            // only sent together with that change, never by itself.
            if (IsValueChanged(oldValue, newValue, false))
            {
                changeDic.Add(connectTag, newValue);
                if (bRefreshDisplayURL)
                {
                    changeDic.Add(displayTag, txt_displayURL.Text);
                }

                DataValueChanged(changeDic);
                ReinitWarningControl("创意");
            }
            Cursor.Current = Cursors.Default;

        }

        void txt_connectURL_Mobile_Leave(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string newURL = txt_connectURL_Mobile.Text.Trim().ToLower();
            if (TeltaLix.Function.IsURL(newURL))
                if (!newURL.StartsWith("http://") && !newURL.StartsWith("https://"))
                    txt_connectURL_Mobile.Text = string.Format("http://{0}", txt_connectURL_Mobile.Text.Trim());
            bool bRefreshDisplayURL = IsNeedUpdateDisplayURL(txt_displayURL_Mobile.Text.Trim().ToLower());
            if (bRefreshDisplayURL)
                txt_displayURL_Mobile.Text = GetHostUrl(txt_connectURL_Mobile.Text);

            Dictionary<string, string> changeDic = new Dictionary<string, string>();
            string connectTag = txt_connectURL_Mobile.Tag.ToString();
            string displayTag = txt_displayURL_Mobile.Tag.ToString();
            string oldValue = GetOldValue(connectTag);
            string newValue = txt_connectURL_Mobile.Text.Trim();
            if (IsValueChanged(oldValue, newValue, false))
            {
                changeDic.Add(connectTag, newValue);
                if (bRefreshDisplayURL)
                {
                    changeDic.Add(displayTag, txt_displayURL_Mobile.Text);
                }

                DataValueChanged(changeDic);
                ReinitWarningControl("创意");
            }
            Cursor.Current = Cursors.Default;

        }

        #endregion

        #region 创意预览相关

        //刷新创意预览
        protected void RefreshIdeaPreview()
        {
            // In multi mode or with no data, the path is empty, so this clears the pane the same
            // way RedrawIdeaPreview does.
            string temp = CreateIdeaPreviewFile();
            webBrowser1.Navigate(temp);
        }

        //创建临时HTML创意预览文件
        private string CreateIdeaPreviewFile()
        {
            string newTempFile = string.Empty;
            if (_isMultiMode || Data == null)
            {
                return newTempFile;
            }
            else
            {
                // Each field is HTML-encoded before its markers are replaced, so user text stays
                // escaped while the inserted tags remain markup. For example, "{Sale}" becomes <em
                // color="red">Sale</em>.
                string themodel = ReadIdeaPreviewFileModel();
                string des = Data[0][eIdeaColumns.des3.ToString()].ToString().Trim();
                des = WebUtility.HtmlEncode(des);
                des = des.Replace("{", "<em color=\"red\">");
                des = des.Replace("}", "</em>");
                themodel = themodel.Replace(@"_$AGURL$_", WebUtility.HtmlEncode(Data[0][eIdeaColumns.url.ToString()].ToString().Trim()));
                themodel = themodel.Replace(@"_$AGTitle$_", des);

                des = Data[0][eIdeaColumns.des4.ToString()].ToString().Trim();
                // Descriptions are cut to at most two "^"-separated segments, and each remaining
                // "^" becomes a line break. The title gets no "^" handling.
                des = GetIdeaRealDes(des);
                des = WebUtility.HtmlEncode(des);
                des = des.Replace("^", "<br>");
                des = des.Replace("{", "<em color=\"red\">");
                des = des.Replace("}", "</em>");
                themodel = themodel.Replace(@"_$AGDes1$_", des);

                des = Data[0][eIdeaColumns.des5.ToString()].ToString().Trim();
                des = GetIdeaRealDes(des);
                des = WebUtility.HtmlEncode(des);
                des = des.Replace("^", "<br>");
                des = des.Replace("{", "<em color=\"red\">");
                des = des.Replace("}", "</em>");
                themodel = themodel.Replace(@"_$AGDes2$_", des);

                themodel = themodel.Replace(@"_$AGDisplayURL$_", WebUtility.HtmlEncode(Data[0][eIdeaColumns.displayUrl.ToString()].ToString().Trim()));

                // Every call writes a new file with a GUID name. GetTempPath ends with a directory
                // separator, so plain concatenation is enough.
                newTempFile = Path.GetTempPath() + Guid.NewGuid() + ".htm";
                TextWriter TempTxt = new StreamWriter(newTempFile, false, Encoding.UTF8);
                try
                {
                    TempTxt.Write(themodel);
                }
                finally
                {
                    TempTxt.Dispose();
                }
            }
            return newTempFile;
        }

        /// <summary>
        /// Caches the template after the first successful read. If the resource is missing, this
        /// stays empty, the preview comes out blank, and the read is retried on the next call.
        /// </summary>
        private string htmlModel = string.Empty;
        //读IDEA预览文件模板模板
        private string ReadIdeaPreviewFileModel()
        {
            if (string.IsNullOrEmpty(htmlModel))
            {
                // The embedded resource name is the default namespace followed by the folder and
                // file name.
                string strTempFile = "AG360Viewer.InfoPnl.IdeaView.htm";
                Assembly ass = Assembly.GetExecutingAssembly();

                Stream manifestResourceStream = ass.GetManifestResourceStream(strTempFile);
                if (manifestResourceStream != null)
                {
                    using (StreamReader TempTxt = new StreamReader(manifestResourceStream, Encoding.UTF8))
                    {
                        htmlModel = TempTxt.ReadToEnd();
                    }
                }
            }

            return htmlModel;
        }

        #endregion

        protected override void BindColumnEvent()
        {
            cmbPause.EditValueChanged += CmbPauseEditValueChanged;
        }

        protected override void RemoveColumnEvent()
        {
            cmbPause.EditValueChanged -= CmbPauseEditValueChanged;
        }

        /// <summary>
        /// A null row produces an empty error list, which is still passed to GetErrorMessage.
        /// </summary>
        protected override string CheckInputInfo(DataRowView dr)
        {
            List<string> errorList = new List<string>();
            if (dr != null)
            {
                AGEditorUtility.GetInstance().CheckInputInfo_Idea(dr.Row, ref errorList);
            }
            return GetErrorMessage(errorList);
        }

        #region 方法

        private string GetHostUrl(string url)
        {
            string strUrl = "http://";
            url = url.Trim();
            if (url.ToLower().StartsWith("http://"))
            {
                strUrl = "http://";
                url = url.Substring(strUrl.Length); //去除前缀
            }
            else if (url.ToLower().StartsWith("https://"))
            {
                strUrl = "https://";
                url = url.Substring(strUrl.Length); //去除前缀
            }

            int iindex = -1;
            //去掉/后缀，?后缀
            iindex = url.IndexOf('/');
            if (iindex != -1)
            {
                url = url.Substring(0, iindex);
            }
            iindex = url.IndexOf('?');
            if (iindex != -1)
            {
                url = url.Substring(0, iindex);
            }
            return url;
        }

        /// <summary>
        /// "a^b^c" gives "a^b"; "a^b" and text without "^" are returned unchanged.
        /// </summary>
        private string GetIdeaRealDes(string des)
        {
            if (!des.Contains("^"))
                return des;
            string result = string.Empty;
            string[] split = des.Split('^');
            if (split.Length > 2)
            {
                result = split[0] + "^" + split[1];
            }
            else
            {
                result = des;
            }
            return result;
        }

        /// <summary>
        /// True when the display URL is empty or fails the IsURL check, meaning it is safe to
        /// overwrite it with one derived from the link URL.
        /// </summary>
        private bool IsNeedUpdateDisplayURL(string url)
        {
            if (string.IsNullOrEmpty(url)) return true;

            if (TeltaLix.Function.IsURL(url)) return false;
            return true;
        }

        #endregion


    }
}
