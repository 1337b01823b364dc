namespace JalviNor.Views.Controls
{
    partial class StatisticalComboBoxEdit
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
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

    }
}
