/*
 * A single fixed-size row of the timing-task editor: index label, scheme picker, device label,
 * timing-mode picker, time editor and add/remove buttons. The parent list sets Index, calls
 * InitSchemeCB and sets Device, Setting and Time, then reads Index, SchemeId, Setting and
 * RunningTime back. Choosing a scheme updates SchemeId and the device label from the stored scheme
 * list. Choosing a mode enables or disables the time editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AGBaseEntity.Entity;
using GalbeRo.entitys;

namespace GalbeRo.controls
{
    public class TaskItemControl : System.Windows.Forms.UserControl
    {
        private DevExpress.XtraEditors.LabelControl indexlbl;
        private DevExpress.XtraEditors.ImageComboBoxEdit schemeCB;
        private DevExpress.XtraEditors.LabelControl devicelbl;
        private DevExpress.XtraEditors.ImageComboBoxEdit settingCB;
        private DevExpress.XtraEditors.TimeEdit timeEdit;
        private DevExpress.XtraEditors.ButtonEdit addBtn;
        private DevExpress.XtraEditors.ButtonEdit delBtn;
        /// <summary>
        /// Id of the chosen scheme; -1 means none. It changes only through InitSchemeCB or the
        /// scheme picker handler.
        /// </summary>
        private int schemeid = -1;
        /// <summary>
        /// Kept so the scheme picker handler can look up the chosen scheme's device type.
        /// </summary>
        private List<SchemeInfo> schemelist = null;
        private System.ComponentModel.IContainer components = null;

        public TaskItemControl()
        {
            InitializeComponent();
            AddEvent();
        }

        private void AddEvent()
        {
            this.schemeCB.EditValueChanged += new EventHandler(SchemeCB_EditValueChanged);
            this.settingCB.EditValueChanged += new EventHandler(SettingCB_EditValueChanged);
        }

        /// <summary>
        /// Index is stored only as the label text and parsed back on read. The setter also writes
        /// it into both button Tags so the parent's delete handler can tell which row was clicked.
        /// </summary>
        public int Index
        {
            get { return Convert.ToInt32(this.indexlbl.Text); }
            set
            {
                this.addBtn.Tag = value;
                this.delBtn.Tag = value;
                this.indexlbl.Text = value.ToString();
            }
        }

        public int SchemeId
        {
            get { return schemeid; }
        }

        public void InitSchemeCB(List<SchemeInfo> schemelist,int schemeid)
        {
            this.schemeCB.Properties.Items.Clear();
            List<ImageComboBoxItem> coll = new List<ImageComboBoxItem>();
            // Both fields are stored before EditValue is set below, because setting EditValue
            // raises the picker handler, which reads schemelist to fill the device label.
            this.schemeid = schemeid;
            this.schemelist = schemelist;
            if (null != schemelist)
            {
                foreach (SchemeInfo item in schemelist)
                {
                    coll.Add(new ImageComboBoxItem(item.SchemeName, item.SchemeId, -1));
                }
            }
            // The placeholder item carries -1, the same "no scheme" value used for schemeid.
            coll.Add(new ImageComboBoxItem("请选择方案", -1, -1));
            this.schemeCB.Properties.Items.AddRange(coll.ToArray()); 
            this.schemeCB.EditValue = schemeid;
        }

        public int Device
        {
            set
            {
                string device = string.Empty;
                // -1 clears the label, 0 shows PC, and any other value shows the non-PC label.
                if (-1 != value) device = 0 == value ? "PC" : "移动";
                this.devicelbl.Text = device;
            }
        }

        public int Setting
        {
            // Uses SelectedIndex, which equals the item values 0 and 1 because the mode items are
            // added in that order.
            get { return this.settingCB.SelectedIndex; }
            set { this.settingCB.SelectedIndex = value; }
        }

        public DateTime Time
        {
            set { timeEdit.Time = value; }
        }

        public utils.SGTime RunningTime
        {
            get
            {
                // Only hour and minute are kept; the seconds and date of the editor value are
                // dropped.
                return new utils.SGTime { Hour = timeEdit.Time.Hour, Minute = timeEdit.Time.Minute };
            }
        }

        private void SchemeCB_EditValueChanged(object sender, EventArgs e)
        {
            // -1 means the placeholder was picked, so both the id and the device label are
            // cleared. Otherwise the list is searched for a matching id; if none matches, schemeid
            // and the label keep their previous values.
            int index = Convert.ToInt32(schemeCB.EditValue);
            if (index == -1)
            {
                schemeid = -1;
                this.Device = -1;
                return;
            }
            if (null != schemelist)
            {
                foreach (SchemeInfo item in schemelist)
                {
                    if (item.SchemeId == index)
                    {
                        schemeid = index;
                        this.Device = item.IsPcDevice ? 0 : 1;
                        break;
                    }
                }
            }
        }

        private void SettingCB_EditValueChanged(object sender, EventArgs e)
        {
            int index = Convert.ToInt32(settingCB.EditValue);
            // Only mode 0 lets the user edit the time. For example, picking the second mode (value
            // 1) disables the editor.
            this.timeEdit.Enabled = index == 0;
        }

        public ButtonEdit AddTaskButton
        {
            get { return this.addBtn; }
        }

        public ButtonEdit DelectTaskButton
        {
            get { return this.delBtn; }
        }

        public bool Valid
        {
            get { return true; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.indexlbl = new DevExpress.XtraEditors.LabelControl();
            this.schemeCB = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.devicelbl = new DevExpress.XtraEditors.LabelControl();
            this.settingCB = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.timeEdit = new DevExpress.XtraEditors.TimeEdit();
            this.addBtn = new DevExpress.XtraEditors.ButtonEdit();
            this.delBtn = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.schemeCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addBtn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delBtn.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // indexlbl
            // 
            this.indexlbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indexlbl.Location = new System.Drawing.Point(7, 8);
            this.indexlbl.Name = "indexlbl";
            this.indexlbl.Size = new System.Drawing.Size(7, 17);
            this.indexlbl.TabIndex = 0;
            this.indexlbl.Text = "1";
            // 
            // schemeCB
            // 
            this.schemeCB.Location = new System.Drawing.Point(41, 4);
            this.schemeCB.Name = "schemeCB";
            this.schemeCB.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.schemeCB.Properties.Appearance.Options.UseFont = true;
            this.schemeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.schemeCB.Size = new System.Drawing.Size(85, 24);
            this.schemeCB.TabIndex = 1;
            // 
            // devicelbl
            // 
            this.devicelbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.devicelbl.Location = new System.Drawing.Point(163, 8);
            this.devicelbl.Name = "devicelbl";
            this.devicelbl.Size = new System.Drawing.Size(15, 17);
            this.devicelbl.TabIndex = 2;
            this.devicelbl.Text = "PC";
            // 
            // settingCB
            // 
            this.settingCB.EditValue = true;
            this.settingCB.Location = new System.Drawing.Point(205, 4);
            this.settingCB.Name = "settingCB";
            this.settingCB.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settingCB.Properties.Appearance.Options.UseFont = true;
            this.settingCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.settingCB.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("指定时段", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("跟随上一任务", 1, -1)});
            this.settingCB.Size = new System.Drawing.Size(95, 24);
            this.settingCB.TabIndex = 3;
            // 
            // timeEdit
            // 
            this.timeEdit.EditValue = new System.DateTime(0L);
            this.timeEdit.Location = new System.Drawing.Point(327, 4);
            this.timeEdit.Name = "timeEdit";
            this.timeEdit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeEdit.Properties.Appearance.Options.UseFont = true;
            this.timeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEdit.Properties.DisplayFormat.FormatString = "HH:mm";
            this.timeEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeEdit.Properties.EditFormat.FormatString = "HH:mm";
            this.timeEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.timeEdit.Properties.Mask.EditMask = "HH:mm";
            this.timeEdit.Size = new System.Drawing.Size(69, 24);
            this.timeEdit.TabIndex = 4;
            // 
            // addBtn
            // 
            this.addBtn.Location = new System.Drawing.Point(424, 4);
            this.addBtn.Name = "addBtn";
            this.addBtn.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addBtn.Properties.Appearance.Options.UseFont = true;
            this.addBtn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.addBtn.Size = new System.Drawing.Size(18, 24);
            this.addBtn.TabIndex = 5;
            // 
            // delBtn
            // 
            this.delBtn.Location = new System.Drawing.Point(470, 4);
            this.delBtn.Name = "delBtn";
            this.delBtn.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.delBtn.Properties.Appearance.Options.UseFont = true;
            this.delBtn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Minus)});
            this.delBtn.Size = new System.Drawing.Size(18, 24);
            this.delBtn.TabIndex = 6;
            // 
            // TaskItemControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.delBtn);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.timeEdit);
            this.Controls.Add(this.settingCB);
            this.Controls.Add(this.devicelbl);
            this.Controls.Add(this.schemeCB);
            this.Controls.Add(this.indexlbl);
            this.MaximumSize = new System.Drawing.Size(498, 32);
            this.MinimumSize = new System.Drawing.Size(498, 32);
            this.Name = "TaskItemControl";
            this.Size = new System.Drawing.Size(498, 32);
            ((System.ComponentModel.ISupportInitialize)(this.schemeCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addBtn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delBtn.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
