namespace AGViewer
{
    partial class ImageViewControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageViewControl));
            this.imageCollection_RowState = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollection_IncorrectRow = new DevExpress.Utils.ImageCollection(this.components);
            this.pnltop_InImagePage = new DevExpress.XtraEditors.PanelControl();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.cmbPause = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ImageGridControl = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.enableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.revertMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmbRowState = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmbCheckState = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmdDevice = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.containerPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_RowState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnltop_InImagePage)).BeginInit();
            this.pnltop_InImagePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageGridControl)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRowState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection_RowState
            // 
            this.imageCollection_RowState.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_RowState.ImageStream")));
            this.imageCollection_RowState.Images.SetKeyName(0, "添加.png");
            this.imageCollection_RowState.Images.SetKeyName(1, "修改.png");
            this.imageCollection_RowState.Images.SetKeyName(2, "删除.png");
            this.imageCollection_RowState.Images.SetKeyName(3, "行格式错误.png");
            // 
            // imageCollection_IncorrectRow
            // 
            this.imageCollection_IncorrectRow.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_IncorrectRow.ImageStream")));
            this.imageCollection_IncorrectRow.Images.SetKeyName(0, "缺少数据.png");
            // 
            // pnltop_InImagePage
            // 
            this.pnltop_InImagePage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnltop_InImagePage.Appearance.Options.UseBackColor = true;
            this.pnltop_InImagePage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnltop_InImagePage.Controls.Add(this.btnDelete);
            this.pnltop_InImagePage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnltop_InImagePage.Location = new System.Drawing.Point(0, 0);
            this.pnltop_InImagePage.Name = "pnltop_InImagePage";
            this.pnltop_InImagePage.Size = new System.Drawing.Size(615, 40);
            this.pnltop_InImagePage.TabIndex = 3;
            // 
            // btnDelete
            // 
            this.btnDelete.AllowFocus = false;
            this.btnDelete.Appearance.BackColor = System.Drawing.Color.White;
            this.btnDelete.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnDelete.Appearance.Options.UseBackColor = true;
            this.btnDelete.Appearance.Options.UseFont = true;
            this.btnDelete.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Location = new System.Drawing.Point(9, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(57, 26);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.BtnDel_Image_Click);
            // 
            // cmbPause
            // 
            this.cmbPause.AutoHeight = false;
            this.cmbPause.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPause.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1)});
            this.cmbPause.Name = "cmbPause";
            // 
            // ImageGridControl
            // 
            this.ImageGridControl.ContextMenuStrip = this.contextMenuStrip;
            this.ImageGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ImageGridControl.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ImageGridControl.Location = new System.Drawing.Point(0, 40);
            this.ImageGridControl.MainView = this.imageGridView;
            this.ImageGridControl.Name = "ImageGridControl";
            this.ImageGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbPause,
            this.cmbRowState,
            this.cmbCheckState,
            this.cmdDevice,
            this.repositoryItemPictureEdit});
            this.ImageGridControl.Size = new System.Drawing.Size(615, 228);
            this.ImageGridControl.TabIndex = 6;
            this.ImageGridControl.Tag = "";
            this.ImageGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.imageGridView});
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.BackColor = System.Drawing.Color.White;
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addMenuItem,
            this.deleteMenuItem,
            this.toolStripSeparator1,
            this.enableMenuItem,
            this.pauseMenuItem,
            this.toolStripSeparator2,
            this.toolStripSeparator3,
            this.revertMenuItem,
            this.toolStripSeparator4,
            this.selectAllMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.ShowItemToolTips = false;
            this.contextMenuStrip.Size = new System.Drawing.Size(125, 160);
            this.contextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ContextMenuStrip_ItemClicked);
            // 
            // addMenuItem
            // 
            this.addMenuItem.ForeColor = System.Drawing.Color.Black;
            this.addMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addMenuItem.Image")));
            this.addMenuItem.Name = "addMenuItem";
            this.addMenuItem.Size = new System.Drawing.Size(124, 22);
            this.addMenuItem.Text = "添加图片";
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.ForeColor = System.Drawing.Color.Black;
            this.deleteMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteMenuItem.Image")));
            this.deleteMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Size = new System.Drawing.Size(124, 22);
            this.deleteMenuItem.Text = "删除";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(121, 6);
            // 
            // enableMenuItem
            // 
            this.enableMenuItem.ForeColor = System.Drawing.Color.Black;
            this.enableMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("enableMenuItem.Image")));
            this.enableMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.enableMenuItem.Name = "enableMenuItem";
            this.enableMenuItem.Size = new System.Drawing.Size(124, 22);
            this.enableMenuItem.Text = "启用";
            // 
            // pauseMenuItem
            // 
            this.pauseMenuItem.ForeColor = System.Drawing.Color.Black;
            this.pauseMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pauseMenuItem.Image")));
            this.pauseMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pauseMenuItem.Name = "pauseMenuItem";
            this.pauseMenuItem.Size = new System.Drawing.Size(124, 22);
            this.pauseMenuItem.Text = "暂停";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(121, 6);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(121, 6);
            // 
            // revertMenuItem
            // 
            this.revertMenuItem.ForeColor = System.Drawing.Color.Black;
            this.revertMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("revertMenuItem.Image")));
            this.revertMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.revertMenuItem.Name = "revertMenuItem";
            this.revertMenuItem.Size = new System.Drawing.Size(124, 22);
            this.revertMenuItem.Text = "还原";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(121, 6);
            // 
            // selectAllMenuItem
            // 
            this.selectAllMenuItem.ForeColor = System.Drawing.Color.Black;
            this.selectAllMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selectAllMenuItem.Image")));
            this.selectAllMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.selectAllMenuItem.Name = "selectAllMenuItem";
            this.selectAllMenuItem.Size = new System.Drawing.Size(124, 22);
            this.selectAllMenuItem.Text = "全选";
            // 
            // imageGridView
            // 
            this.imageGridView.ActiveFilterEnabled = false;
            this.imageGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.imageGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.imageGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.imageGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.imageGridView.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.imageGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.imageGridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.imageGridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.imageGridView.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.imageGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.imageGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.imageGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.imageGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.imageGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.imageGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.imageGridView.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.imageGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.imageGridView.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.imageGridView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.imageGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.imageGridView.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.imageGridView.Appearance.Row.Options.UseFont = true;
            this.imageGridView.Appearance.Row.Options.UseTextOptions = true;
            this.imageGridView.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.imageGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.imageGridView.Appearance.ViewCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.imageGridView.Appearance.ViewCaption.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.imageGridView.Appearance.ViewCaption.Options.UseBackColor = true;
            this.imageGridView.FixedLineWidth = 1;
            this.imageGridView.GridControl = this.ImageGridControl;
            this.imageGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.imageGridView.Name = "imageGridView";
            this.imageGridView.OptionsDetail.EnableMasterViewMode = false;
            this.imageGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.imageGridView.OptionsFilter.AllowFilterEditor = false;
            this.imageGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.imageGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.imageGridView.OptionsSelection.MultiSelect = true;
            this.imageGridView.OptionsView.ColumnAutoWidth = false;
            this.imageGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.imageGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.imageGridView.OptionsView.ShowGroupPanel = false;
            this.imageGridView.OptionsView.ShowIndicator = false;
            this.imageGridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.imageGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.ImageGridView_CustomUnboundColumnData);
            this.imageGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ImageGridView_FocusedRowChanged);
            this.imageGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.ImageGridView_SelectionChanged);
            this.imageGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.ImageGridView_CustomDrawCell);
            this.imageGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseMove);
            this.imageGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseUp);
            this.imageGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseDown);
            this.imageGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.ImageGridView_RowCellClick);
            // 
            // cmbRowState
            // 
            this.cmbRowState.AutoHeight = false;
            this.cmbRowState.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbRowState.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 2)});
            this.cmbRowState.LargeImages = this.imageCollection_RowState;
            this.cmbRowState.Name = "cmbRowState";
            // 
            // cmbCheckState
            // 
            this.cmbCheckState.AutoHeight = false;
            this.cmbCheckState.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCheckState.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "0", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "1", 3)});
            this.cmbCheckState.LargeImages = this.imageCollection_RowState;
            this.cmbCheckState.Name = "cmbCheckState";
            // 
            // cmdDevice
            // 
            this.cmdDevice.AutoHeight = false;
            this.cmdDevice.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmdDevice.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("计算机", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("移动端", 1, -1)});
            this.cmdDevice.Name = "cmdDevice";
            // 
            // repositoryItemPictureEdit
            // 
            this.repositoryItemPictureEdit.Name = "repositoryItemPictureEdit";
            // 
            // containerPanel
            // 
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.containerPanel.Location = new System.Drawing.Point(0, 268);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new System.Drawing.Size(615, 145);
            this.containerPanel.TabIndex = 7;
            // 
            // ImageViewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ImageGridControl);
            this.Controls.Add(this.pnltop_InImagePage);
            this.Controls.Add(this.containerPanel);
            this.Name = "ImageViewControl";
            this.Size = new System.Drawing.Size(615, 413);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_RowState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnltop_InImagePage)).EndInit();
            this.pnltop_InImagePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageGridControl)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRowState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion
        private DevExpress.XtraEditors.PanelControl pnltop_InImagePage;
        private DevExpress.XtraGrid.GridControl ImageGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView imageGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbRowState;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbCheckState;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmdDevice;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbPause;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem enableMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem revertMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem selectAllMenuItem;
        private System.Windows.Forms.Panel containerPanel;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
    }
}
