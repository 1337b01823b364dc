namespace JaldaTix.Controls.BaseControls
{
    partial class RecordTimeComboBoxEdit
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbe_time = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cbe_time.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbe_time
            // 
            this.cbe_time.Location = new System.Drawing.Point(3, 3);
            this.cbe_time.Name = "cbe_time";
            this.cbe_time.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbe_time.Properties.Items.AddRange(new object[] {
            "今天",
            "昨天",
            "最近3天",
            "最近7天",
            "最近30天",
            "自定义时间"});
            this.cbe_time.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbe_time.Size = new System.Drawing.Size(100, 20);
            this.cbe_time.TabIndex = 1;
            this.cbe_time.SelectedIndexChanged += new System.EventHandler(this.cbe_time_SelectedIndexChanged);
            // 
            // RecordTimeComboBoxEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.cbe_time);
            this.Name = "RecordTimeComboBoxEdit";
            this.Size = new System.Drawing.Size(111, 28);
            ((System.ComponentModel.ISupportInitialize)(this.cbe_time.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit cbe_time;
        public event Shijian Tongzhi;
        public System.DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        public System.DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        private int preIndex = 2;
        private System.DateTime _startDate = System.DateTime.MinValue;
        private System.DateTime _endDate = System.DateTime.MinValue;
        private static bool bNeedTongzhi = true;
        private string preText = "";
    }
}
