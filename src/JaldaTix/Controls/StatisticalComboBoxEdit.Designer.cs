namespace JaldaTix.Controls
{
    partial class StatisticalComboBoxEdit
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
            this.statisticalComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.statisticalComboBoxEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEdit1
            // 
            this.statisticalComboBoxEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.statisticalComboBoxEdit.Location = new System.Drawing.Point(0, 0);
            this.statisticalComboBoxEdit.Name = "comboBoxEdit1";
            this.statisticalComboBoxEdit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.statisticalComboBoxEdit.Properties.Appearance.Options.UseFont = true;
            this.statisticalComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.statisticalComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.statisticalComboBoxEdit.Size = new System.Drawing.Size(243, 24);
            this.statisticalComboBoxEdit.TabIndex = 46;
            // 
            // StatisticalComboBoxEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.statisticalComboBoxEdit);
            this.Name = "StatisticalComboBoxEdit";
            this.Size = new System.Drawing.Size(243, 25);
            ((System.ComponentModel.ISupportInitialize)(this.statisticalComboBoxEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit statisticalComboBoxEdit;
        private System.DateTime _startDate = System.DateTime.MinValue;
        private System.DateTime _endDate = System.DateTime.MinValue;
    }
}
