using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace JaldaTix.Tools
{
    partial class FrmPriceFilter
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.se_to = new DevExpress.XtraEditors.SpinEdit();
            this.se_from = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.btn_confirm = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.se_to.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_from.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(12, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(98, 20);
            this.labelControl2.TabIndex = 102;
            this.labelControl2.Text = "请输入查询范围";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(135, 43);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(10, 20);
            this.labelControl1.TabIndex = 101;
            this.labelControl1.Text = "~";
            // 
            // se_to
            // 
            this.se_to.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.se_to.Location = new System.Drawing.Point(167, 40);
            this.se_to.Name = "se_to";
            this.se_to.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.se_to.Properties.Appearance.Options.UseFont = true;
            this.se_to.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.se_to.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.se_to.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.se_to.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.se_to.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.se_to.Properties.MaxValue = new decimal(new int[] {
            276447231,
            23283,
            0,
            131072});
            this.se_to.Size = new System.Drawing.Size(100, 24);
            this.se_to.TabIndex = 100;
            // 
            // se_from
            // 
            this.se_from.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.se_from.Location = new System.Drawing.Point(12, 40);
            this.se_from.Name = "se_from";
            this.se_from.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.se_from.Properties.Appearance.Options.UseFont = true;
            this.se_from.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.se_from.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.se_from.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.se_from.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.se_from.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.se_from.Properties.MaxValue = new decimal(new int[] {
            276447231,
            23283,
            0,
            131072});
            this.se_from.Size = new System.Drawing.Size(100, 24);
            this.se_from.TabIndex = 99;
            // 
            // labelControl11
            // 
            this.labelControl11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl11.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl11.Location = new System.Drawing.Point(-1, 92);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(337, 1);
            this.labelControl11.TabIndex = 103;
            this.labelControl11.Text = "r";
            // 
            // btn_cancel
            // 
            this.btn_cancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_cancel.Appearance.Options.UseFont = true;
            this.btn_cancel.Location = new System.Drawing.Point(248, 108);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 105;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_confirm
            // 
            this.btn_confirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_confirm.Appearance.Options.UseFont = true;
            this.btn_confirm.Location = new System.Drawing.Point(157, 108);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(75, 23);
            this.btn_confirm.TabIndex = 104;
            this.btn_confirm.Text = "确定";
            this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
            // 
            // FrmPriceFilter
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(335, 143);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.se_to);
            this.Controls.Add(this.se_from);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmPriceFilter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "出价筛选";
            ((System.ComponentModel.ISupportInitialize)(this.se_to.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_from.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private SpinEdit se_to;
        private SpinEdit se_from;
        private LabelControl labelControl11;
        private SimpleButton btn_cancel;
        private SimpleButton btn_confirm;
        private string _filterString;
    }
}
