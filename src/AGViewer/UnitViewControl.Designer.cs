namespace AGViewer
{
    partial class UnitViewControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnitViewControl));
            this.pnltop_InGroupPage = new DevExpress.XtraEditors.PanelControl();
            this.searchButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.btnPriceSet = new DevExpress.XtraEditors.SimpleButton();
            this.separatorPnl8 = new DevExpress.XtraEditors.PanelControl();
            this.separatorPnl7 = new DevExpress.XtraEditors.PanelControl();
            this.btnReject = new DevExpress.XtraEditors.SimpleButton();
            this.btnPause = new DevExpress.XtraEditors.SimpleButton();
            this.btnEnable = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.unitGridControl = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.enableGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.revertGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.selAllGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unitGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmbPause = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmbRowState = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection_RowState = new DevExpress.Utils.ImageCollection(this.components);
            this.cmbCheckState = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cmbDevice = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection_IncorrectRow = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollection_Quality = new DevExpress.Utils.ImageCollection(this.components);
            this.backgroundPnl = new System.Windows.Forms.Panel();
            this.btnPriceFilter = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnltop_InGroupPage)).BeginInit();
            this.pnltop_InGroupPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitGridControl)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unitGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRowState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_RowState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Quality)).BeginInit();
            this.SuspendLayout();
            // 
            // pnltop_InGroupPage
            // 
            this.pnltop_InGroupPage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnltop_InGroupPage.Appearance.Options.UseBackColor = true;
            this.pnltop_InGroupPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnltop_InGroupPage.Controls.Add(this.btnPriceFilter);
            this.pnltop_InGroupPage.Controls.Add(this.searchButtonEdit);
            this.pnltop_InGroupPage.Controls.Add(this.btnPriceSet);
            this.pnltop_InGroupPage.Controls.Add(this.separatorPnl8);
            this.pnltop_InGroupPage.Controls.Add(this.separatorPnl7);
            this.pnltop_InGroupPage.Controls.Add(this.btnReject);
            this.pnltop_InGroupPage.Controls.Add(this.btnPause);
            this.pnltop_InGroupPage.Controls.Add(this.btnEnable);
            this.pnltop_InGroupPage.Controls.Add(this.btnDel);
            this.pnltop_InGroupPage.Controls.Add(this.btnAdd);
            this.pnltop_InGroupPage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnltop_InGroupPage.Location = new System.Drawing.Point(0, 0);
            this.pnltop_InGroupPage.Name = "pnltop_InGroupPage";
            this.pnltop_InGroupPage.Size = new System.Drawing.Size(730, 40);
            this.pnltop_InGroupPage.TabIndex = 3;
            // 
            // searchButtonEdit
            // 
            this.searchButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchButtonEdit.Location = new System.Drawing.Point(593, 10);
            this.searchButtonEdit.Name = "searchButtonEdit";
            this.searchButtonEdit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.searchButtonEdit.Properties.Appearance.Options.UseFont = true;
            this.searchButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("searchButtonEdit.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("searchButtonEdit.Properties.Buttons1"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.searchButtonEdit.Properties.EditValueChangedDelay = 500;
            this.searchButtonEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.searchButtonEdit.Size = new System.Drawing.Size(134, 24);
            this.searchButtonEdit.TabIndex = 15;
            this.searchButtonEdit.Tag = "edit";
            this.searchButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SearchButtonEdit_ButtonClick);
            this.searchButtonEdit.EditValueChanged += new System.EventHandler(this.SearchButtonEdit_EditValueChanged);
            // 
            // btnPriceSet
            // 
            this.btnPriceSet.AllowFocus = false;
            this.btnPriceSet.Appearance.BackColor = System.Drawing.Color.White;
            this.btnPriceSet.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnPriceSet.Appearance.Options.UseBackColor = true;
            this.btnPriceSet.Appearance.Options.UseFont = true;
            this.btnPriceSet.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnPriceSet.Image = ((System.Drawing.Image)(resources.GetObject("btnPriceSet.Image")));
            this.btnPriceSet.Location = new System.Drawing.Point(304, 7);
            this.btnPriceSet.Name = "btnPriceSet";
            this.btnPriceSet.Size = new System.Drawing.Size(85, 26);
            this.btnPriceSet.TabIndex = 0;
            this.btnPriceSet.Text = "设置出价";
            this.btnPriceSet.Click += new System.EventHandler(this.BtnPriceSet_Group_Click);
            // 
            // separatorPnl8
            // 
            this.separatorPnl8.Location = new System.Drawing.Point(301, 6);
            this.separatorPnl8.Name = "separatorPnl8";
            this.separatorPnl8.Size = new System.Drawing.Size(1, 28);
            this.separatorPnl8.TabIndex = 1;
            // 
            // separatorPnl7
            // 
            this.separatorPnl7.Location = new System.Drawing.Point(125, 6);
            this.separatorPnl7.Name = "separatorPnl7";
            this.separatorPnl7.Size = new System.Drawing.Size(1, 28);
            this.separatorPnl7.TabIndex = 2;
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
            this.btnReject.TabIndex = 3;
            this.btnReject.Text = "还原";
            this.btnReject.Click += new System.EventHandler(this.BtnReject_Unit_Click);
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
            this.btnPause.TabIndex = 4;
            this.btnPause.Text = "暂停";
            this.btnPause.Click += new System.EventHandler(this.BtnPause_Unit_Click);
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
            this.btnEnable.TabIndex = 5;
            this.btnEnable.Text = "启用";
            this.btnEnable.Click += new System.EventHandler(this.BtnEnable_Unit_Click);
            // 
            // btnDel
            // 
            this.btnDel.AllowFocus = false;
            this.btnDel.Appearance.BackColor = System.Drawing.Color.White;
            this.btnDel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnDel.Appearance.Options.UseBackColor = true;
            this.btnDel.Appearance.Options.UseFont = true;
            this.btnDel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.Location = new System.Drawing.Point(66, 7);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(57, 26);
            this.btnDel.TabIndex = 6;
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.BtnDel_Unit_Click);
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
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Unit_Click);
            // 
            // unitGridControl
            // 
            this.unitGridControl.ContextMenuStrip = this.contextMenuStrip;
            this.unitGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unitGridControl.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.unitGridControl.Location = new System.Drawing.Point(0, 40);
            this.unitGridControl.MainView = this.unitGridView;
            this.unitGridControl.Name = "unitGridControl";
            this.unitGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbPause,
            this.cmbRowState,
            this.cmbCheckState,
            this.cmbDevice});
            this.unitGridControl.Size = new System.Drawing.Size(730, 228);
            this.unitGridControl.TabIndex = 4;
            this.unitGridControl.Tag = "";
            this.unitGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.unitGridView});
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.BackColor = System.Drawing.Color.White;
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addGroupMenuItem,
            this.delGroupMenuItem,
            this.toolStripSeparator8,
            this.enableGroupMenuItem,
            this.pauseGroupMenuItem,
            this.toolStripSeparator9,
            this.revertGroupMenuItem,
            this.toolStripSeparator10,
            this.selAllGroupMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.ShowItemToolTips = false;
            this.contextMenuStrip.Size = new System.Drawing.Size(116, 154);
            this.contextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ContextMenuStrip_U_ItemClicked);
            // 
            // addGroupMenuItem
            // 
            this.addGroupMenuItem.ForeColor = System.Drawing.Color.Black;
            this.addGroupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addGroupMenuItem.Image")));
            this.addGroupMenuItem.Name = "addGroupMenuItem";
            this.addGroupMenuItem.Size = new System.Drawing.Size(115, 22);
            this.addGroupMenuItem.Text = "添加{0}";
            // 
            // delGroupMenuItem
            // 
            this.delGroupMenuItem.ForeColor = System.Drawing.Color.Black;
            this.delGroupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("delGroupMenuItem.Image")));
            this.delGroupMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.delGroupMenuItem.Name = "delGroupMenuItem";
            this.delGroupMenuItem.Size = new System.Drawing.Size(115, 22);
            this.delGroupMenuItem.Text = "删除";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(112, 6);
            // 
            // enableGroupMenuItem
            // 
            this.enableGroupMenuItem.ForeColor = System.Drawing.Color.Black;
            this.enableGroupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("enableGroupMenuItem.Image")));
            this.enableGroupMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.enableGroupMenuItem.Name = "enableGroupMenuItem";
            this.enableGroupMenuItem.Size = new System.Drawing.Size(115, 22);
            this.enableGroupMenuItem.Text = "启用";
            // 
            // pauseGroupMenuItem
            // 
            this.pauseGroupMenuItem.ForeColor = System.Drawing.Color.Black;
            this.pauseGroupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pauseGroupMenuItem.Image")));
            this.pauseGroupMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pauseGroupMenuItem.Name = "pauseGroupMenuItem";
            this.pauseGroupMenuItem.Size = new System.Drawing.Size(115, 22);
            this.pauseGroupMenuItem.Text = "暂停";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(112, 6);
            // 
            // revertGroupMenuItem
            // 
            this.revertGroupMenuItem.ForeColor = System.Drawing.Color.Black;
            this.revertGroupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("revertGroupMenuItem.Image")));
            this.revertGroupMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.revertGroupMenuItem.Name = "revertGroupMenuItem";
            this.revertGroupMenuItem.Size = new System.Drawing.Size(115, 22);
            this.revertGroupMenuItem.Text = "还原";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(112, 6);
            // 
            // selAllGroupMenuItem
            // 
            this.selAllGroupMenuItem.ForeColor = System.Drawing.Color.Black;
            this.selAllGroupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selAllGroupMenuItem.Image")));
            this.selAllGroupMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.selAllGroupMenuItem.Name = "selAllGroupMenuItem";
            this.selAllGroupMenuItem.Size = new System.Drawing.Size(115, 22);
            this.selAllGroupMenuItem.Text = "全选";
            // 
            // unitGridView
            // 
            this.unitGridView.ActiveFilterEnabled = false;
            this.unitGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.unitGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.unitGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.unitGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.unitGridView.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.unitGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.unitGridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.unitGridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.unitGridView.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.unitGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.unitGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.unitGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.unitGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.unitGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.unitGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.unitGridView.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.unitGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.unitGridView.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.unitGridView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.unitGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.unitGridView.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.unitGridView.Appearance.Row.Options.UseFont = true;
            this.unitGridView.Appearance.Row.Options.UseTextOptions = true;
            this.unitGridView.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.unitGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.unitGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.unitGridView.Appearance.ViewCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.unitGridView.Appearance.ViewCaption.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.unitGridView.Appearance.ViewCaption.Options.UseBackColor = true;
            this.unitGridView.FixedLineWidth = 1;
            this.unitGridView.GridControl = this.unitGridControl;
            this.unitGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.unitGridView.Name = "unitGridView";
            this.unitGridView.OptionsDetail.EnableMasterViewMode = false;
            this.unitGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.unitGridView.OptionsFilter.AllowFilterEditor = false;
            this.unitGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.unitGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.unitGridView.OptionsSelection.MultiSelect = true;
            this.unitGridView.OptionsView.ColumnAutoWidth = false;
            this.unitGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.unitGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.unitGridView.OptionsView.ShowGroupPanel = false;
            this.unitGridView.OptionsView.ShowIndicator = false;
            this.unitGridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.unitGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.UnitGridView_FocusedRowChanged);
            this.unitGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.UnitGridView_SelectionChanged);
            this.unitGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.UnitGridView_CustomDrawCell);
            this.unitGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseMove);
            this.unitGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseUp);
            this.unitGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseDown);
            this.unitGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.UnitGridView_RowCellClick);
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
            // imageCollection_RowState
            // 
            this.imageCollection_RowState.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_RowState.ImageStream")));
            this.imageCollection_RowState.Images.SetKeyName(0, "添加.png");
            this.imageCollection_RowState.Images.SetKeyName(1, "修改.png");
            this.imageCollection_RowState.Images.SetKeyName(2, "删除.png");
            this.imageCollection_RowState.Images.SetKeyName(3, "行格式错误.png");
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
            // cmbDevice
            // 
            this.cmbDevice.AutoHeight = false;
            this.cmbDevice.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDevice.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("计算机+移动端", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("仅移动端", 1, -1)});
            this.cmbDevice.Name = "cmbDevice";
            // 
            // imageCollection_IncorrectRow
            // 
            this.imageCollection_IncorrectRow.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_IncorrectRow.ImageStream")));
            this.imageCollection_IncorrectRow.Images.SetKeyName(0, "缺少数据.png");
            // 
            // imageCollection_Quality
            // 
            this.imageCollection_Quality.ImageSize = new System.Drawing.Size(74, 21);
            this.imageCollection_Quality.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_Quality.ImageStream")));
            this.imageCollection_Quality.Images.SetKeyName(0, "无星.png");
            this.imageCollection_Quality.Images.SetKeyName(1, "半星.png");
            this.imageCollection_Quality.Images.SetKeyName(2, "一星.png");
            this.imageCollection_Quality.Images.SetKeyName(3, "一星半.png");
            this.imageCollection_Quality.Images.SetKeyName(4, "两星.png");
            this.imageCollection_Quality.Images.SetKeyName(5, "两星半.png");
            this.imageCollection_Quality.Images.SetKeyName(6, "三星.png");
            this.imageCollection_Quality.Images.SetKeyName(7, "三星半.png");
            this.imageCollection_Quality.Images.SetKeyName(8, "四星.png");
            this.imageCollection_Quality.Images.SetKeyName(9, "四星半.png");
            this.imageCollection_Quality.Images.SetKeyName(10, "五星.png");
            // 
            // backgroundPnl
            // 
            this.backgroundPnl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.backgroundPnl.Location = new System.Drawing.Point(0, 268);
            this.backgroundPnl.Name = "backgroundPnl";
            this.backgroundPnl.Size = new System.Drawing.Size(730, 145);
            this.backgroundPnl.TabIndex = 8;
            // 
            // btnPriceFilter
            // 
            this.btnPriceFilter.AllowFocus = false;
            this.btnPriceFilter.Appearance.BackColor = System.Drawing.Color.White;
            this.btnPriceFilter.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnPriceFilter.Appearance.Options.UseBackColor = true;
            this.btnPriceFilter.Appearance.Options.UseFont = true;
            this.btnPriceFilter.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnPriceFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnPriceFilter.Image")));
            this.btnPriceFilter.Location = new System.Drawing.Point(395, 7);
            this.btnPriceFilter.Name = "btnPriceFilter";
            this.btnPriceFilter.Size = new System.Drawing.Size(85, 26);
            this.btnPriceFilter.TabIndex = 19;
            this.btnPriceFilter.Text = "出价筛选";
            this.btnPriceFilter.Click += new System.EventHandler(this.btnPriceFilter_Click);
            // 
            // UnitViewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.unitGridControl);
            this.Controls.Add(this.pnltop_InGroupPage);
            this.Controls.Add(this.backgroundPnl);
            this.Name = "UnitViewControl";
            this.Size = new System.Drawing.Size(730, 413);
            ((System.ComponentModel.ISupportInitialize)(this.pnltop_InGroupPage)).EndInit();
            this.pnltop_InGroupPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPnl7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitGridControl)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.unitGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRowState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_RowState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCheckState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Quality)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnltop_InGroupPage;
        private DevExpress.XtraEditors.SimpleButton btnPriceSet;
        private DevExpress.XtraEditors.PanelControl separatorPnl8;
        private DevExpress.XtraEditors.PanelControl separatorPnl7;
        private DevExpress.XtraEditors.SimpleButton btnReject;
        private DevExpress.XtraEditors.SimpleButton btnPause;
        private DevExpress.XtraEditors.SimpleButton btnEnable;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraGrid.GridControl unitGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView unitGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbRowState;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbCheckState;
        private DevExpress.Utils.ImageCollection imageCollection_RowState;
        private DevExpress.Utils.ImageCollection imageCollection_IncorrectRow;
        private DevExpress.Utils.ImageCollection imageCollection_Quality;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addGroupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem delGroupMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem enableGroupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseGroupMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem revertGroupMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem selAllGroupMenuItem;
        private System.Windows.Forms.Panel backgroundPnl;
        private DevExpress.XtraEditors.ButtonEdit searchButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbPause;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbDevice;
        private DevExpress.XtraEditors.SimpleButton btnPriceFilter;
    }
}
