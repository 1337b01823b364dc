namespace JaldaTix.Forms.BizForms
{
    partial class FrmBatchSet
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Page 1 takes the rows (pasted into the sheet or imported from Excel) for the account
        /// chosen at the top; page 2 shows the batch's progress and its counts.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl_main = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage_1 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmb_download_account = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.lb_OptType = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.lb_firstline = new DevExpress.XtraEditors.LabelControl();
            this.lb_secondline = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txt_importFile = new DevExpress.XtraEditors.TextEdit();
            this.btn_import = new DevExpress.XtraEditors.SimpleButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.btn_importImg = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.cmbDevice = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.picEdit = new DevExpress.XtraEditors.PictureEdit();
            this.agCell1 = new NorraTor.Controls.AGCell();
            this.waitPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.btn_next = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.tabPage_2 = new DevExpress.XtraTab.XtraTabPage();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.tabControl_sub = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage_21 = new DevExpress.XtraTab.XtraTabPage();
            this.tabPage_22 = new DevExpress.XtraTab.XtraTabPage();
            this.lb_delMsg = new DevExpress.XtraEditors.LabelControl();
            this.btn_OkCancel = new DevExpress.XtraEditors.SimpleButton();
            this.txt_cell10 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell11 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell12 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell13 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell20 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell21 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell22 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell23 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell30 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell31 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell32 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell33 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell40 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell41 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell42 = new DevExpress.XtraEditors.TextEdit();
            this.txt_cell43 = new DevExpress.XtraEditors.TextEdit();
            this.SuspendLayout();
            // 
            // tabControl_main: two pages without headers; the buttons move between them
            // 
            this.tabControl_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_main.Name = "tabControl_main";
            this.tabControl_main.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabControl_main.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.tabPage_1, this.tabPage_2 });
            this.tabControl_main.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtraTabControl1_KeyDown);
            // 
            // tabPage_1
            // 
            this.tabPage_1.Name = "tabPage_1";
            this.tabPage_1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.labelControl1, this.cmb_download_account, this.lb_OptType, this.checkEdit1, this.lb_firstline, this.lb_secondline,
                this.labelControl6, this.labelControl7, this.txt_importFile, this.btn_import, this.linkLabel1, this.labelControl4,
                this.btn_importImg, this.labelControl5, this.cmbDevice, this.picEdit, this.waitPanel, this.agCell1, this.btn_next, this.simpleButton3 });
            this.labelControl1.Location = new System.Drawing.Point(12, 14);
            this.labelControl1.Text = "账户：";
            this.cmb_download_account.Location = new System.Drawing.Point(56, 10);
            this.cmb_download_account.Name = "cmb_download_account";
            this.cmb_download_account.Size = new System.Drawing.Size(200, 22);
            this.cmb_download_account.SelectedValueChanged += new System.EventHandler(this.cmb_download_account_SelectedValueChanged);
            this.lb_OptType.Location = new System.Drawing.Point(280, 14);
            this.lb_OptType.Name = "lb_OptType";
            this.checkEdit1.Location = new System.Drawing.Point(640, 11);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Size = new System.Drawing.Size(140, 19);
            this.checkEdit1.Text = "按ID批量操作";
            this.checkEdit1.Visible = false;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            this.lb_firstline.Location = new System.Drawing.Point(12, 42);
            this.lb_firstline.Name = "lb_firstline";
            this.lb_secondline.Location = new System.Drawing.Point(12, 62);
            this.lb_secondline.Name = "lb_secondline";
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 102, 0);
            this.labelControl6.Location = new System.Drawing.Point(12, 82);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Visible = false;
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 102, 0);
            this.labelControl7.Location = new System.Drawing.Point(420, 82);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Visible = false;
            this.txt_importFile.Location = new System.Drawing.Point(12, 102);
            this.txt_importFile.Name = "txt_importFile";
            this.txt_importFile.Properties.ReadOnly = true;
            this.txt_importFile.Size = new System.Drawing.Size(440, 22);
            this.btn_import.Location = new System.Drawing.Point(460, 101);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(90, 24);
            this.btn_import.Text = "导入Excel";
            this.btn_import.Click += new System.EventHandler(this.simpleButton1_Click_1);
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(560, 106);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Text = "清空数据";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // the picture row (images only): device, the picture file and its preview
            // 
            this.labelControl5.Location = new System.Drawing.Point(640, 136);
            this.labelControl5.Text = "投放设备：";
            this.labelControl5.Visible = false;
            this.cmbDevice.Location = new System.Drawing.Point(640, 156);
            this.cmbDevice.Name = "cmbDevice";
            this.cmbDevice.Size = new System.Drawing.Size(130, 22);
            this.cmbDevice.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("计算机", 0, -1),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("移动设备", 1, -1) });
            this.cmbDevice.EditValue = 0;
            this.cmbDevice.Visible = false;
            this.cmbDevice.SelectedIndexChanged += new System.EventHandler(this.cmbDevice_SelectedIndexChanged);
            this.labelControl4.Location = new System.Drawing.Point(640, 190);
            this.labelControl4.Text = "图片：";
            this.labelControl4.Visible = false;
            this.btn_importImg.Location = new System.Drawing.Point(690, 186);
            this.btn_importImg.Name = "btn_importImg";
            this.btn_importImg.Size = new System.Drawing.Size(80, 24);
            this.btn_importImg.Text = "选择图片";
            this.btn_importImg.Visible = false;
            this.btn_importImg.Click += new System.EventHandler(this.btn_importImg_Click);
            this.picEdit.Location = new System.Drawing.Point(640, 220);
            this.picEdit.Name = "picEdit";
            this.picEdit.Size = new System.Drawing.Size(105, 60);
            this.picEdit.Visible = false;
            // 
            // agCell1: the rows, under the level's header row
            // 
            this.agCell1.Location = new System.Drawing.Point(12, 132);
            this.agCell1.Name = "agCell1";
            this.agCell1.Size = new System.Drawing.Size(616, 356);
            this.waitPanel.Caption = "请稍候";
            this.waitPanel.Description = "正在检查数据 ...";
            this.waitPanel.Location = new System.Drawing.Point(240, 270);
            this.waitPanel.Name = "waitPanel";
            this.waitPanel.Size = new System.Drawing.Size(160, 66);
            this.waitPanel.Visible = false;
            this.btn_next.Location = new System.Drawing.Point(620, 500);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new System.Drawing.Size(75, 26);
            this.btn_next.Text = "下一步";
            this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
            this.simpleButton3.Location = new System.Drawing.Point(701, 500);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(75, 26);
            this.simpleButton3.Text = "取消";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click_1);
            // 
            // tabPage_2: the progress, then the counts (add/update) or the delete message
            // 
            this.tabPage_2.Name = "tabPage_2";
            this.tabPage_2.Controls.AddRange(new System.Windows.Forms.Control[] { this.progressBar, this.tabControl_sub, this.btn_OkCancel });
            this.progressBar.Location = new System.Drawing.Point(12, 20);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(764, 20);
            this.progressBar.EditValue = 0;
            this.progressBar.EditValueChanged += new System.EventHandler(this.progressBar_EditValueChanged);
            this.tabControl_sub.Location = new System.Drawing.Point(12, 56);
            this.tabControl_sub.Name = "tabControl_sub";
            this.tabControl_sub.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabControl_sub.Size = new System.Drawing.Size(764, 420);
            this.tabControl_sub.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.tabPage_21, this.tabPage_22 });
            this.tabPage_21.Name = "tabPage_21";
            string[] captions = { "", "总数", "成功", "失败" };
            DevExpress.XtraEditors.TextEdit[,] cells = {
                { this.txt_cell10, this.txt_cell11, this.txt_cell12, this.txt_cell13 },
                { this.txt_cell20, this.txt_cell21, this.txt_cell22, this.txt_cell23 },
                { this.txt_cell30, this.txt_cell31, this.txt_cell32, this.txt_cell33 },
                { this.txt_cell40, this.txt_cell41, this.txt_cell42, this.txt_cell43 } };
            for (int c = 0; c < 4; c++)
            {
                DevExpress.XtraEditors.LabelControl header = new DevExpress.XtraEditors.LabelControl();
                header.Location = new System.Drawing.Point(20 + c * 150 + (c > 0 ? 40 : 0), 16);
                header.Text = captions[c];
                this.tabPage_21.Controls.Add(header);
                for (int r = 0; r < 4; r++)
                {
                    cells[r, c].Name = "txt_cell" + (r + 1) + c;
                    cells[r, c].Location = new System.Drawing.Point(20 + c * 150 + (c > 0 ? 40 : 0), 40 + r * 30);
                    cells[r, c].Size = new System.Drawing.Size(c == 0 ? 180 : 140, 22);
                    cells[r, c].Properties.ReadOnly = true;
                    this.tabPage_21.Controls.Add(cells[r, c]);
                }
            }
            this.tabPage_22.Name = "tabPage_22";
            this.tabPage_22.Controls.Add(this.lb_delMsg);
            this.lb_delMsg.Location = new System.Drawing.Point(20, 20);
            this.lb_delMsg.Name = "lb_delMsg";
            this.btn_OkCancel.Location = new System.Drawing.Point(701, 500);
            this.btn_OkCancel.Name = "btn_OkCancel";
            this.btn_OkCancel.Size = new System.Drawing.Size(75, 26);
            this.btn_OkCancel.Text = "取消";
            this.btn_OkCancel.Click += new System.EventHandler(this.btn_OkCancel_Click);
            // 
            // FrmBatchSet
            // 
            this.ClientSize = new System.Drawing.Size(790, 540);
            this.Controls.Add(this.tabControl_main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBatchSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBatchSet_FormClosing);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraTab.XtraTabControl tabControl_main;
        private DevExpress.XtraTab.XtraTabPage tabPage_1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_download_account;
        private DevExpress.XtraEditors.LabelControl lb_OptType;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl lb_firstline;
        private DevExpress.XtraEditors.LabelControl lb_secondline;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txt_importFile;
        private DevExpress.XtraEditors.SimpleButton btn_import;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton btn_importImg;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbDevice;
        private DevExpress.XtraEditors.PictureEdit picEdit;
        private NorraTor.Controls.AGCell agCell1;
        private DevExpress.XtraWaitForm.ProgressPanel waitPanel;
        private DevExpress.XtraEditors.SimpleButton btn_next;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraTab.XtraTabPage tabPage_2;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraTab.XtraTabControl tabControl_sub;
        private DevExpress.XtraTab.XtraTabPage tabPage_21;
        private DevExpress.XtraTab.XtraTabPage tabPage_22;
        private DevExpress.XtraEditors.LabelControl lb_delMsg;
        private DevExpress.XtraEditors.SimpleButton btn_OkCancel;
        private DevExpress.XtraEditors.TextEdit txt_cell10, txt_cell11, txt_cell12, txt_cell13;
        private DevExpress.XtraEditors.TextEdit txt_cell20, txt_cell21, txt_cell22, txt_cell23;
        private DevExpress.XtraEditors.TextEdit txt_cell30, txt_cell31, txt_cell32, txt_cell33;
        private DevExpress.XtraEditors.TextEdit txt_cell40, txt_cell41, txt_cell42, txt_cell43;
    }
}
