/*
 * Shows a modal dialog for picking one scheme from the list held by SchemeUtil's singleton and
 * hands the choice back through SchemeId and SchemeName. The constructor fills the radio group
 * from that list and seeds SchemeId with the singleton's current scheme. Shown selects that id,
 * and confirm reads the selection back before setting DialogResult.
 */
using AGBidHelper.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AGBaiduViewer.Forms.Bid
{
    public class FrmSelectScheme : XtraForm
    {
        private PanelControl panelControl1;
        private RadioGroup rdo_scheme;
        private SimpleButton btn_confirm;
        private SimpleButton btn_cancel;

        public int SchemeId
        {
            get;set;
        }

        public string SchemeName
        {
            get;set;
        }

        private IContainer components = null;

        public FrmSelectScheme()
        {
            InitializeComponent();

            // Removes the four placeholder items added in InitializeComponent so only the
            // singleton's schemes are offered.
            this.rdo_scheme.Properties.Items.Clear();
            foreach (var p in SchemeUtil.GetInstance().SchemeList)
            {
                this.rdo_scheme.Properties.Items.Add(new RadioGroupItem(p.SchemeId, p.SchemeName));
            }
            
            SchemeId = SchemeUtil.GetInstance().Scheme;
        }

        /// <summary>
        /// Runs after the constructor, so a SchemeId set by the caller before showing overrides the
        /// singleton's default selection.
        /// </summary>
        private void FrmSelectScheme_Shown(object sender, EventArgs e)
        {
            (this.rdo_scheme).EditValue = SchemeId;
        }

        private void btn_confirm_Click(object sender, EventArgs e)
        {
            SchemeId = Convert.ToInt32((this.rdo_scheme).EditValue);
            // Looks up the chosen item by its value to copy its display text.
            SchemeName = this.rdo_scheme.Properties.Items.GetItemByValue(SchemeId).Description;
            this.DialogResult = DialogResult.OK;
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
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
            this.panelControl1 = new PanelControl();
            this.rdo_scheme = new RadioGroup();
            this.btn_confirm = new SimpleButton();
            this.btn_cancel = new SimpleButton();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.rdo_scheme.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = BorderStyles.HotFlat;
            this.panelControl1.Controls.Add(this.rdo_scheme);
            this.panelControl1.Location = new Point(7, 10);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(330, 127);
            this.panelControl1.TabIndex = 0;
            // 
            // rdo_scheme
            // 
            this.rdo_scheme.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.rdo_scheme.Location = new Point(12, 4);
            this.rdo_scheme.Name = "rdo_scheme";
            this.rdo_scheme.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            this.rdo_scheme.Properties.Appearance.Options.UseFont = true;
            this.rdo_scheme.Properties.BorderStyle = BorderStyles.NoBorder;
            this.rdo_scheme.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(4, "快速竞价"),
                new RadioGroupItem(1, "方案1"),
                new RadioGroupItem(2, "方案2"),
                new RadioGroupItem(3, "方案3")});
            this.rdo_scheme.Size = new Size(306, 118);
            this.rdo_scheme.TabIndex = 0;
            // 
            // btn_confirm
            // 
            this.btn_confirm.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_confirm.Appearance.BackColor = Color.FromArgb(13, 120, 198);
            this.btn_confirm.Appearance.BorderColor = Color.FromArgb(6, 89, 151);
            this.btn_confirm.Appearance.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_confirm.Appearance.ForeColor = Color.White;
            this.btn_confirm.Appearance.Options.UseBackColor = true;
            this.btn_confirm.Appearance.Options.UseBorderColor = true;
            this.btn_confirm.Appearance.Options.UseFont = true;
            this.btn_confirm.Appearance.Options.UseForeColor = true;
            this.btn_confirm.ButtonStyle = BorderStyles.UltraFlat;
            this.btn_confirm.Location = new Point(176, 153);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new Size(75, 26);
            this.btn_confirm.TabIndex = 1;
            this.btn_confirm.Text = "确定";
            this.btn_confirm.Click += new EventHandler(this.btn_confirm_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_cancel.Appearance.Font = new Font("微软雅黑", 10F);
            this.btn_cancel.Appearance.Options.UseFont = true;
            this.btn_cancel.ButtonStyle = BorderStyles.HotFlat;
            this.btn_cancel.Location = new Point(257, 153);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(75, 26);
            this.btn_cancel.TabIndex = 2;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            // 
            // FrmSelectScheme
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(344, 188);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectScheme";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择执行方案";
            this.Shown += new EventHandler(this.FrmSelectScheme_Shown);
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.rdo_scheme.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
