namespace AGViewer
{
    partial class PhoneViewControl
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoneViewControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.imageCollection_RowState = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollection_IncorrectRow = new DevExpress.Utils.ImageCollection(this.components);
            this.pnltop_InPhonePage = new DevExpress.XtraEditors.PanelControl();
            this.searchButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.separatorPnl2 = new DevExpress.XtraEditors.PanelControl();
            this.separatorPnl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnReject = new DevExpress.XtraEditors.SimpleButton();
            this.btnPause = new DevExpress.XtraEditors.SimpleButton();
            this.btnEnable = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.cmbPause = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.PhoneGridControl = new DevExpress.XtraGrid.GridControl();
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
            this.phoneGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmbRowState = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmbCheckState = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.containerPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_RowState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnltop_InPhonePage)).BeginInit();
            this.pnltop_InPhonePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhoneGridControl)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phoneGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRowState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckState)).BeginInit();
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
            // pnltop_InPhonePage
            // 
            this.pnltop_InPhonePage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnltop_InPhonePage.Appearance.Options.UseBackColor = true;
            this.pnltop_InPhonePage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnltop_InPhonePage.Controls.Add(this.searchButtonEdit);
            this.pnltop_InPhonePage.Controls.Add(this.separatorPnl2);
            this.pnltop_InPhonePage.Controls.Add(this.separatorPnl1);
            this.pnltop_InPhonePage.Controls.Add(this.btnReject);
            this.pnltop_InPhonePage.Controls.Add(this.btnPause);
            this.pnltop_InPhonePage.Controls.Add(this.btnEnable);
            this.pnltop_InPhonePage.Controls.Add(this.btnDelete);
            this.pnltop_InPhonePage.Controls.Add(this.btnAdd);
            this.pnltop_InPhonePage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnltop_InPhonePage.Location = new System.Drawing.Point(0, 0);
            this.pnltop_InPhonePage.Name = "pnltop_InPhonePage";
            this.pnltop_InPhonePage.Size = new System.Drawing.Size(615, 40);
            this.pnltop_InPhonePage.TabIndex = 3;
            // 
            // searchButtonEdit
            // 
            this.searchButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchButtonEdit.Location = new System.Drawing.Point(478, 10);
            this.searchButtonEdit.Name = "searchButtonEdit";
            this.searchButtonEdit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.searchButtonEdit.Properties.Appearance.Options.UseFont = true;
            this.searchButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("searchButtonEdit.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("searchButtonEdit.Properties.Buttons1"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.searchButtonEdit.Properties.EditValueChangedDelay = 500;
            this.searchButtonEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.searchButtonEdit.Size = new System.Drawing.Size(134, 24);
            this.searchButtonEdit.TabIndex = 16;
            this.searchButtonEdit.Tag = "edit";
            this.searchButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SearchButtonEdit_ButtonClick);
            this.searchButtonEdit.EditValueChanged += new System.EventHandler(this.SearchButtonEdit_EditValueChanged);
            // 
            // separatorPnl2
            // 
            this.separatorPnl2.Location = new System.Drawing.Point(301, 6);
            this.separatorPnl2.Name = "separatorPnl2";
            this.separatorPnl2.Size = new System.Drawing.Size(1, 30);
            this.separatorPnl2.TabIndex = 3;
            // 
            // separatorPnl1
            // 
            this.separatorPnl1.Location = new System.Drawing.Point(125, 6);
            this.separatorPnl1.Name = "separatorPnl1";
            this.separatorPnl1.Size = new System.Drawing.Size(1, 30);
            this.separatorPnl1.TabIndex = 6;
            // 
            // btnReject
            // 
            this.btnReject.AllowFocus = false;
            this.btnReject.Appearance.BackColor = System.Drawing.Color.White;
            this.btnReject.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnReject.Appearance.Options.UseBackColor = true;
            this.btnReject.Appearance.Options.UseFont = true;
            this.btnReject.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnReject.Image = ((System.Drawing.Image)(resources.GetObject("btnReject.Image")));
            this.btnReject.Location = new System.Drawing.Point(242, 7);
            this.btnReject.Name = "btnReject";
            this.btnReject.Size = new System.Drawing.Size(57, 26);
            this.btnReject.TabIndex = 7;
            this.btnReject.Text = "还原";
            this.btnReject.Click += new System.EventHandler(this.BtnReject_Phone_Click);
            // 
            // btnPause
            // 
            this.btnPause.AllowFocus = false;
            this.btnPause.Appearance.BackColor = System.Drawing.Color.White;
            this.btnPause.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnPause.Appearance.Options.UseBackColor = true;
            this.btnPause.Appearance.Options.UseFont = true;
            this.btnPause.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnPause.Image = ((System.Drawing.Image)(resources.GetObject("btnPause.Image")));
            this.btnPause.Location = new System.Drawing.Point(185, 7);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(57, 26);
            this.btnPause.TabIndex = 8;
            this.btnPause.Text = "暂停";
            this.btnPause.Click += new System.EventHandler(this.BtnPause_Phone_Click);
            // 
            // btnEnable
            // 
            this.btnEnable.AllowFocus = false;
            this.btnEnable.Appearance.BackColor = System.Drawing.Color.White;
            this.btnEnable.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnEnable.Appearance.Options.UseBackColor = true;
            this.btnEnable.Appearance.Options.UseFont = true;
            this.btnEnable.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnEnable.Image = ((System.Drawing.Image)(resources.GetObject("btnEnable.Image")));
            this.btnEnable.Location = new System.Drawing.Point(128, 7);
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.Size = new System.Drawing.Size(57, 26);
            this.btnEnable.TabIndex = 9;
            this.btnEnable.Text = "启用";
            this.btnEnable.Click += new System.EventHandler(this.BtnEnable_Phone_Click);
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
            this.btnDelete.Location = new System.Drawing.Point(66, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(57, 26);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.BtnDel_Phone_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AllowFocus = false;
            this.btnAdd.Appearance.BackColor = System.Drawing.Color.White;
            this.btnAdd.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnAdd.Appearance.Options.UseBackColor = true;
            this.btnAdd.Appearance.Options.UseFont = true;
            this.btnAdd.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.Location = new System.Drawing.Point(9, 7);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(57, 26);
            this.btnAdd.TabIndex = 11;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Phone_Click);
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
            // PhoneGridControl
            // 
            this.PhoneGridControl.ContextMenuStrip = this.contextMenuStrip;
            this.PhoneGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PhoneGridControl.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PhoneGridControl.Location = new System.Drawing.Point(0, 40);
            this.PhoneGridControl.MainView = this.phoneGridView;
            this.PhoneGridControl.Name = "PhoneGridControl";
            this.PhoneGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbPause,
            this.cmbRowState,
            this.cmbCheckState});
            this.PhoneGridControl.Size = new System.Drawing.Size(615, 228);
            this.PhoneGridControl.TabIndex = 6;
            this.PhoneGridControl.Tag = "";
            this.PhoneGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.phoneGridView});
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
            this.addMenuItem.Text = "添加电话";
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
            // phoneGridView
            // 
            this.phoneGridView.ActiveFilterEnabled = false;
            this.phoneGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.phoneGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.phoneGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.phoneGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.phoneGridView.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.phoneGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.phoneGridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.phoneGridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.phoneGridView.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.phoneGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.phoneGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.phoneGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.phoneGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.phoneGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.phoneGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.phoneGridView.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.phoneGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.phoneGridView.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.phoneGridView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.phoneGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.phoneGridView.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.phoneGridView.Appearance.Row.Options.UseFont = true;
            this.phoneGridView.Appearance.Row.Options.UseTextOptions = true;
            this.phoneGridView.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.phoneGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.phoneGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.phoneGridView.Appearance.ViewCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.phoneGridView.Appearance.ViewCaption.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.phoneGridView.Appearance.ViewCaption.Options.UseBackColor = true;
            this.phoneGridView.FixedLineWidth = 1;
            this.phoneGridView.GridControl = this.PhoneGridControl;
            this.phoneGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.phoneGridView.Name = "phoneGridView";
            this.phoneGridView.OptionsDetail.EnableMasterViewMode = false;
            this.phoneGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.phoneGridView.OptionsFilter.AllowFilterEditor = false;
            this.phoneGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.phoneGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.phoneGridView.OptionsSelection.MultiSelect = true;
            this.phoneGridView.OptionsView.ColumnAutoWidth = false;
            this.phoneGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.phoneGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.phoneGridView.OptionsView.ShowGroupPanel = false;
            this.phoneGridView.OptionsView.ShowIndicator = false;
            this.phoneGridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.phoneGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.PhoneGridView_FocusedRowChanged);
            this.phoneGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.PhoneGridView_SelectionChanged);
            this.phoneGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.PhoneGridView_CustomDrawCell);
            this.phoneGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseMove);
            this.phoneGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseUp);
            this.phoneGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseDown);
            this.phoneGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.PhoneGridView_RowCellClick);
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
            // containerPanel
            // 
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.containerPanel.Location = new System.Drawing.Point(0, 268);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new System.Drawing.Size(615, 145);
            this.containerPanel.TabIndex = 7;
            // 
            // PhoneViewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.PhoneGridControl);
            this.Controls.Add(this.pnltop_InPhonePage);
            this.Controls.Add(this.containerPanel);
            this.Name = "PhoneViewControl";
            this.Size = new System.Drawing.Size(615, 413);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_RowState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnltop_InPhonePage)).EndInit();
            this.pnltop_InPhonePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhoneGridControl)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.phoneGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRowState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckState)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.ImageCollection imageCollection_RowState;
        private DevExpress.Utils.ImageCollection imageCollection_IncorrectRow;
        private DevExpress.XtraEditors.PanelControl pnltop_InPhonePage;
        private DevExpress.XtraEditors.PanelControl separatorPnl2;
        private DevExpress.XtraEditors.PanelControl separatorPnl1;
        private DevExpress.XtraEditors.SimpleButton btnReject;
        private DevExpress.XtraEditors.SimpleButton btnPause;
        private DevExpress.XtraEditors.SimpleButton btnEnable;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraGrid.GridControl PhoneGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView phoneGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbRowState;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbCheckState;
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
        private DevExpress.XtraEditors.ButtonEdit searchButtonEdit;
    }
}
