namespace TordaRex.Controls
{
    partial class PriceRatioControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceRatioControl));
            this.priceRatioLbl = new System.Windows.Forms.Label();
            this.questionPE = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.questionPE.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // priceRatioLbl
            // 
            this.priceRatioLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.priceRatioLbl.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.priceRatioLbl.Location = new System.Drawing.Point(0, 1);
            this.priceRatioLbl.Name = "priceRatioLbl";
            this.priceRatioLbl.Size = new System.Drawing.Size(132, 18);
            this.priceRatioLbl.TabIndex = 1;
            // 
            // questionPE
            // 
            this.questionPE.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.questionPE.EditValue = ((object)(resources.GetObject("questionPE.EditValue")));
            this.questionPE.Location = new System.Drawing.Point(113, 2);
            this.questionPE.Name = "questionPE";
            this.questionPE.Size = new System.Drawing.Size(16, 16);
            this.questionPE.TabIndex = 28;
            this.questionPE.ToolTip = "移动出价比例\r\n您能够以原先关键词出价乘以一定比例的方式设\r\n定移动端的关键词出价，方便您使用同一个计划\r\n管理多屏投放。如果移动端的关键词出价超过\r\n999.99元，则系统自动使用999.99元。";
            // 
            // PriceRatioControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.questionPE);
            this.Controls.Add(this.priceRatioLbl);
            this.Font = new System.Drawing.Font("微软雅黑", 9.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PriceRatioControl";
            this.Size = new System.Drawing.Size(135, 20);
            ((System.ComponentModel.ISupportInitialize)(this.questionPE.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label priceRatioLbl;
        private DevExpress.XtraEditors.PictureEdit questionPE;


    }
}
