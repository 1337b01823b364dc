namespace JaldaTix.Controls
{
    partial class CustomIdeaTextEdit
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
            this.txt = new JaldaTix.Controls.BaseCustomTextEdit();
            this.lblLen = new System.Windows.Forms.Label();
            this.btnAddWildcard = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txt
            // 
            this.txt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt.BaseMaxLength = 80;
            this.txt.IgnoreChars = new char[] {
        '{',
        '}'};
            this.txt.Location = new System.Drawing.Point(0, 0);
            this.txt.Name = "txt";
            this.txt.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt.Properties.Appearance.Options.UseFont = true;
            this.txt.Size = new System.Drawing.Size(363, 24);
            this.txt.TabIndex = 0;
            this.txt.InputLengthChanged += new JaldaTix.AGEvents.OnInputLengthChangedEventHandler(this.txt_InputLengthChanged);
            // 
            // lblLen
            // 
            this.lblLen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLen.AutoSize = true;
            this.lblLen.Location = new System.Drawing.Point(393, 4);
            this.lblLen.Name = "lblLen";
            this.lblLen.Size = new System.Drawing.Size(69, 17);
            this.lblLen.TabIndex = 1;
            this.lblLen.Text = "1000/1000";
            this.lblLen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAddWildcard
            // 
            this.btnAddWildcard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddWildcard.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddWildcard.Appearance.Options.UseFont = true;
            this.btnAddWildcard.Location = new System.Drawing.Point(365, 2);
            this.btnAddWildcard.Name = "btnAddWildcard";
            this.btnAddWildcard.Size = new System.Drawing.Size(30, 20);
            this.btnAddWildcard.TabIndex = 29;
            this.btnAddWildcard.Text = "{↓}";
            this.btnAddWildcard.Click += new System.EventHandler(this.btnAddWildcard_Click);
            // 
            // CustomIdeaTextEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnAddWildcard);
            this.Controls.Add(this.txt);
            this.Controls.Add(this.lblLen);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "CustomIdeaTextEdit";
            this.Size = new System.Drawing.Size(456, 24);
            ((System.ComponentModel.ISupportInitialize)(this.txt.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private JaldaTix.Controls.BaseCustomTextEdit txt;
        private System.Windows.Forms.Label lblLen;
        private DevExpress.XtraEditors.SimpleButton btnAddWildcard;
    }
}
