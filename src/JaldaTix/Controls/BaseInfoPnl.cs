/*
 * A base panel for editing one or more selected rows (DataRowView) at once, which reports each
 * user edit outward as a field-name to value dictionary through the InfoChanged event instead of
 * writing to the rows itself. SetData installs the rows and decides between single and multi mode,
 * wrapping the subclass hooks that reset the controls and rebind their handlers. The protected
 * change handlers compare each new value with the rows' common current value from GetDefaultValue,
 * where conflicting rows yield the _multiDefault marker. Validation is delegated to the
 * overridable CheckInputInfo, whose result drives the warning strip at the bottom and the per-row
 * CheckState flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using TeltaLix;
using NorraTor.Function;

namespace JaldaTix.Controls
{
    public partial class BaseInfoPnl : UserControl
    {
        #region
        /// <summary>
        /// Backing delegate for the explicitly implemented InfoChanged event; DataValueChanged
        /// invokes it, and it stays null while no handler is attached.
        /// </summary>
        private InfoChangedEventHandler _infoChanged = null;
        public event InfoChangedEventHandler InfoChanged
        {
            add { _infoChanged += value; }
            remove { _infoChanged -= value; }
        }
        #endregion

        #region
        List<DataRowView> _data = null;                    //要加的数据
        protected string _multiDefault = "<各异>";         //当input值有冲突时，返回这个默认值
        protected bool _isMultiMode = false;               //是否多选模式
        #endregion

        #region Constructer and Public Properties
        public BaseInfoPnl()
        {
            InitializeComponent();
        }

        public List<DataRowView> Data
        {
            get
            {
                return _data;
            }
        }

        /// <summary>
        /// Handlers are detached before the rows and controls are reset and attached again
        /// afterwards, so values written into the controls by ReinitControlByData are not reported
        /// as user edits by handlers the subclass binds. Multi mode is on only for two or more
        /// rows, so a null or one-row list gives single mode.
        /// </summary>
        public void SetData(List<DataRowView> value)
        {
            RemoveColumnEvent();

            this._data = value;
            this._isMultiMode = (this._data != null && this._data.Count > 1);
            ReinitControlByData();

            BindColumnEvent();
        }

        virtual public void Bind()
        { }

        //数据设置之前。
        virtual protected void ReinitControlByData()
        { }
        virtual protected void RemoveColumnEvent()
        { }

        //数据设置完成后。
        virtual protected void BindColumnEvent()
        { }
        #endregion Constructer and Public Properties

        #region Method

        protected virtual string CheckInputInfo(DataRowView dr)
        {
            return String.Empty;
        }

        /// <summary>
        /// Default result is -1 when a subclass does not override it.
        /// </summary>
        virtual public int SaveData()
        {
            return -1;
        }

        public void HideWarning()
        {
            this.groupControl.Visible = false;
        }

        #region 基础控件事件, Enter, Leave, Checked

        /// <summary>
        /// Builds the warning text and shows the warning strip only when the text is non-empty, so
        /// null data hides it. In multi mode it counts rows whose CheckState is "1", and tag names
        /// the kind of item in that message. In single mode it shows CheckInputInfo for the only
        /// row. The UI update goes through Invoke, so the control's handle must exist.
        /// </summary>
        protected void ReinitWarningControl(string tag)
        {
            string msg = null;
            if (this._data != null)
            {
                if (this._isMultiMode)
                {
                    int negativeCount = 0;
                    foreach (DataRowView dr in this._data)
                    {
                        if (dr.Row["CheckState"].ToString() == "1")
                            negativeCount++;
                    }
                    if (negativeCount > 0)
                        msg = String.Format("{0} 行本地错误的{1}", negativeCount, tag);
                }
                else
                {
                    msg = CheckInputInfo(this._data[0]);
                }
            }

            this.Invoke((MethodInvoker)delegate
            {
                this.groupControl.Visible = !String.IsNullOrEmpty(msg);
                this.warnUserControl.Warn = msg;
            });
        }

        /// <summary>
        /// input的任何改变都会触发这个函数
        /// </summary>
        protected virtual void ControlLeave(object sender, EventArgs e)
        {
            // With no rows there is nothing to compare against, so the leave is ignored.
            if (this._data == null) return;
            Cursor.Current = Cursors.WaitCursor;

            Dictionary<string, string> dic = new Dictionary<string, string>();
            Control c = (Control)sender;
            // The control's Tag holds the column name; without a Tag the field name is empty and
            // GetOldValue returns an empty string.
            string fieldName = GetFieldName(c);
            string oldValue = GetOldValue(fieldName);
            string newValue = c.Text.Trim();
            //isDoubleValue是为了把小数都统一保留2位，防止123.456和123.457被判定为不相等的问题。
            if (this.IsValueChanged(oldValue, newValue, c is CustomDoubleEdit))
            {
                // Only after a detected change is the stored text normalised; e.g. "123.456"
                // becomes "123.46" (rounded to two places), and unparsable text becomes "0".
                if (c is CustomDoubleEdit)
                {
                    double d = 0f;
                    double.TryParse(newValue.ToString(), out d);
                    newValue = Math.Round(d, 2).ToString();
                }
                dic.Add(fieldName, newValue);

                // The outer event goes first and the warning is rebuilt after it, so the warning
                // can reflect the new value if a handler has already applied it to the rows.
                DataValueChanged(dic);   //触发UserControl外层的事件
                ReinitWarningControl("计划");
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 特殊GUI控件点击事件
        /// </summary>
        protected void DataValueChanged(Dictionary<string, string> negativeDic)
        {
            // Does nothing when no InfoChanged handler is attached; the dictionary is passed on as
            // is.
            if (_infoChanged != null)
            {
                _infoChanged(negativeDic);
            }
        }


        #region imgcmbBox Event
        //showProb
        protected void CmbShowProbEditValueChanged(object sender, EventArgs e)
        {
            // The combo handlers all follow one pattern: take the rows' common value, ignore the
            // event when that value is empty (column missing or blank), and raise InfoChanged only
            // when the selected value differs. In multi mode the old value may be the conflict
            // marker, which never equals a number, so any selection is reported.
            if (this._data == null) return;

            ImageComboBoxEdit cmb = sender as ImageComboBoxEdit;
            string fieldName = "showProb";

            string oldValue = GetOldValue(fieldName);
            if (String.IsNullOrEmpty(oldValue)) return;

            // EditValue is expected to hold a boxed int here; its string form is compared with the
            // stored text.
            int value = (int)cmb.EditValue;
            if (oldValue != value.ToString())
            {
                if (!String.IsNullOrEmpty(value.ToString()))
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add(fieldName, value.ToString());
                    DataValueChanged(dic);   //触发UserControl外层的事件
                }
            }
        }

        //暂停
        protected void CmbPauseEditValueChanged(object sender, EventArgs e)
        {
            if (this._data == null) return;
            ImageComboBoxEdit cmb = sender as ImageComboBoxEdit;
            string fieldName = "pause";

            string oldValue = GetOldValue(fieldName);
            if (String.IsNullOrEmpty(oldValue)) return;
            Cursor.Current = Cursors.WaitCursor;

            int value = (int)cmb.EditValue;
            if (oldValue != value.ToString())
            {
                if (!String.IsNullOrEmpty(value.ToString()))
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add(fieldName, value.ToString());
                    DataValueChanged(dic);   //触发UserControl外层的事件
                }
            }

            Cursor.Current = Cursors.Default;
        }

        //设备
        protected void CmbDeviceEditValueChanged(object sender, EventArgs e)
        {
            if (this._data == null) return;
            ImageComboBoxEdit cmb = sender as ImageComboBoxEdit;
            string fieldName = "device";

            string oldValue = GetOldValue(fieldName);
            if (String.IsNullOrEmpty(oldValue)) return;
            Cursor.Current = Cursors.WaitCursor;

            if (cmb != null)
            {
                int value = (int)cmb.EditValue;
                if (oldValue != value.ToString())
                {
                    if (!String.IsNullOrEmpty(value.ToString()))
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add(fieldName, value.ToString());
                        DataValueChanged(dic);   //触发UserControl外层的事件
                        // Changing the device re-evaluates warnings, with the "图片" tag, only for
                        // tables that have an imgurl column.
                        if (this._data[0].Row.Table.Columns.Contains("imgurl"))
                        {
                            ReinitWarningControl("图片");
                        }
                    }
                }
            }

            Cursor.Current = Cursors.Default;
        }

        //搜索意图
        protected void CmbSearchIntentionEditValueChanged(object sender, EventArgs e)
        {
            if (this._data == null) return;

            ImageComboBoxEdit cmb = sender as ImageComboBoxEdit;
            string fieldName = "searchIntention";

            string oldValue = GetOldValue(fieldName);
            if (String.IsNullOrEmpty(oldValue)) return;
            Cursor.Current = Cursors.WaitCursor;

            if (cmb != null)
            {
                int value = (int)cmb.EditValue;
                if (oldValue != value.ToString())
                {
                    if (!String.IsNullOrEmpty(value.ToString()))
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add(fieldName, value.ToString());
                        DataValueChanged(dic);   //触发UserControl外层的事件
                    }
                }
            }

            Cursor.Current = Cursors.Default;
        }

        // 拓展方式
        protected void CmbExtendAdTypeEditValueChanged(object sender, EventArgs e)
        {
            if (this._data == null) return;

            ImageComboBoxEdit cmb = sender as ImageComboBoxEdit;
            string fieldName = "extendAdType";

            string oldValue = GetOldValue(fieldName);
            if (String.IsNullOrEmpty(oldValue)) return;
            Cursor.Current = Cursors.WaitCursor;

            if (cmb != null)
            {
                int value = (int)cmb.EditValue;
                if (oldValue != value.ToString())
                {
                    if (!String.IsNullOrEmpty(value.ToString()))
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add(fieldName, value.ToString());
                        DataValueChanged(dic);   //触发UserControl外层的事件
                    }
                }
            }

            Cursor.Current = Cursors.Default;
        }
        #endregion //imgcmbBox Event

        #region Date Time Event
        protected void DateEditValueChanged(object sender, EventArgs e)
        {
            // Unlike the other handlers, an empty old value is not a reason to skip: unparsable
            // text such as "" or the conflict marker leaves test at DateTime.MinValue, so any
            // chosen date counts as a change.
            if (this._data == null) return;

            DateEdit de = sender as DateEdit;
            if (de.EditValue == null) return;
            // Only the date part is compared and stored, so picking the same day with a different
            // time raises nothing.
            DateTime newValue = ((DateTime)de.EditValue).Date;
            string fieldName = de.Tag.ToString();

            string oldValue = GetOldValue(fieldName);
            DateTime test = DateTime.MinValue;
            DateTime.TryParse(oldValue, out test);

            if (test != newValue)
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add(fieldName, newValue.ToString("yyyy-MM-dd"));

                //触发UserControl外层的事件，保存数据
                DataValueChanged(dic);
            }
        }
        #endregion //Date Time Event

        //匹配方式
        protected void CmbMatchTypeEditValueChanged(object sender, EventArgs e)
        {
            if (this._data == null) return;
            ImageComboBoxEdit cmb = sender as ImageComboBoxEdit;
            string fieldName = "matchType";

            string oldValue = GetOldValue(fieldName);
            if (String.IsNullOrEmpty(oldValue)) return;
            Cursor.Current = Cursors.WaitCursor;

            // Match type is held as a string EditValue, so it is compared directly without
            // conversion.
            string value = (string)cmb.EditValue;
            if (oldValue != value)
            {
                if (!String.IsNullOrEmpty(value))
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add(fieldName, value);
                    DataValueChanged(dic);   //触发UserControl外层的事件
                }
            }

            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Utils

        /// <summary>
        /// Re-invokes itself on the UI thread when called from another thread. With conflicting
        /// values the link reads the marker followed by two spaces and "设置", and the LinkArea
        /// starts after those two spaces and spans two characters; otherwise the whole text is the
        /// link.
        /// </summary>
        protected void InitLink(LinkLabel link, string fieldname)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<LinkLabel, string>(this.InitLink), new object[] { link, fieldname });
                return;
            }

            string temp = GetDefaultValue(fieldname);

            if (temp == _multiDefault)
            {
                link.Text = _multiDefault + "  设置";
                link.LinkArea = new LinkArea(_multiDefault.Length + 2, 2);
            }
            else
            {
                link.Text = temp;
                link.LinkArea = new LinkArea(0, temp.Length);
            }
        }

        //多选模式 取到 旧的值
        protected string GetOldValue(string fieldname)
        {
            return GetDefaultValue(fieldname);
        }

        /// <summary>
        /// 多选时，数据要冲突；数据库里有默认值
        /// </summary>
        protected string GetDefaultValue(string fieldname)
        {
            string value = String.Empty;

            if (this._data != null)
            {
                if (!this._data[0].Row.Table.Columns.Contains(fieldname)) return String.Empty;
                value = this._data[0][fieldname].ToString().Trim();

                for (int i = 1; i < this._data.Count; i++)
                {
                    if (value != this._data[i][fieldname].ToString().Trim())
                    {
                        value = this._multiDefault;
                        break;
                    }
                }
            }

            return value;
        }

        protected bool IsInfoAllowModify(DataRowView drv)
        {
            // A row may be modified only when TeltaLix.Function.IsInfoDeleted reports it as not
            // deleted.
            return !TeltaLix.Function.IsInfoDeleted(drv.Row);
        }

        /// <summary>
        /// Joins the messages with semicolons and indents the result by four spaces, e.g. ["a",
        /// "b"] gives "    a;b"; a null or empty list gives an empty string.
        /// </summary>
        protected string GetErrorMessage(List<string> errList)
        {
            string errMsg = String.Empty;
            if (errList != null && errList.Count > 0)
            {
                foreach (string err in errList)
                {
                    errMsg += err + ";";
                }

                errMsg = errMsg.TrimEnd(new char[] { ';' });
                errMsg = "    " + errMsg;
            }
            return errMsg;
        }

        protected string GetFieldName(Control c)
        {
            if (c.Tag != null)
            {
                return c.Tag.ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// 判断值是否已改变
        /// </summary>
        protected bool IsValueChanged(string oldValue, string newValue, bool isDoubleValue)
        {
            if (isDoubleValue)
            {
                double op = 0f;
                double.TryParse(oldValue, out op);
                op = System.Math.Round(op, 2);

                double np = 0f;
                double.TryParse(newValue, out np);
                np = System.Math.Round(np, 2);

                return op != np;
            }
            else
            {
                return oldValue != newValue;
            }
        }

        /// <summary>
        /// Same as IsValueChanged except that the new text has its last character dropped and is
        /// divided by 100 before rounding, e.g. "35%" becomes 0.35 and is compared with the old
        /// value "0.35". An empty new value compares as 0.
        /// </summary>
        protected bool IsValueChanged360(string oldValue, string newValue, bool isDoubleValue)
        {
            if (isDoubleValue)
            {
                double op = 0f;
                double.TryParse(oldValue, out op);
                op = System.Math.Round(op, 2);

                double np = 0f;
                if (!String.IsNullOrEmpty(newValue))
                {
                    double.TryParse(newValue.Substring(0, newValue.Length - 1), out np);
                    np = Math.Round((np / 100d), 2);
                }

                return op != np;
            }
            else
            {
                return oldValue != newValue;
            }
        }

        /// <summary>
        /// Writes CheckState 0 (valid) or 1 (invalid) into every row that may still be modified,
        /// skipping deleted ones, and commits each edit with EndEdit; ReinitWarningControl later
        /// counts these flags in multi mode. In single mode the warning strip is updated directly,
        /// without Invoke, so this is expected to run on the UI thread.
        /// </summary>
        protected void CheckData()
        {
            string error = String.Empty;

            foreach (DataRowView dr in this._data)
            {
                if (!this.IsInfoAllowModify(dr)) continue;

                error = CheckInputInfo(dr);

                dr["CheckState"] = String.IsNullOrEmpty(error) ? 0 : 1;
                dr.EndEdit();
            }

            if (!_isMultiMode)
            {
                error = CheckInputInfo(this._data[0]);

                this.groupControl.Visible = !String.IsNullOrEmpty(error);
                this.warnUserControl.Warn = error;
            }
        }

        /// <summary>
        /// Empty link handlers that subclasses override to react to their own link labels.
        /// </summary>
        public virtual void linkRegionTarget_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        { }

        public virtual void linkSchedule_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        { }
        #endregion

        /// <summary>
        /// Returns -1 for the conflict marker or when no quality settings are loaded. When settings
        /// exist but lack the key, TryGetValue sets the index to 0.
        /// </summary>
        protected int GetQualityImageIndex(string quality)
        {
            int imageIndex = -1;
            if (!string.Equals(quality, this._multiDefault, StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, int> settings = BaseGlobalData.GetInstance().CurrentSEInfo.QualitySettings;
                if (settings != null)
                    settings.TryGetValue(quality, out imageIndex);
            }
            return imageIndex;
        }

        /// <summary>
        /// Merges the chosen words ws into the "||"-separated oldText. In append mode, words
        /// already present are skipped and the rest are appended; otherwise the list is replaced by
        /// ws. The caller's negativeWordsCount is updated only when the result is non-empty.
        /// Example: oldText "a||b" with ws ["b","c"] gives "a||b||c" and count 3 when appending, or
        /// "b||c" and count 2 when replacing. Errors are logged and the text built so far is
        /// returned.
        /// </summary>
        protected string GetNegativeWords(string oldText, string[] ws, bool appendNegative, ref int negativeWordsCount)
        {
            string newText = oldText;
            try
            {
                HashSet<string> hs = new HashSet<string>();
                if (!string.IsNullOrEmpty(oldText))
                {
                    // Splitting on the character array cuts at each '|' and drops the empty
                    // pieces, so "a||b" yields "a" and "b".
                    string[] arr = oldText.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in arr)
                    {
                        if (!hs.Contains(s))
                        {
                            hs.Add(s);
                        }
                    }
                }

                //选择的列表
                string selectWords = string.Empty;
                if (ws != null)
                {
                    foreach (string s in ws)
                    {
                        //替换
                        if (!hs.Contains(s) || !appendNegative)
                        {
                            if (selectWords == string.Empty)
                                selectWords = s;
                            else
                                selectWords = selectWords + "||" + s;
                        }
                    }
                }
                if (appendNegative)
                {
                    if (!string.IsNullOrEmpty(selectWords))
                        newText = string.IsNullOrEmpty(newText) ? selectWords : newText + "||" + selectWords;
                }
                else
                    newText = selectWords;

                if (!string.IsNullOrEmpty(newText))
                {
                    negativeWordsCount = newText.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Length;
                }
            }
            catch(Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return newText;
        }

        #endregion
    }
}
