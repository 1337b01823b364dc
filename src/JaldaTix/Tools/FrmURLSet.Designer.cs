using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace JaldaTix.Tools
{
    partial class FrmURLSet
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.cancelBtn = new SimpleButton();
            this.okBtn = new SimpleButton();
            this.panelControl = new PanelControl();
            this.labelControl2 = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.delParamTxt = new TextEdit();
            this.addTextTxt = new TextEdit();
            this.urlMemoExEdit = new MemoExEdit();
            this.allDelChk = new CheckEdit();
            this.addTextChk = new CheckEdit();
            this.delParamChk = new CheckEdit();
            this.allModifyChk = new CheckEdit();
            this.scopeLbl = new LabelControl();
            this.lblPnl = new Label();
            this.editorContainerPanel = new PanelControl();
            ((ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            ((ISupportInitialize)(this.delParamTxt.Properties)).BeginInit();
            ((ISupportInitialize)(this.addTextTxt.Properties)).BeginInit();
            ((ISupportInitialize)(this.urlMemoExEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.allDelChk.Properties)).BeginInit();
            ((ISupportInitialize)(this.addTextChk.Properties)).BeginInit();
            ((ISupportInitialize)(this.delParamChk.Properties)).BeginInit();
            ((ISupportInitialize)(this.allModifyChk.Properties)).BeginInit();
            ((ISupportInitialize)(this.editorContainerPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cancelBtn.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cancelBtn.Appearance.Options.UseFont = true;
            this.cancelBtn.ButtonStyle = BorderStyles.HotFlat;
            this.cancelBtn.Location = new Point(431, 319);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(75, 26);
            this.cancelBtn.TabIndex = 8;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okBtn.Appearance.BackColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(120)))), ((int)(((byte)(198)))));
            this.okBtn.Appearance.BorderColor = Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(89)))), ((int)(((byte)(151)))));
            this.okBtn.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.okBtn.Appearance.ForeColor = Color.White;
            this.okBtn.Appearance.Options.UseBackColor = true;
            this.okBtn.Appearance.Options.UseBorderColor = true;
            this.okBtn.Appearance.Options.UseFont = true;
            this.okBtn.Appearance.Options.UseForeColor = true;
            this.okBtn.ButtonStyle = BorderStyles.UltraFlat;
            this.okBtn.Enabled = false;
            this.okBtn.Location = new Point(346, 319);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(75, 26);
            this.okBtn.TabIndex = 7;
            this.okBtn.Text = "确定";
            this.okBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // panelControl
            // 
            this.panelControl.Appearance.BackColor = Color.White;
            this.panelControl.Appearance.Options.UseBackColor = true;
            this.panelControl.BorderStyle = BorderStyles.NoBorder;
            this.panelControl.Controls.Add(this.labelControl2);
            this.panelControl.Controls.Add(this.labelControl1);
            this.panelControl.Controls.Add(this.delParamTxt);
            this.panelControl.Controls.Add(this.addTextTxt);
            this.panelControl.Controls.Add(this.urlMemoExEdit);
            this.panelControl.Controls.Add(this.allDelChk);
            this.panelControl.Controls.Add(this.addTextChk);
            this.panelControl.Controls.Add(this.delParamChk);
            this.panelControl.Controls.Add(this.allModifyChk);
            this.panelControl.Location = new Point(9, 75);
            this.panelControl.Margin = new Padding(3, 4, 3, 4);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new Size(497, 230);
            this.panelControl.TabIndex = 5;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new Point(120, 148);
            this.labelControl2.Margin = new Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(367, 51);
            this.labelControl2.TabIndex = 14;
            this.labelControl2.Text = "例如：在“http://shop.example?src=site&&medium=abc”网址中，\r\n“src”和“medium”为网址参数。输入“src”后，新的网址为\r\n“http://shop.example?medium=abc”";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new Point(120, 76);
            this.labelControl1.Margin = new Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(326, 34);
            this.labelControl1.TabIndex = 13;
            this.labelControl1.Text = "例如：原URL为http://www.shop.example，输入\"?src = qihoo\",\r\n修改后的URL为“http://www.shop.example?src=qihoo”";
            // 
            // delParamTxt
            // 
            this.delParamTxt.Enabled = false;
            this.delParamTxt.Location = new Point(120, 123);
            this.delParamTxt.Name = "delParamTxt";
            this.delParamTxt.Properties.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.delParamTxt.Properties.Appearance.Options.UseFont = true;
            this.delParamTxt.Size = new Size(321, 24);
            this.delParamTxt.TabIndex = 12;
            this.delParamTxt.TextChanged += new System.EventHandler(this.DelParamTxt_TextChanged);
            // 
            // addTextTxt
            // 
            this.addTextTxt.Enabled = false;
            this.addTextTxt.Location = new Point(120, 51);
            this.addTextTxt.Name = "addTextTxt";
            this.addTextTxt.Properties.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.addTextTxt.Properties.Appearance.Options.UseFont = true;
            this.addTextTxt.Size = new Size(321, 24);
            this.addTextTxt.TabIndex = 11;
            this.addTextTxt.TextChanged += new System.EventHandler(this.AddTextTxt_TextChanged);
            // 
            // urlMemoExEdit
            // 
            this.urlMemoExEdit.Location = new Point(120, 14);
            this.urlMemoExEdit.Name = "urlMemoExEdit";
            this.urlMemoExEdit.Properties.Appearance.Font = new Font("微软雅黑", 9F);
            this.urlMemoExEdit.Properties.Appearance.Options.UseFont = true;
            this.urlMemoExEdit.Properties.PopupFormSize = new Size(374, 150);
            this.urlMemoExEdit.Properties.ShowIcon = false;
            this.urlMemoExEdit.Size = new Size(321, 24);
            this.urlMemoExEdit.TabIndex = 8;
            this.urlMemoExEdit.TextChanged += new System.EventHandler(this.UrlMemoExEdit_TextChanged);
            // 
            // allDelChk
            // 
            this.allDelChk.Location = new Point(16, 200);
            this.allDelChk.Name = "allDelChk";
            this.allDelChk.Properties.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.allDelChk.Properties.Appearance.Options.UseFont = true;
            this.allDelChk.Properties.AutoWidth = true;
            this.allDelChk.Properties.Caption = "全部参数";
            this.allDelChk.Properties.CheckStyle = CheckStyles.Radio;
            this.allDelChk.Properties.RadioGroupIndex = 1;
            this.allDelChk.Size = new Size(70, 21);
            this.allDelChk.TabIndex = 7;
            this.allDelChk.TabStop = false;
            this.allDelChk.CheckedChanged += new System.EventHandler(this.AllDelChk_CheckedChanged);
            // 
            // addTextChk
            // 
            this.addTextChk.Location = new Point(16, 52);
            this.addTextChk.Name = "addTextChk";
            this.addTextChk.Properties.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.addTextChk.Properties.Appearance.Options.UseFont = true;
            this.addTextChk.Properties.AutoWidth = true;
            this.addTextChk.Properties.Caption = "添加参数：";
            this.addTextChk.Properties.CheckStyle = CheckStyles.Radio;
            this.addTextChk.Properties.RadioGroupIndex = 1;
            this.addTextChk.Size = new Size(82, 21);
            this.addTextChk.TabIndex = 6;
            this.addTextChk.TabStop = false;
            this.addTextChk.CheckedChanged += new System.EventHandler(this.AddTextChk_CheckedChanged);
            // 
            // delParamChk
            // 
            this.delParamChk.Location = new Point(16, 123);
            this.delParamChk.Name = "delParamChk";
            this.delParamChk.Properties.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.delParamChk.Properties.Appearance.Options.UseFont = true;
            this.delParamChk.Properties.AutoWidth = true;
            this.delParamChk.Properties.Caption = "删除参数：";
            this.delParamChk.Properties.CheckStyle = CheckStyles.Radio;
            this.delParamChk.Properties.RadioGroupIndex = 1;
            this.delParamChk.Size = new Size(82, 21);
            this.delParamChk.TabIndex = 5;
            this.delParamChk.TabStop = false;
            this.delParamChk.CheckedChanged += new System.EventHandler(this.DelParamChk_CheckedChanged);
            // 
            // allModifyChk
            // 
            this.allModifyChk.EditValue = true;
            this.allModifyChk.Location = new Point(16, 15);
            this.allModifyChk.Name = "allModifyChk";
            this.allModifyChk.Properties.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.allModifyChk.Properties.Appearance.Options.UseFont = true;
            this.allModifyChk.Properties.AutoWidth = true;
            this.allModifyChk.Properties.Caption = "全部修改为：";
            this.allModifyChk.Properties.CheckStyle = CheckStyles.Radio;
            this.allModifyChk.Properties.RadioGroupIndex = 1;
            this.allModifyChk.Size = new Size(94, 21);
            this.allModifyChk.TabIndex = 4;
            this.allModifyChk.CheckedChanged += new System.EventHandler(this.AllModifyChk_CheckedChanged);
            // 
            // scopeLbl
            // 
            this.scopeLbl.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.scopeLbl.Location = new Point(10, 11);
            this.scopeLbl.Margin = new Padding(3, 4, 3, 4);
            this.scopeLbl.Name = "scopeLbl";
            this.scopeLbl.Size = new Size(146, 17);
            this.scopeLbl.TabIndex = 10;
            this.scopeLbl.Text = "为选中的 xxx 条关键词修改";
            // 
            // lblPnl
            // 
            this.lblPnl.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblPnl.BackColor = Color.LightGray;
            this.lblPnl.Location = new Point(0, 309);
            this.lblPnl.Name = "lblPnl";
            this.lblPnl.RightToLeft = RightToLeft.Yes;
            this.lblPnl.Size = new Size(519, 1);
            this.lblPnl.TabIndex = 34;
            // 
            // editorContainerPanel
            // 
            this.editorContainerPanel.BorderStyle = BorderStyles.NoBorder;
            this.editorContainerPanel.Location = new Point(9, 34);
            this.editorContainerPanel.Name = "editorContainerPanel";
            this.editorContainerPanel.Size = new Size(497, 32);
            this.editorContainerPanel.TabIndex = 11;
            // 
            // FrmURLSet
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(519, 355);
            this.Controls.Add(this.lblPnl);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.editorContainerPanel);
            this.Controls.Add(this.scopeLbl);
            this.Controls.Add(this.panelControl);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmURLSet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "高级Url设置";
            this.TopMost = true;
            ((ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            ((ISupportInitialize)(this.delParamTxt.Properties)).EndInit();
            ((ISupportInitialize)(this.addTextTxt.Properties)).EndInit();
            ((ISupportInitialize)(this.urlMemoExEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.allDelChk.Properties)).EndInit();
            ((ISupportInitialize)(this.addTextChk.Properties)).EndInit();
            ((ISupportInitialize)(this.delParamChk.Properties)).EndInit();
            ((ISupportInitialize)(this.allModifyChk.Properties)).EndInit();
            ((ISupportInitialize)(this.editorContainerPanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private SimpleButton cancelBtn;
        private SimpleButton okBtn;
        private PanelControl panelControl;
        private LabelControl scopeLbl;
        private MemoExEdit urlMemoExEdit;
        private CheckEdit allDelChk;
        private CheckEdit addTextChk;
        private CheckEdit delParamChk;
        private CheckEdit allModifyChk;
        private TextEdit addTextTxt;
        private TextEdit delParamTxt;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private Label lblPnl;
        private PanelControl editorContainerPanel;
    }
}
