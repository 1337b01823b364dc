namespace GalbeRo.controls
{
    partial class VerticalBar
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerticalBar));
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.treeNavBarGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.treeControlContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.accTreeList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollection_Tree = new DevExpress.Utils.ImageCollection(this.components);
            this.schemeControlContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.schemeGridControl = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.schemeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDevice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbDevice = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection_Device = new DevExpress.Utils.ImageCollection(this.components);
            this.colSchemeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTiming = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbTiming = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection_Timing = new DevExpress.Utils.ImageCollection(this.components);
            this.hlScheme = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.schemeNavBarGroup = new DevExpress.XtraNavBar.NavBarGroup();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
            this.navBarControl.SuspendLayout();
            this.treeControlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Tree)).BeginInit();
            this.schemeControlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.schemeGridControl)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.schemeGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Device)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTiming)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Timing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hlScheme)).BeginInit();
            this.SuspendLayout();
            // 
            // navBarControl
            // 
            this.navBarControl.ActiveGroup = this.treeNavBarGroup;
            this.navBarControl.AllowDrop = false;
            this.navBarControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.navBarControl.Controls.Add(this.treeControlContainer);
            this.navBarControl.Controls.Add(this.schemeControlContainer);
            this.navBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.treeNavBarGroup,
            this.schemeNavBarGroup});
            this.navBarControl.HotTrackedItemCursor = System.Windows.Forms.Cursors.Default;
            this.navBarControl.LargeImages = this.imageCollection_Tree;
            this.navBarControl.Location = new System.Drawing.Point(0, 0);
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.ExpandedWidth = 268;
            this.navBarControl.Size = new System.Drawing.Size(268, 635);
            this.navBarControl.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.ScrollBar;
            this.navBarControl.SmallImages = this.imageCollection_Tree;
            this.navBarControl.TabIndex = 0;
            this.navBarControl.Text = "navBarControl1";
            this.navBarControl.View = new DevExpress.XtraNavBar.ViewInfo.Office2ViewInfoRegistrator();
            this.navBarControl.ActiveGroupChanged += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.NavBarControl_ActiveGroupChanged);
            // 
            // treeNavBarGroup
            // 
            this.treeNavBarGroup.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(199)))), ((int)(((byte)(232)))));
            this.treeNavBarGroup.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(199)))), ((int)(((byte)(232)))));
            this.treeNavBarGroup.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(199)))), ((int)(((byte)(232)))));
            this.treeNavBarGroup.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeNavBarGroup.Appearance.Options.UseBackColor = true;
            this.treeNavBarGroup.Appearance.Options.UseBorderColor = true;
            this.treeNavBarGroup.Appearance.Options.UseFont = true;
            this.treeNavBarGroup.AppearanceBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(199)))), ((int)(((byte)(232)))));
            this.treeNavBarGroup.AppearanceBackground.Options.UseBackColor = true;
            this.treeNavBarGroup.Caption = "账户树";
            this.treeNavBarGroup.ControlContainer = this.treeControlContainer;
            this.treeNavBarGroup.Expanded = true;
            this.treeNavBarGroup.GroupClientHeight = 268;
            this.treeNavBarGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.treeNavBarGroup.LargeImageIndex = 16;
            this.treeNavBarGroup.Name = "treeNavBarGroup";
            this.treeNavBarGroup.SmallImageIndex = 16;
            // 
            // treeControlContainer
            // 
            this.treeControlContainer.Controls.Add(this.accTreeList);
            this.treeControlContainer.Name = "treeControlContainer";
            this.treeControlContainer.Size = new System.Drawing.Size(268, 582);
            this.treeControlContainer.TabIndex = 0;
            // 
            // accTreeList
            // 
            this.accTreeList.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.accTreeList.Appearance.Row.Options.UseFont = true;
            this.accTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.accTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2});
            this.accTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accTreeList.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.accTreeList.KeyFieldName = "NodeId";
            this.accTreeList.Location = new System.Drawing.Point(0, 0);
            this.accTreeList.Name = "accTreeList";
            this.accTreeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.accTreeList.OptionsBehavior.AutoFocusNewNode = true;
            this.accTreeList.OptionsBehavior.Editable = false;
            this.accTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.accTreeList.OptionsView.ShowCheckBoxes = true;
            this.accTreeList.OptionsView.ShowColumns = false;
            this.accTreeList.OptionsView.ShowFocusedFrame = false;
            this.accTreeList.OptionsView.ShowHorzLines = false;
            this.accTreeList.OptionsView.ShowIndicator = false;
            this.accTreeList.OptionsView.ShowVertLines = false;
            this.accTreeList.ParentFieldName = "ParentId";
            this.accTreeList.SelectImageList = this.imageCollection_Tree;
            this.accTreeList.Size = new System.Drawing.Size(268, 582);
            this.accTreeList.TabIndex = 2;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.FieldName = "Des";
            this.treeListColumn2.MinWidth = 49;
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 0;
            // 
            // imageCollection_Tree
            // 
            this.imageCollection_Tree.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_Tree.ImageStream")));
            this.imageCollection_Tree.Images.SetKeyName(0, "客户端图标更新2_03.png");
            this.imageCollection_Tree.Images.SetKeyName(1, "客户端图标更新2_06.png");
            this.imageCollection_Tree.Images.SetKeyName(2, "账户树-推广计划.png");
            this.imageCollection_Tree.Images.SetKeyName(3, "账户树-推广单元.png");
            this.imageCollection_Tree.Images.SetKeyName(4, "账户树-推广计划 disabled.png");
            this.imageCollection_Tree.Images.SetKeyName(5, "账户树-推广单元 disabled.png");
            this.imageCollection_Tree.Images.SetKeyName(6, "账户树-推广计划 删除.png");
            this.imageCollection_Tree.Images.SetKeyName(7, "账户树-推广组删除.png");
            this.imageCollection_Tree.Images.SetKeyName(8, "账户树-账户 .png");
            this.imageCollection_Tree.Images.SetKeyName(9, "账户树-账户 disabled.png");
            this.imageCollection_Tree.Images.SetKeyName(10, "pc端.png");
            this.imageCollection_Tree.Images.SetKeyName(11, "移动端.png");
            this.imageCollection_Tree.Images.SetKeyName(12, "定时任务.png");
            this.imageCollection_Tree.Images.SetKeyName(13, "方案重命名.png");
            this.imageCollection_Tree.Images.SetKeyName(14, "监控文件夹.png");
            this.imageCollection_Tree.Images.SetKeyName(15, "竞价方案.png");
            this.imageCollection_Tree.Images.SetKeyName(16, "账户列表.png");
            this.imageCollection_Tree.Images.SetKeyName(17, "从方案移除.png");
            // 
            // schemeControlContainer
            // 
            this.schemeControlContainer.Controls.Add(this.schemeGridControl);
            this.schemeControlContainer.Name = "schemeControlContainer";
            this.schemeControlContainer.Size = new System.Drawing.Size(268, 588);
            this.schemeControlContainer.TabIndex = 1;
            // 
            // schemeGridControl
            // 
            this.schemeGridControl.ContextMenuStrip = this.contextMenuStrip1;
            this.schemeGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.schemeGridControl.Location = new System.Drawing.Point(0, 0);
            this.schemeGridControl.MainView = this.schemeGridView;
            this.schemeGridControl.Name = "schemeGridControl";
            this.schemeGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbDevice,
            this.cmbTiming,
            this.hlScheme});
            this.schemeGridControl.Size = new System.Drawing.Size(268, 588);
            this.schemeGridControl.TabIndex = 0;
            this.schemeGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.schemeGridView});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 48);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem1.Text = "方案更名";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem2.Text = "方案删除";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // schemeGridView
            // 
            this.schemeGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.schemeGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.schemeGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Yellow;
            this.schemeGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.schemeGridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.schemeGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.schemeGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.schemeGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDevice,
            this.colSchemeName,
            this.colTiming});
            this.schemeGridView.GridControl = this.schemeGridControl;
            this.schemeGridView.Name = "schemeGridView";
            this.schemeGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.schemeGridView.OptionsView.ShowColumnHeaders = false;
            this.schemeGridView.OptionsView.ShowGroupPanel = false;
            this.schemeGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.schemeGridView.OptionsView.ShowIndicator = false;
            this.schemeGridView.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.schemeGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colDevice
            // 
            this.colDevice.AppearanceHeader.Options.UseTextOptions = true;
            this.colDevice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDevice.ColumnEdit = this.cmbDevice;
            this.colDevice.FieldName = "IsPcDevice";
            this.colDevice.Name = "colDevice";
            this.colDevice.OptionsColumn.AllowEdit = false;
            this.colDevice.OptionsColumn.AllowFocus = false;
            this.colDevice.OptionsColumn.AllowMove = false;
            this.colDevice.OptionsColumn.AllowSize = false;
            this.colDevice.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDevice.OptionsColumn.FixedWidth = true;
            this.colDevice.OptionsFilter.AllowFilter = false;
            this.colDevice.Visible = true;
            this.colDevice.VisibleIndex = 0;
            this.colDevice.Width = 20;
            // 
            // cmbDevice
            // 
            this.cmbDevice.AutoHeight = false;
            this.cmbDevice.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmbDevice.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("pc", true, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("mobile", false, 1)});
            this.cmbDevice.LargeImages = this.imageCollection_Device;
            this.cmbDevice.Name = "cmbDevice";
            // 
            // imageCollection_Device
            // 
            this.imageCollection_Device.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_Device.ImageStream")));
            this.imageCollection_Device.Images.SetKeyName(0, "pc端.png");
            this.imageCollection_Device.Images.SetKeyName(1, "移动端.png");
            // 
            // colSchemeName
            // 
            this.colSchemeName.FieldName = "SchemeName";
            this.colSchemeName.Name = "colSchemeName";
            this.colSchemeName.OptionsColumn.AllowEdit = false;
            this.colSchemeName.OptionsColumn.AllowFocus = false;
            this.colSchemeName.OptionsColumn.AllowMove = false;
            this.colSchemeName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSchemeName.Visible = true;
            this.colSchemeName.VisibleIndex = 1;
            // 
            // colTiming
            // 
            this.colTiming.AppearanceHeader.Options.UseTextOptions = true;
            this.colTiming.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTiming.ColumnEdit = this.cmbTiming;
            this.colTiming.FieldName = "IsContainsTiming";
            this.colTiming.Name = "colTiming";
            this.colTiming.OptionsColumn.AllowEdit = false;
            this.colTiming.OptionsColumn.AllowFocus = false;
            this.colTiming.OptionsColumn.AllowMove = false;
            this.colTiming.OptionsColumn.AllowSize = false;
            this.colTiming.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTiming.OptionsColumn.FixedWidth = true;
            this.colTiming.OptionsFilter.AllowFilter = false;
            this.colTiming.Visible = true;
            this.colTiming.VisibleIndex = 2;
            this.colTiming.Width = 20;
            // 
            // cmbTiming
            // 
            this.cmbTiming.AutoHeight = false;
            this.cmbTiming.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTiming.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmbTiming.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("timing", true, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("none", false, -1)});
            this.cmbTiming.LargeImages = this.imageCollection_Timing;
            this.cmbTiming.Name = "cmbTiming";
            // 
            // imageCollection_Timing
            // 
            this.imageCollection_Timing.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_Timing.ImageStream")));
            this.imageCollection_Timing.Images.SetKeyName(0, "定时任务.png");
            // 
            // hlScheme
            // 
            this.hlScheme.Name = "hlScheme";
            // 
            // schemeNavBarGroup
            // 
            this.schemeNavBarGroup.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(199)))), ((int)(((byte)(232)))));
            this.schemeNavBarGroup.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.schemeNavBarGroup.Appearance.Options.UseBackColor = true;
            this.schemeNavBarGroup.Appearance.Options.UseFont = true;
            this.schemeNavBarGroup.Caption = "竞价方案";
            this.schemeNavBarGroup.ControlContainer = this.schemeControlContainer;
            this.schemeNavBarGroup.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.schemeNavBarGroup.GroupClientHeight = 80;
            this.schemeNavBarGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.schemeNavBarGroup.Name = "schemeNavBarGroup";
            // 
            // VerticalBar
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.navBarControl);
            this.Name = "VerticalBar";
            this.Size = new System.Drawing.Size(268, 635);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
            this.navBarControl.ResumeLayout(false);
            this.treeControlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Tree)).EndInit();
            this.schemeControlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.schemeGridControl)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.schemeGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Device)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTiming)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Timing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hlScheme)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraNavBar.NavBarControl navBarControl;
        private DevExpress.XtraNavBar.NavBarGroup treeNavBarGroup;
        private DevExpress.XtraNavBar.NavBarGroup schemeNavBarGroup;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer treeControlContainer;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer schemeControlContainer;
        private DevExpress.XtraGrid.GridControl schemeGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView schemeGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colDevice;
        private DevExpress.Utils.ImageCollection imageCollection_Tree;
        private DevExpress.XtraTreeList.TreeList accTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbDevice;
        private DevExpress.XtraGrid.Columns.GridColumn colSchemeName;
        private DevExpress.XtraGrid.Columns.GridColumn colTiming;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbTiming;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit hlScheme;
        private DevExpress.Utils.ImageCollection imageCollection_Device;
        private DevExpress.Utils.ImageCollection imageCollection_Timing;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
    }
}
