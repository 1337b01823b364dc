namespace JaldaTix.Forms.BizForms.Account
{
    partial class Frm360Tracking
    {
        private System.ComponentModel.IContainer components = null;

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
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tab1 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tab2 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.lc_fail = new DevExpress.XtraEditors.LabelControl();
            this.lc_success = new DevExpress.XtraEditors.LabelControl();
            this.lc_ignore = new DevExpress.XtraEditors.LabelControl();
            this.lc_total = new DevExpress.XtraEditors.LabelControl();
            this.lcount4 = new DevExpress.XtraEditors.LabelControl();
            this.lcount3 = new DevExpress.XtraEditors.LabelControl();
            this.lcount2 = new DevExpress.XtraEditors.LabelControl();
            this.lcount1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tab1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.tab2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl1.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tab1;
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Size = new System.Drawing.Size(564, 363);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tab1,
            this.tab2});
            // 
            // tab1
            // 
            this.tab1.Controls.Add(this.panelControl2);
            this.tab1.Controls.Add(this.simpleButton1);
            this.tab1.Controls.Add(this.labelControl3);
            this.tab1.Controls.Add(this.labelControl2);
            this.tab1.Controls.Add(this.labelControl1);
            this.tab1.Controls.Add(this.btnNext);
            this.tab1.Controls.Add(this.treeList1);
            this.tab1.Name = "tab1";
            this.tab1.Size = new System.Drawing.Size(558, 357);
            this.tab1.Text = "xtraTabPage1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl2.Location = new System.Drawing.Point(0, 311);
            this.panelControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(561, 1);
            this.panelControl2.TabIndex = 175;
            // 
            // simpleButton1
            // 
            this.simpleButton1.AllowFocus = false;
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.Appearance.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.simpleButton1.Appearance.BorderColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.simpleButton1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.simpleButton1.Appearance.Options.UseBackColor = true;
            this.simpleButton1.Appearance.Options.UseBorderColor = true;
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.simpleButton1.Location = new System.Drawing.Point(471, 322);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(72, 26);
            this.simpleButton1.TabIndex = 30;
            this.simpleButton1.Text = "取消";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl3.Location = new System.Drawing.Point(21, 11);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(168, 17);
            this.labelControl3.TabIndex = 14;
            this.labelControl3.Text = "请您选择需要添加追踪代码范围";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl2.Location = new System.Drawing.Point(75, 281);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 17);
            this.labelControl2.TabIndex = 13;
            this.labelControl2.Text = "取消全选";
            this.labelControl2.Click += new System.EventHandler(this.labelControl2_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl1.Location = new System.Drawing.Point(21, 281);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 17);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "全选";
            this.labelControl1.Click += new System.EventHandler(this.labelControl1_Click);
            // 
            // btnNext
            // 
            this.btnNext.AllowFocus = false;
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Appearance.BackColor = System.Drawing.Color.FromArgb(13, 120, 198);
            this.btnNext.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnNext.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnNext.Appearance.Options.UseBackColor = true;
            this.btnNext.Appearance.Options.UseFont = true;
            this.btnNext.Appearance.Options.UseForeColor = true;
            this.btnNext.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnNext.Location = new System.Drawing.Point(380, 322);
            this.btnNext.LookAndFeel.SkinName = "Office 2013";
            this.btnNext.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnNext.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(76, 26);
            this.btnNext.TabIndex = 11;
            this.btnNext.Text = "开始";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2,
            this.treeListColumn3});
            this.treeList1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeList1.Location = new System.Drawing.Point(21, 33);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsBehavior.ImmediateEditor = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeList1.OptionsView.ShowCheckBoxes = true;
            this.treeList1.OptionsView.ShowColumns = false;
            this.treeList1.OptionsView.ShowHorzLines = false;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.ParentFieldName = "pid";
            this.treeList1.Size = new System.Drawing.Size(517, 242);
            this.treeList1.TabIndex = 1;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "treeListColumn2";
            this.treeListColumn2.FieldName = "id";
            this.treeListColumn2.MinWidth = 32;
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "treeListColumn3";
            this.treeListColumn3.FieldName = "des";
            this.treeListColumn3.MinWidth = 32;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 0;
            // 
            // tab2
            // 
            this.tab2.Controls.Add(this.labelControl9);
            this.tab2.Controls.Add(this.panelControl1);
            this.tab2.Controls.Add(this.simpleButton3);
            this.tab2.Controls.Add(this.simpleButton2);
            this.tab2.Controls.Add(this.lc_fail);
            this.tab2.Controls.Add(this.lc_success);
            this.tab2.Controls.Add(this.lc_ignore);
            this.tab2.Controls.Add(this.lc_total);
            this.tab2.Controls.Add(this.lcount4);
            this.tab2.Controls.Add(this.lcount3);
            this.tab2.Controls.Add(this.lcount2);
            this.tab2.Controls.Add(this.lcount1);
            this.tab2.Controls.Add(this.labelControl4);
            this.tab2.Controls.Add(this.progressBar);
            this.tab2.Name = "tab2";
            this.tab2.Size = new System.Drawing.Size(558, 357);
            this.tab2.Text = "xtraTabPage2";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl9.Location = new System.Drawing.Point(15, 288);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(441, 17);
            this.labelControl9.TabIndex = 176;
            this.labelControl9.Text = "注意：新上传的URL将在媒体审核通过后才会替换原URL，请耐心等待URL审核通过";
            this.labelControl9.Visible = false;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl1.Location = new System.Drawing.Point(0, 311);
            this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(560, 1);
            this.panelControl1.TabIndex = 175;
            // 
            // simpleButton3
            // 
            this.simpleButton3.AllowFocus = false;
            this.simpleButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton3.Appearance.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.simpleButton3.Appearance.BorderColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.simpleButton3.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.simpleButton3.Appearance.Options.UseBackColor = true;
            this.simpleButton3.Appearance.Options.UseBorderColor = true;
            this.simpleButton3.Appearance.Options.UseFont = true;
            this.simpleButton3.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.simpleButton3.Location = new System.Drawing.Point(363, 322);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(105, 26);
            this.simpleButton3.TabIndex = 70;
            this.simpleButton3.Text = "查看上传记录";
            this.simpleButton3.Visible = false;
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.AllowFocus = false;
            this.simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton2.Appearance.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.simpleButton2.Appearance.BorderColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.simpleButton2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.simpleButton2.Appearance.Options.UseBackColor = true;
            this.simpleButton2.Appearance.Options.UseBorderColor = true;
            this.simpleButton2.Appearance.Options.UseFont = true;
            this.simpleButton2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.simpleButton2.Location = new System.Drawing.Point(474, 322);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(72, 26);
            this.simpleButton2.TabIndex = 69;
            this.simpleButton2.Text = "取消";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // lc_fail
            // 
            this.lc_fail.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_fail.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lc_fail.Location = new System.Drawing.Point(201, 177);
            this.lc_fail.Name = "lc_fail";
            this.lc_fail.Size = new System.Drawing.Size(19, 17);
            this.lc_fail.TabIndex = 68;
            this.lc_fail.Text = "0个";
            // 
            // lc_success
            // 
            this.lc_success.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_success.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lc_success.Location = new System.Drawing.Point(201, 154);
            this.lc_success.Name = "lc_success";
            this.lc_success.Size = new System.Drawing.Size(19, 17);
            this.lc_success.TabIndex = 67;
            this.lc_success.Text = "0个";
            // 
            // lc_ignore
            // 
            this.lc_ignore.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_ignore.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lc_ignore.Location = new System.Drawing.Point(201, 131);
            this.lc_ignore.Name = "lc_ignore";
            this.lc_ignore.Size = new System.Drawing.Size(19, 17);
            this.lc_ignore.TabIndex = 66;
            this.lc_ignore.Text = "0个";
            // 
            // lc_total
            // 
            this.lc_total.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_total.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lc_total.Location = new System.Drawing.Point(201, 108);
            this.lc_total.Name = "lc_total";
            this.lc_total.Size = new System.Drawing.Size(19, 17);
            this.lc_total.TabIndex = 65;
            this.lc_total.Text = "0个";
            // 
            // lcount4
            // 
            this.lcount4.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lcount4.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lcount4.Location = new System.Drawing.Point(16, 177);
            this.lcount4.Name = "lcount4";
            this.lcount4.Size = new System.Drawing.Size(108, 17);
            this.lcount4.TabIndex = 64;
            this.lcount4.Text = "更新失败的关键词：";
            // 
            // lcount3
            // 
            this.lcount3.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lcount3.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lcount3.Location = new System.Drawing.Point(16, 154);
            this.lcount3.Name = "lcount3";
            this.lcount3.Size = new System.Drawing.Size(84, 17);
            this.lcount3.TabIndex = 63;
            this.lcount3.Text = "更新成功的词：";
            // 
            // lcount2
            // 
            this.lcount2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lcount2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lcount2.Location = new System.Drawing.Point(16, 131);
            this.lcount2.Name = "lcount2";
            this.lcount2.Size = new System.Drawing.Size(120, 17);
            this.lcount2.TabIndex = 62;
            this.lcount2.Text = "跳过已设置追踪的词：";
            // 
            // lcount1
            // 
            this.lcount1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lcount1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lcount1.Location = new System.Drawing.Point(16, 108);
            this.lcount1.Name = "lcount1";
            this.lcount1.Size = new System.Drawing.Size(120, 17);
            this.lcount1.TabIndex = 61;
            this.lcount1.Text = "本次操作关键词总数：";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl4.Location = new System.Drawing.Point(11, 18);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(48, 17);
            this.labelControl4.TabIndex = 60;
            this.labelControl4.Text = "进度状态";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(11, 48);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.progressBar.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressBar.Properties.EndColor = System.Drawing.Color.FromArgb(0, 162, 235);
            this.progressBar.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.progressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Properties.StartColor = System.Drawing.Color.FromArgb(0, 162, 235);
            this.progressBar.Size = new System.Drawing.Size(535, 25);
            this.progressBar.TabIndex = 59;
            // 
            // Frm360Tracking
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(564, 363);
            this.Controls.Add(this.xtraTabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm360Tracking";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加追踪代码";
            this.Shown += new System.EventHandler(this.Frm360Tracking_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm360Tracking_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.tab2.ResumeLayout(false);
            this.tab2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tab1;
        private DevExpress.XtraTab.XtraTabPage tab2;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LabelControl lcount2;
        private DevExpress.XtraEditors.LabelControl lcount1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.LabelControl lc_fail;
        private DevExpress.XtraEditors.LabelControl lc_success;
        private DevExpress.XtraEditors.LabelControl lc_ignore;
        private DevExpress.XtraEditors.LabelControl lc_total;
        private DevExpress.XtraEditors.LabelControl lcount4;
        private DevExpress.XtraEditors.LabelControl lcount3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl9;
    }
}
