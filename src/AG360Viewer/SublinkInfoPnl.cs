/*
 * Edits the sub-link fields of one or more selected rows and shows a live preview of them. Bind
 * tags each editor with its column name and hooks leave handlers on the two text boxes. On leave,
 * the trimmed text is compared with the stored value, and a real change goes to the host through
 * DataValueChanged as a one-entry column-to-value map, followed by a warning refresh.
 * ReinitControlByData loads the editors from Data, showing "<各异>" where the selected rows differ.
 * The device value decides which editors are enabled and whether the link-text limit is 12
 * (mobile) or 14. Both paths end by copying the two text boxes into the preview control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaTix.Controls;
using TeltaLix;
using System.Data;

namespace AG360Viewer
{
    /// <summary>
    /// Settings panel for the sub-link columns "subdes1", "sublink1", "pause", "device" and
    /// "status". Each editor's Tag holds its column name, and edits are reported to the host under
    /// that name.
    /// </summary>
    public class SublinkInfoPnl : BaseInfoPnl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public SublinkInfoPnl()
        {
            // Designer setup must run first, because Bind writes Tags and handlers onto the
            // editors it creates here.
            InitializeComponent();

            Bind();
        }

        /// <summary>
        /// Link text editor, tagged subdes1. Its length limit switches between 12 and 14 according
        /// to the device.
        /// </summary>
        private CustomTextEdit textLink;
        private DevExpress.XtraEditors.LabelControl label3;
        /// <summary>
        /// URL editor, tagged sublink1. The designer caps it at 1017 characters.
        /// </summary>
        private CustomTextEdit textUrl;
        /// <summary>
        /// Shows the status column. It is display only, so no handler reports edits from it.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl statusStaticText;
        private DevExpress.XtraEditors.LabelControl label2;
        /// <summary>
        /// Its items map 暂停 to 1 and 启用 to 0, so EditValue must be set as an int to select an item.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbPause;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.PanelControl panelSplitLine;
        private Panel containerPanel;
        /// <summary>
        /// 绑定信息UI控件
        /// </summary>
        public override sealed void Bind()
        {
            //绑定链接文本控件
            this.textLink.Tag = "subdes1";

            //绑定链接网址控件
            this.textUrl.Tag = "sublink1";

            //绑定启用/暂停控件
            this.cmbPause.Tag = "pause";

            //绑定投放设备控件
            this.cmbDevice.Tag = "device";

            //绑定推广状态控件
            this.statusStaticText.Tag = "status";
            
            //绑定链接文本控件离开事件
            this.textLink.Leave += SublinkText_Leave;

            //绑定链接网址控件离开事件
            this.textUrl.Leave += SublinkUrl_Leave;

            //绑定启用/暂停控件值更改事件
            this.cmbPause.EditValueChanged += CmbPauseEditValueChanged;

            //绑定投放设备控件值更改事件
            this.cmbDevice.EditValueChanged += CmbDeviceEditValueChanged;
        }

        /// <summary>
        /// 链接文本控件离开事件--该控件值改变后，在此事件中触发事件
        /// </summary>
        private void SublinkText_Leave(object sender, EventArgs e)
        {
            // The wait cursor is reset before the preview refresh, after the change has been
            // reported.
            Cursor.Current = Cursors.WaitCursor;

            // A fresh map is built on each leave, so a report carries only this column.
            Dictionary<string, string> dic = new Dictionary<string, string>();

            string columnName = this.textLink.Tag.ToString();

            // The stored value is looked up by the column name held in the Tag that Bind set.
            string oldValue = GetOldValue(columnName);

            // The text is trimmed before it is compared and before it is reported.
            string newValue = this.textLink.Text.Trim();

            // Only a real change is reported. Leaving the box without editing sends nothing, but
            // the preview is still refreshed.
            if (IsValueChanged(oldValue, newValue, false))
            {
                dic.Add(columnName, newValue);

                // The host receives the column name and the trimmed text as a single pair.
                DataValueChanged(dic);

                //重新初始化警告控件
                ReinitWarningControl("推广子链");
            }

            Cursor.Current = Cursors.Default;

            //刷新子链预览
            RefreshSublinkPreView();
        }

        /// <summary>
        /// 链接网址文本控件离开事件--该控件值改变后，在此事件中触发事件
        /// </summary>
        private void SublinkUrl_Leave(object sender, EventArgs e)
        {
            // The URL is checked in lowercase, so both the scheme test and IsURL ignore case.
            Cursor.Current = Cursors.WaitCursor;

            // The lowercase copy is used only for the checks. Any text written back keeps its
            // original case.
            string sublinkUrl = this.textUrl.Text.Trim().ToLower();

            if (Function.IsURL(sublinkUrl))
            {
                if (!sublinkUrl.StartsWith("http://") && !sublinkUrl.StartsWith("https://"))
                {
                    //添加'http://'
                    this.textUrl.Text = string.Format("http://{0}", this.textUrl.Text.Trim());
                }
            }

            Dictionary<string, string> dic = new Dictionary<string, string>();

            string columnName = this.textUrl.Tag.ToString();

            string oldValue = GetOldValue(columnName);

            // This is read after the prefix is added, so the compared and reported value includes
            // the scheme.
            string newValue = this.textUrl.Text.Trim();

            if (IsValueChanged(oldValue, newValue, false))
            {
                dic.Add(columnName, newValue);

                DataValueChanged(dic);

                //重新初始化警告控件
                ReinitWarningControl("推广子链");
            }

            Cursor.Current = Cursors.Default;

            //刷新子链预览
            RefreshSublinkPreView();
        }

        /// <summary>
        /// 根据数据集，初始化控件
        /// <para>注意：</para>
        /// <para>
        /// 数据集为空，界面显示为空白
        /// </para>
        /// <para>
        /// 一个数据，正常显示
        /// </para>
        /// <para>
        /// 多个数据且信息一致，正常显示
        /// </para>
        /// <para>
        /// 多个数据信息不一致，""或"&lt;各异&gt;"显示
        /// </para>
        /// </summary>
        protected override void ReinitControlByData()
        {
            // With no data every field is blanked, the device combo is disabled, and the preview
            // and warning control are still refreshed below.
            if (Data == null)//数据集为空，显示空
            {
                // Pause and device are cleared with empty strings, which match neither combo's int
                // item values.
                this.textLink.Text = string.Empty;
                this.textUrl.Text = string.Empty;
                this.cmbPause.EditValue = string.Empty;
                this.cmbDevice.EditValue = string.Empty;
                this.statusStaticText.Text = string.Empty;

                // Only the device combo is disabled here. The other editors keep their last
                // enabled state.
                this.cmbDevice.Enabled = false;
            }
            else
            {
                // Multi mode reads the combined values through GetDefaultValue instead of reading
                // the first row.
                if (_isMultiMode)
                {
                    string pauseDefaultValue = GetDefaultValue("pause");

                    // _multiDefault means the selected rows differ. A null EditValue makes the
                    // combo show its NullText "<各异>".
                    if (pauseDefaultValue == _multiDefault)//各异
                    {
                        this.cmbPause.EditValue = null;
                    }
                    else if (!string.IsNullOrEmpty(pauseDefaultValue))
                    {
                        int pause;
                        // If parsing fails, pause is 0, which is the "启用" item. An empty default
                        // leaves the combo unchanged.
                        int.TryParse(pauseDefaultValue, out pause);
                        // Example: a default of "1" gives pause 1, which selects 暂停.
                        this.cmbPause.EditValue = pause;
                    }

                    string deviceDefaultValue = GetDefaultValue("device");

                    // When devices differ, the text length limit is not changed here. It keeps
                    // whatever value it had before.
                    if (deviceDefaultValue == _multiDefault)//各异
                    {
                        this.cmbDevice.EditValue = null;

                        // Differing devices make the link text, URL and pause editors read-only.
                        EnableControl(false);
                    }
                    else if (!string.IsNullOrEmpty(deviceDefaultValue))
                    {
                        int device;
                        int.TryParse(deviceDefaultValue, out device);
                        this.cmbDevice.EditValue = device;

                        // Only mobile rows are editable. Device 0, or any other value, disables
                        // the link text, URL and pause editors, while the device combo follows
                        // IsAllDataAdded instead.
                        EnableControl(device == 1);

                        if (device == 1)//移动
                        {
                            // Mobile (device 1) allows 12 characters of link text. Every other
                            // device allows 14, the same as the designer default.
                            textLink.BaseMaxLength = 12;
                        }
                        else
                        {
                            textLink.BaseMaxLength = 14;
                        }
                    }
                }
                else
                {
                    int pause;
                    // Single mode reads only the first row, so Data must hold at least one row
                    // here.
                    int.TryParse(Data[0]["pause"].ToString(), out pause);
                    this.cmbPause.EditValue = pause;

                    int device;
                    // A device value that cannot be parsed becomes 0 (computer), which sets the
                    // 14-character limit.
                    int.TryParse(Data[0]["device"].ToString(), out device);
                    // Set as an int to match the item values 0 (计算机) and 1 (移动端).
                    this.cmbDevice.EditValue = device;

                    // Same rule as multi mode: editing is allowed only when the first row's device
                    // is 1.
                    EnableControl(device == 1);

                    if (device == 1)//移动
                    {
                        textLink.BaseMaxLength = 12;
                    }
                    else
                    {
                        textLink.BaseMaxLength = 14;
                    }
                }

                // The text fields are filled after the device and length limit are set.
                this.textLink.Text = GetDefaultValue("subdes1");

                this.textUrl.Text = GetDefaultValue("sublink1");

                // Status is shown only as text, and nothing else in this panel reads it back.
                this.statusStaticText.Text = GetDefaultValue("status");
            }

            //刷新子链预览
            RefreshSublinkPreView();

            // The warnings are rebuilt on every reload so they match the newly loaded rows.
            ReinitWarningControl("推广子链");
        }

        /// <summary>
        /// 设置控件是否有效
        /// </summary>
        /// <param name="enable">有效值</param>
        private void EnableControl(bool enable)
        {
            // The chained assignment gives the three editors one shared enabled state.
            this.textLink.Enabled = this.textUrl.Enabled = this.cmbPause.Enabled = enable;
            // The device combo ignores enable. It is editable only when every row in Data passes
            // Function.IsInfoAdded, and it is disabled when Data is null.
            this.cmbDevice.Enabled = IsAllDataAdded();
        }

        private DevExpress.XtraEditors.LabelControl label11;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbDevice;
        private DevExpress.XtraEditors.LabelControl label4;
        /// <summary>
        /// Preview control. RefreshSublinkPreView is the only method in this panel that writes to
        /// it.
        /// </summary>
        private AG360Viewer.InfoPnl.SublinkSnapShot sublinkSnapShot1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// 刷新子链预览
        /// </summary>
        private void RefreshSublinkPreView()
        {
            // Takes the text as displayed, not the trimmed value sent to the host.
            sublinkSnapShot1.SubDesText = this.textLink.Text;
            sublinkSnapShot1.SubLinkText = this.textUrl.Text;
        }

        /// <summary>
        /// Attaches the forwarding handlers plus ExtendCmbDeviceEditValueChanged, which keeps the
        /// link-text length limit in step with the chosen device.
        /// </summary>
        protected override void BindColumnEvent()
        {
            //绑定启用/暂停控件值更改事件
            this.cmbPause.EditValueChanged += CmbPauseEditValueChanged;

            //绑定投放设备控件值更改事件
            this.cmbDevice.EditValueChanged += CmbDeviceEditValueChanged;

            //绑定投放设备控件值更改事件-定制控件的，因为需求的不一样，所以要重写某些控件的事件,set restrains to subLink
            this.cmbDevice.EditValueChanged += ExtendCmbDeviceEditValueChanged;
        }

        /// <summary>
        /// 定制控件值更改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ExtendCmbDeviceEditValueChanged(object sender, EventArgs e)
        {
            // Null means the rows differ in device. The limit falls back to 14, and the warning
            // control is not refreshed in this branch.
            if (this.cmbDevice.EditValue == null)//各异
            {
                //设置为默认值
                this.textLink.BaseMaxLength = 14;
            }
            else
            {
                int device = -1;
                // TryParse writes 0 on failure, so -1 never survives. An unreadable value is
                // handled as device 0.
                int.TryParse(this.cmbDevice.EditValue.ToString(), out device);

                if (device == 1)//移动
                {
                    // Example: picking 移动端 (value 1) lowers the limit to 12, and picking 计算机
                    // (value 0) restores 14.
                    this.textLink.BaseMaxLength = 12;
                }
                else
                {
                    this.textLink.BaseMaxLength = 14;
                }

                // The warnings are refreshed because the length limit may have just changed.
                ReinitWarningControl("推广子链");
            }
        }

        /// <summary>
        /// Detaches one subscription each of the pause and device forwarding handlers.
        /// ExtendCmbDeviceEditValueChanged is not detached here.
        /// </summary>
        protected override void RemoveColumnEvent()
        {
            //解绑启用/暂停控件值更改事件
            this.cmbPause.EditValueChanged -= CmbPauseEditValueChanged;

            //解绑投放设备控件值更改事件
            this.cmbDevice.EditValueChanged -= CmbDeviceEditValueChanged;
        }

        protected override string CheckInputInfo(DataRowView dr)
        {
            // Filled by the sub-link check, which receives the row's underlying DataRow.
            List<string> errorList = new List<string>();
            // A null row produces an empty error list, which is passed on as is.
            if (dr != null)
            {
                AGEditorUtility.GetInstance().CheckInputInfo_Sublink(dr.Row, ref errorList);
            }
            // GetErrorMessage turns the list, even when it is empty, into the returned text.
            return GetErrorMessage(errorList);
        }

        /// <summary>
        /// 判断是否完成推广
        /// </summary>
        /// <returns>true:已完成;false:未完成</returns>
        private bool IsAllDataAdded()
        {
            // Returns false when Data is null and true when Data has no rows, because the loop
            // then never runs.
            var rowCollection = base.Data;

            if (rowCollection == null)
            {
                return false;
            }

            // Example: with three rows where the second fails IsInfoAdded, the method returns
            // false without checking the third.
            foreach (DataRowView row in rowCollection)
            {
                if (!Function.IsInfoAdded(row.Row))
                {
                    return false;
                }
            }

            return true;
        }

        private DevExpress.XtraEditors.LabelControl label1;
        /// <summary>
        /// Designer container. Dispose frees it only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs in every case, including when components is null or disposing is
            // false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.textLink = new JaldaTix.Controls.CustomTextEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.textUrl = new JaldaTix.Controls.CustomTextEdit();
            this.statusStaticText = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.cmbPause = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.panelSplitLine = new DevExpress.XtraEditors.PanelControl();
            this.containerPanel = new System.Windows.Forms.Panel();
            this.sublinkSnapShot1 = new AG360Viewer.InfoPnl.SublinkSnapShot();
            this.cmbDevice = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label11 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSplitLine)).BeginInit();
            this.containerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textLink
            // 
            this.textLink.BaseMaxLength = 14;
            this.textLink.Enabled = false;
            this.textLink.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textLink.Location = new System.Drawing.Point(93, 2);
            this.textLink.Name = "textLink";
            this.textLink.Size = new System.Drawing.Size(424, 24);
            this.textLink.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "启用/暂停：";
            // 
            // textUrl
            // 
            this.textUrl.BaseMaxLength = 1017;
            this.textUrl.Enabled = false;
            this.textUrl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textUrl.Location = new System.Drawing.Point(93, 30);
            this.textUrl.Name = "textUrl";
            this.textUrl.Size = new System.Drawing.Size(424, 24);
            this.textUrl.TabIndex = 11;
            // 
            // statusStaticText
            // 
            this.statusStaticText.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStaticText.Location = new System.Drawing.Point(338, 61);
            this.statusStaticText.Name = "statusStaticText";
            this.statusStaticText.Size = new System.Drawing.Size(0, 17);
            this.statusStaticText.TabIndex = 20;
            // 
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "链接网址：";
            // 
            // cmbPause
            // 
            this.cmbPause.Enabled = false;
            this.cmbPause.Location = new System.Drawing.Point(93, 59);
            this.cmbPause.Name = "cmbPause";
            this.cmbPause.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.cmbPause.Properties.Appearance.Options.UseFont = true;
            this.cmbPause.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPause.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1)});
            this.cmbPause.Properties.NullText = "<各异>";
            this.cmbPause.Size = new System.Drawing.Size(107, 22);
            this.cmbPause.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(283, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 17);
            this.label5.TabIndex = 5;
            this.label5.Text = "状态：";
            // 
            // panelSplitLine
            // 
            this.panelSplitLine.Location = new System.Drawing.Point(516, 3);
            this.panelSplitLine.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelSplitLine.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelSplitLine.Name = "panelSplitLine";
            this.panelSplitLine.Size = new System.Drawing.Size(1, 101);
            this.panelSplitLine.TabIndex = 0;
            // 
            // containerPanel
            // 
            this.containerPanel.Controls.Add(this.sublinkSnapShot1);
            this.containerPanel.Controls.Add(this.cmbDevice);
            this.containerPanel.Controls.Add(this.label4);
            this.containerPanel.Controls.Add(this.label11);
            this.containerPanel.Controls.Add(this.label1);
            this.containerPanel.Controls.Add(this.panelSplitLine);
            this.containerPanel.Controls.Add(this.labelControl1);
            this.containerPanel.Controls.Add(this.label5);
            this.containerPanel.Controls.Add(this.cmbPause);
            this.containerPanel.Controls.Add(this.label2);
            this.containerPanel.Controls.Add(this.statusStaticText);
            this.containerPanel.Controls.Add(this.textUrl);
            this.containerPanel.Controls.Add(this.label3);
            this.containerPanel.Controls.Add(this.textLink);
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(0, 0);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new System.Drawing.Size(896, 118);
            this.containerPanel.TabIndex = 27;
            // 
            // sublinkSnapShot1
            // 
            this.sublinkSnapShot1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(231)))));
            this.sublinkSnapShot1.Location = new System.Drawing.Point(528, 26);
            this.sublinkSnapShot1.Name = "sublinkSnapShot1";
            this.sublinkSnapShot1.Size = new System.Drawing.Size(364, 90);
            this.sublinkSnapShot1.TabIndex = 182;
            // 
            // cmbDevice
            // 
            this.cmbDevice.Enabled = false;
            this.cmbDevice.Location = new System.Drawing.Point(93, 87);
            this.cmbDevice.Name = "cmbDevice";
            this.cmbDevice.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.cmbDevice.Properties.Appearance.Options.UseFont = true;
            this.cmbDevice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDevice.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("计算机", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("移动端", 1, -1)});
            this.cmbDevice.Properties.NullText = "<各异>";
            this.cmbDevice.Size = new System.Drawing.Size(107, 22);
            this.cmbDevice.TabIndex = 181;
            // 
            // label4
            // 
            this.label4.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 17);
            this.label4.TabIndex = 180;
            this.label4.Text = "投放设备：";
            // 
            // label11
            // 
            this.label11.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label11.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label11.Location = new System.Drawing.Point(491, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(6, 17);
            this.label11.TabIndex = 179;
            this.label11.Text = "*";
            this.label11.ToolTip = "必填项";
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "链接文字：";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(528, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 17);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "子链预览：";
            // 
            // SublinkInfoPnl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.containerPanel);
            this.Name = "SublinkInfoPnl";
            this.Size = new System.Drawing.Size(896, 157);
            this.Controls.SetChildIndex(this.containerPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSplitLine)).EndInit();
            this.containerPanel.ResumeLayout(false);
            this.containerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice.Properties)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
