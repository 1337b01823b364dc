namespace JaldaTix.Forms.BizForms.Account {
    partial class FrmReportDownload {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.dateNavigator2 = new DevExpress.XtraScheduler.DateNavigator();
            this.cb_custom = new DevExpress.XtraEditors.CheckButton();
            this.cb_lastmonth = new DevExpress.XtraEditors.CheckButton();
            this.cb_curMonth = new DevExpress.XtraEditors.CheckButton();
            this.cb_7days = new DevExpress.XtraEditors.CheckButton();
            this.cb_yestoday = new DevExpress.XtraEditors.CheckButton();
            this.cb_today = new DevExpress.XtraEditors.CheckButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.endDateText = new DevExpress.XtraEditors.TextEdit();
            this.dateNavigator1 = new DevExpress.XtraScheduler.DateNavigator();
            this.startDateText = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // dateNavigator2
            // 
            this.dateNavigator2.AppearanceCalendar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.dateNavigator2.AppearanceCalendar.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dateNavigator2.AppearanceCalendar.Options.UseBorderColor = true;
            this.dateNavigator2.AppearanceCalendar.Options.UseFont = true;
            this.dateNavigator2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.dateNavigator2.DateTime = new System.DateTime(2015, 12, 24, 0, 0, 0, 0);
            this.dateNavigator2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateNavigator2.HotDate = null;
            this.dateNavigator2.Location = new System.Drawing.Point(283, 71);
            this.dateNavigator2.LookAndFeel.SkinName = "Office 2013";
            this.dateNavigator2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.dateNavigator2.Name = "dateNavigator2";
            this.dateNavigator2.ShowTodayButton = false;
            this.dateNavigator2.Size = new System.Drawing.Size(264, 232);
            this.dateNavigator2.TabIndex = 1;
            this.dateNavigator2.EditDateModified += new System.EventHandler(this.dateNavigator2_EditDateModified);
            // 
            // cb_custom
            // 
            this.cb_custom.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cb_custom.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_custom.Appearance.Options.UseBackColor = true;
            this.cb_custom.Appearance.Options.UseFont = true;
            this.cb_custom.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.cb_custom.Checked = true;
            this.cb_custom.Location = new System.Drawing.Point(12, 12);
            this.cb_custom.LookAndFeel.SkinName = "Office 2013";
            this.cb_custom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cb_custom.Name = "cb_custom";
            this.cb_custom.Size = new System.Drawing.Size(68, 23);
            this.cb_custom.TabIndex = 2;
            this.cb_custom.Text = "自定义";
            this.cb_custom.CheckedChanged += new System.EventHandler(this.cb_custom_CheckedChanged);
            // 
            // cb_lastmonth
            // 
            this.cb_lastmonth.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cb_lastmonth.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_lastmonth.Appearance.Options.UseBackColor = true;
            this.cb_lastmonth.Appearance.Options.UseFont = true;
            this.cb_lastmonth.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.cb_lastmonth.Location = new System.Drawing.Point(86, 12);
            this.cb_lastmonth.LookAndFeel.SkinName = "Office 2013";
            this.cb_lastmonth.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cb_lastmonth.Name = "cb_lastmonth";
            this.cb_lastmonth.Size = new System.Drawing.Size(68, 23);
            this.cb_lastmonth.TabIndex = 3;
            this.cb_lastmonth.Text = "上月";
            this.cb_lastmonth.CheckedChanged += new System.EventHandler(this.cb_lastmonth_CheckedChanged);
            // 
            // cb_curMonth
            // 
            this.cb_curMonth.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cb_curMonth.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_curMonth.Appearance.Options.UseBackColor = true;
            this.cb_curMonth.Appearance.Options.UseFont = true;
            this.cb_curMonth.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.cb_curMonth.Location = new System.Drawing.Point(160, 12);
            this.cb_curMonth.LookAndFeel.SkinName = "Office 2013";
            this.cb_curMonth.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cb_curMonth.Name = "cb_curMonth";
            this.cb_curMonth.Size = new System.Drawing.Size(68, 23);
            this.cb_curMonth.TabIndex = 4;
            this.cb_curMonth.Text = "本月";
            this.cb_curMonth.CheckedChanged += new System.EventHandler(this.cb_curMonth_CheckedChanged);
            // 
            // cb_7days
            // 
            this.cb_7days.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cb_7days.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_7days.Appearance.Options.UseBackColor = true;
            this.cb_7days.Appearance.Options.UseFont = true;
            this.cb_7days.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.cb_7days.Location = new System.Drawing.Point(234, 12);
            this.cb_7days.LookAndFeel.SkinName = "Office 2013";
            this.cb_7days.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cb_7days.Name = "cb_7days";
            this.cb_7days.Size = new System.Drawing.Size(68, 23);
            this.cb_7days.TabIndex = 5;
            this.cb_7days.Text = "最近7天";
            this.cb_7days.CheckedChanged += new System.EventHandler(this.cb_7days_CheckedChanged);
            // 
            // cb_yestoday
            // 
            this.cb_yestoday.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cb_yestoday.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_yestoday.Appearance.Options.UseBackColor = true;
            this.cb_yestoday.Appearance.Options.UseFont = true;
            this.cb_yestoday.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.cb_yestoday.Location = new System.Drawing.Point(308, 12);
            this.cb_yestoday.LookAndFeel.SkinName = "Office 2013";
            this.cb_yestoday.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cb_yestoday.Name = "cb_yestoday";
            this.cb_yestoday.Size = new System.Drawing.Size(68, 23);
            this.cb_yestoday.TabIndex = 6;
            this.cb_yestoday.Text = "昨天";
            this.cb_yestoday.CheckedChanged += new System.EventHandler(this.cb_yestoday_CheckedChanged);
            // 
            // cb_today
            // 
            this.cb_today.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cb_today.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_today.Appearance.Options.UseBackColor = true;
            this.cb_today.Appearance.Options.UseFont = true;
            this.cb_today.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.cb_today.Location = new System.Drawing.Point(382, 12);
            this.cb_today.LookAndFeel.SkinName = "Office 2013";
            this.cb_today.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cb_today.Name = "cb_today";
            this.cb_today.Size = new System.Drawing.Size(68, 23);
            this.cb_today.TabIndex = 7;
            this.cb_today.Text = "今天";
            this.cb_today.CheckedChanged += new System.EventHandler(this.cb_today_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.AllowFocus = false;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnCancel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.btnCancel.Appearance.Options.UseBackColor = true;
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.Appearance.Options.UseForeColor = true;
            this.btnCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnCancel.Location = new System.Drawing.Point(465, 360);
            this.btnCancel.LookAndFeel.SkinName = "Office 2013";
            this.btnCancel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnCancel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 26);
            this.btnCancel.TabIndex = 62;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AllowFocus = false;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(120)))), ((int)(((byte)(198)))));
            this.btnOK.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOK.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnOK.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.btnOK.Appearance.Options.UseBackColor = true;
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.Appearance.Options.UseForeColor = true;
            this.btnOK.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnOK.Location = new System.Drawing.Point(374, 360);
            this.btnOK.LookAndFeel.SkinName = "Office 2013";
            this.btnOK.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnOK.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 26);
            this.btnOK.TabIndex = 61;
            this.btnOK.Text = "开始下载";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // endDateText
            // 
            this.endDateText.EditValue = "";
            this.endDateText.Location = new System.Drawing.Point(283, 46);
            this.endDateText.Name = "endDateText";
            this.endDateText.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.endDateText.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.endDateText.Properties.Appearance.Options.UseBorderColor = true;
            this.endDateText.Properties.Appearance.Options.UseFont = true;
            this.endDateText.Properties.Appearance.Options.UseTextOptions = true;
            this.endDateText.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.endDateText.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.endDateText.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.endDateText.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.endDateText.Properties.ReadOnly = true;
            this.endDateText.Size = new System.Drawing.Size(264, 26);
            this.endDateText.TabIndex = 173;
            // 
            // dateNavigator1
            // 
            this.dateNavigator1.AppearanceCalendar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.dateNavigator1.AppearanceCalendar.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dateNavigator1.AppearanceCalendar.Options.UseBorderColor = true;
            this.dateNavigator1.AppearanceCalendar.Options.UseFont = true;
            this.dateNavigator1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.dateNavigator1.DateTime = new System.DateTime(2015, 12, 24, 0, 0, 0, 0);
            this.dateNavigator1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateNavigator1.HotDate = null;
            this.dateNavigator1.Location = new System.Drawing.Point(9, 71);
            this.dateNavigator1.LookAndFeel.SkinName = "Office 2013";
            this.dateNavigator1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.dateNavigator1.Name = "dateNavigator1";
            this.dateNavigator1.ShowTodayButton = false;
            this.dateNavigator1.Size = new System.Drawing.Size(264, 232);
            this.dateNavigator1.TabIndex = 0;
            this.dateNavigator1.EditDateModified += new System.EventHandler(this.dateNavigator1_EditDateModified);
            // 
            // startDateText
            // 
            this.startDateText.Location = new System.Drawing.Point(9, 46);
            this.startDateText.Name = "startDateText";
            this.startDateText.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.startDateText.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.startDateText.Properties.Appearance.Options.UseBorderColor = true;
            this.startDateText.Properties.Appearance.Options.UseFont = true;
            this.startDateText.Properties.Appearance.Options.UseTextOptions = true;
            this.startDateText.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.startDateText.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.startDateText.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.startDateText.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.startDateText.Properties.ReadOnly = true;
            this.startDateText.Size = new System.Drawing.Size(264, 26);
            this.startDateText.TabIndex = 172;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl1.Location = new System.Drawing.Point(0, 342);
            this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(552, 1);
            this.panelControl1.TabIndex = 174;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(9, 316);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(280, 20);
            this.labelControl1.TabIndex = 175;
            this.labelControl1.Text = "提示：更改查看时段后需要重新下载消费信息";
            // 
            // FrmReportDownload
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(553, 398);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.endDateText);
            this.Controls.Add(this.startDateText);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cb_today);
            this.Controls.Add(this.cb_yestoday);
            this.Controls.Add(this.cb_7days);
            this.Controls.Add(this.cb_curMonth);
            this.Controls.Add(this.cb_lastmonth);
            this.Controls.Add(this.cb_custom);
            this.Controls.Add(this.dateNavigator2);
            this.Controls.Add(this.dateNavigator1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmReportDownload";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "消费汇总";
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraScheduler.DateNavigator dateNavigator2;
        private DevExpress.XtraEditors.CheckButton cb_custom;
        private DevExpress.XtraEditors.CheckButton cb_lastmonth;
        private DevExpress.XtraEditors.CheckButton cb_curMonth;
        private DevExpress.XtraEditors.CheckButton cb_7days;
        private DevExpress.XtraEditors.CheckButton cb_yestoday;
        private DevExpress.XtraEditors.CheckButton cb_today;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.TextEdit endDateText;
        private DevExpress.XtraScheduler.DateNavigator dateNavigator1;
        private DevExpress.XtraEditors.TextEdit startDateText;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
