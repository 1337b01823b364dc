namespace WelleTro
{
    partial class MainManageControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainManageControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.desTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.breadCrumbNavigationControl = new JaldaTix.Controls.BizControls.CommonControls.BreadCrumbNavigationControl();
            this.toolPanel = new DevExpress.XtraEditors.PanelControl();
            this.searchLabel = new DevExpress.XtraEditors.LabelControl();
            this.filterLabel = new DevExpress.XtraEditors.LabelControl();
            this.searchButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.filterICBE = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.statisticalLabel = new DevExpress.XtraEditors.LabelControl();
            this.statisticalComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.acctreeNavBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.acctreeNavBarGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.accTreeList = new DevExpress.XtraTreeList.TreeList();
            this.imageCollection_Tree = new DevExpress.Utils.ImageCollection(this.components);
            this.bidManageControl = new TordaRex.BidManageControl();
            this.editManageControl = new AGViewer.EditManageControl();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.toolPanel)).BeginInit();
            this.toolPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterICBE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statisticalComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acctreeNavBarControl)).BeginInit();
            this.acctreeNavBarControl.SuspendLayout();
            this.navBarGroupControlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Tree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // desTreeListColumn
            // 
            this.desTreeListColumn.FieldName = "Des";
            this.desTreeListColumn.MinWidth = 33;
            this.desTreeListColumn.Name = "desTreeListColumn";
            this.desTreeListColumn.Visible = true;
            this.desTreeListColumn.VisibleIndex = 0;
            // 
            // breadCrumbNavigationControl
            // 
            this.breadCrumbNavigationControl.Appearance.BackColor = System.Drawing.Color.White;
            this.breadCrumbNavigationControl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.breadCrumbNavigationControl.Appearance.Options.UseBackColor = true;
            this.breadCrumbNavigationControl.Appearance.Options.UseFont = true;
            this.breadCrumbNavigationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.breadCrumbNavigationControl.Location = new System.Drawing.Point(0, 0);
            this.breadCrumbNavigationControl.Name = "breadCrumbNavigationControl";
            this.breadCrumbNavigationControl.Size = new System.Drawing.Size(544, 32);
            this.breadCrumbNavigationControl.TabIndex = 0;
            this.breadCrumbNavigationControl.LinkClickedEvent += new JaldaTix.Controls.BizControls.CommonControls.LinkClickedEventHandler(this.BreadCrumbNavigationControl_LinkClickedEvent);
            // 
            // toolPanel
            // 
            this.toolPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.toolPanel.Appearance.Options.UseBackColor = true;
            this.toolPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.toolPanel.Controls.Add(this.searchLabel);
            this.toolPanel.Controls.Add(this.filterLabel);
            this.toolPanel.Controls.Add(this.searchButtonEdit);
            this.toolPanel.Controls.Add(this.filterICBE);
            this.toolPanel.Controls.Add(this.statisticalLabel);
            this.toolPanel.Controls.Add(this.statisticalComboBoxEdit);
            this.toolPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolPanel.Location = new System.Drawing.Point(544, 0);
            this.toolPanel.Name = "toolPanel";
            this.toolPanel.Size = new System.Drawing.Size(446, 32);
            this.toolPanel.TabIndex = 16;
            // 
            // searchLabel
            // 
            this.searchLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchLabel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.searchLabel.Location = new System.Drawing.Point(268, 7);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new System.Drawing.Size(29, 19);
            this.searchLabel.TabIndex = 11;
            this.searchLabel.Tag = "";
            this.searchLabel.Text = "搜索:";
            // 
            // filterLabel
            // 
            this.filterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filterLabel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.filterLabel.Location = new System.Drawing.Point(-164, 7);
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new System.Drawing.Size(29, 19);
            this.filterLabel.TabIndex = 12;
            this.filterLabel.Tag = "edit";
            this.filterLabel.Text = "筛选:";
            this.filterLabel.Visible = false;
            // 
            // searchButtonEdit
            // 
            this.searchButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchButtonEdit.Location = new System.Drawing.Point(303, 5);
            this.searchButtonEdit.Name = "searchButtonEdit";
            this.searchButtonEdit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.searchButtonEdit.Properties.Appearance.Options.UseFont = true;
            this.searchButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("searchButtonEdit.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("searchButtonEdit.Properties.Buttons1"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.searchButtonEdit.Properties.EditValueChangedDelay = 500;
            this.searchButtonEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.searchButtonEdit.Size = new System.Drawing.Size(138, 24);
            this.searchButtonEdit.TabIndex = 13;
            this.searchButtonEdit.Tag = "";
            this.searchButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SearchButtonEdit_ButtonClick);
            this.searchButtonEdit.EditValueChanged += new System.EventHandler(this.SearchButtonEdit_EditValueChanged);
            // 
            // filterICBE
            // 
            this.filterICBE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filterICBE.EditValue = "all";
            this.filterICBE.Location = new System.Drawing.Point(-129, 5);
            this.filterICBE.Name = "filterICBE";
            this.filterICBE.Properties.AllowMouseWheel = false;
            this.filterICBE.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.2F);
            this.filterICBE.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(107)))), ((int)(((byte)(122)))));
            this.filterICBE.Properties.Appearance.Options.UseFont = true;
            this.filterICBE.Properties.Appearance.Options.UseForeColor = true;
            this.filterICBE.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.2F);
            this.filterICBE.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(107)))), ((int)(((byte)(122)))));
            this.filterICBE.Properties.AppearanceDropDown.Options.UseFont = true;
            this.filterICBE.Properties.AppearanceDropDown.Options.UseForeColor = true;
            this.filterICBE.Properties.AppearanceFocused.Font = new System.Drawing.Font("微软雅黑", 9.2F);
            this.filterICBE.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(107)))), ((int)(((byte)(122)))));
            this.filterICBE.Properties.AppearanceFocused.Options.UseFont = true;
            this.filterICBE.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.filterICBE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterICBE.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("全部物料", "all", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("有错误的物料", "incorrect", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("未上传的本地更改", "modified", -1)});
            this.filterICBE.Size = new System.Drawing.Size(121, 24);
            this.filterICBE.TabIndex = 15;
            this.filterICBE.Tag = "edit";
            this.filterICBE.Visible = false;
            this.filterICBE.SelectedIndexChanged += new System.EventHandler(this.FilterICBE_SelectedIndexChanged);
            // 
            // statisticalLabel
            // 
            this.statisticalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.statisticalLabel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.statisticalLabel.Location = new System.Drawing.Point(4, 7);
            this.statisticalLabel.Name = "statisticalLabel";
            this.statisticalLabel.Size = new System.Drawing.Size(29, 19);
            this.statisticalLabel.TabIndex = 16;
            this.statisticalLabel.Tag = "";
            this.statisticalLabel.Text = "统计:";
            // 
            // statisticalComboBoxEdit
            // 
            this.statisticalComboBoxEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.statisticalComboBoxEdit.Location = new System.Drawing.Point(39, 5);
            this.statisticalComboBoxEdit.Name = "statisticalComboBoxEdit";
            this.statisticalComboBoxEdit.Properties.AllowMouseWheel = false;
            this.statisticalComboBoxEdit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.2F);
            this.statisticalComboBoxEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(107)))), ((int)(((byte)(122)))));
            this.statisticalComboBoxEdit.Properties.Appearance.Options.UseFont = true;
            this.statisticalComboBoxEdit.Properties.Appearance.Options.UseForeColor = true;
            this.statisticalComboBoxEdit.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.2F);
            this.statisticalComboBoxEdit.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(107)))), ((int)(((byte)(122)))));
            this.statisticalComboBoxEdit.Properties.AppearanceDropDown.Options.UseFont = true;
            this.statisticalComboBoxEdit.Properties.AppearanceDropDown.Options.UseForeColor = true;
            this.statisticalComboBoxEdit.Properties.AppearanceFocused.Font = new System.Drawing.Font("微软雅黑", 9.2F);
            this.statisticalComboBoxEdit.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(107)))), ((int)(((byte)(122)))));
            this.statisticalComboBoxEdit.Properties.AppearanceFocused.Options.UseFont = true;
            this.statisticalComboBoxEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.statisticalComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.statisticalComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.statisticalComboBoxEdit.Size = new System.Drawing.Size(218, 24);
            this.statisticalComboBoxEdit.TabIndex = 14;
            this.statisticalComboBoxEdit.Tag = "";
            // 
            // acctreeNavBarControl
            // 
            this.acctreeNavBarControl.ActiveGroup = this.acctreeNavBarGroup;
            this.acctreeNavBarControl.Appearance.NavigationPaneHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.acctreeNavBarControl.Appearance.NavigationPaneHeader.Options.UseFont = true;
            this.acctreeNavBarControl.Controls.Add(this.navBarGroupControlContainer);
            this.acctreeNavBarControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.acctreeNavBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.acctreeNavBarGroup});
            this.acctreeNavBarControl.Location = new System.Drawing.Point(0, 32);
            this.acctreeNavBarControl.Name = "acctreeNavBarControl";
            this.acctreeNavBarControl.OptionsNavPane.ExpandedWidth = 250;
            this.acctreeNavBarControl.OptionsNavPane.ShowOverflowButton = false;
            this.acctreeNavBarControl.OptionsNavPane.ShowOverflowPanel = false;
            this.acctreeNavBarControl.OptionsNavPane.ShowSplitter = false;
            this.acctreeNavBarControl.Size = new System.Drawing.Size(250, 463);
            this.acctreeNavBarControl.TabIndex = 1;
            this.acctreeNavBarControl.View = new DevExpress.XtraNavBar.ViewInfo.SkinNavigationPaneViewInfoRegistrator();
            // 
            // acctreeNavBarGroup
            // 
            this.acctreeNavBarGroup.Caption = "账户列表";
            this.acctreeNavBarGroup.ControlContainer = this.navBarGroupControlContainer;
            this.acctreeNavBarGroup.Expanded = true;
            this.acctreeNavBarGroup.GroupClientHeight = 80;
            this.acctreeNavBarGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.acctreeNavBarGroup.Name = "acctreeNavBarGroup";
            this.acctreeNavBarGroup.NavigationPaneVisible = false;
            // 
            // navBarGroupControlContainer
            // 
            this.navBarGroupControlContainer.Controls.Add(this.accTreeList);
            this.navBarGroupControlContainer.Name = "navBarGroupControlContainer";
            this.navBarGroupControlContainer.Size = new System.Drawing.Size(250, 430);
            this.navBarGroupControlContainer.TabIndex = 0;
            // 
            // accTreeList
            // 
            this.accTreeList.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.accTreeList.Appearance.Row.Options.UseFont = true;
            this.accTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.accTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.desTreeListColumn});
            this.accTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accTreeList.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.accTreeList.KeyFieldName = "NodeId";
            this.accTreeList.Location = new System.Drawing.Point(0, 0);
            this.accTreeList.Name = "accTreeList";
            this.accTreeList.OptionsBehavior.Editable = false;
            this.accTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.accTreeList.OptionsView.ShowColumns = false;
            this.accTreeList.OptionsView.ShowFocusedFrame = false;
            this.accTreeList.OptionsView.ShowHorzLines = false;
            this.accTreeList.OptionsView.ShowIndicator = false;
            this.accTreeList.OptionsView.ShowVertLines = false;
            this.accTreeList.ParentFieldName = "ParentId";
            this.accTreeList.SelectImageList = this.imageCollection_Tree;
            this.accTreeList.Size = new System.Drawing.Size(250, 430);
            this.accTreeList.TabIndex = 0;
            this.accTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.AccTreeList_CustomDrawNodeCell);
            this.accTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.AccTreeList_FocusedNodeChanged);
            this.accTreeList.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.AccTreeList_BeforeFocusNode);
            // 
            // imageCollection_Tree
            // 
            this.imageCollection_Tree.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_Tree.ImageStream")));
            this.imageCollection_Tree.Images.SetKeyName(0, "账户树-账户.png");
            this.imageCollection_Tree.Images.SetKeyName(1, "账户树-账户 disabled.png");
            this.imageCollection_Tree.Images.SetKeyName(2, "账户树-推广计划.png");
            this.imageCollection_Tree.Images.SetKeyName(3, "账户树-推广单元.png");
            this.imageCollection_Tree.Images.SetKeyName(4, "账户树-推广计划 disabled.png");
            this.imageCollection_Tree.Images.SetKeyName(5, "账户树-推广单元 disabled.png");
            this.imageCollection_Tree.Images.SetKeyName(6, "账户树-推广计划 删除.png");
            this.imageCollection_Tree.Images.SetKeyName(7, "账户树-推广组删除.png");
            this.imageCollection_Tree.Images.SetKeyName(8, "账户树-账户 .png");
            this.imageCollection_Tree.Images.SetKeyName(9, "账户树-账户 disabled.png");
            // 
            // bidManageControl
            // 
            this.bidManageControl.Appearance.BackColor = System.Drawing.Color.White;
            this.bidManageControl.Appearance.Options.UseBackColor = true;
            this.bidManageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bidManageControl.Location = new System.Drawing.Point(250, 32);
            this.bidManageControl.Name = "bidManageControl";
            this.bidManageControl.Size = new System.Drawing.Size(740, 463);
            this.bidManageControl.TabIndex = 2;
            this.bidManageControl.Tag = "bid";
            this.bidManageControl.Loading += new JaldaTix.AGEvents.OnLockedEventHandler(this.BidManageControl_Loading);
            // 
            // editManageControl
            // 
            this.editManageControl.Appearance.BackColor = System.Drawing.Color.White;
            this.editManageControl.Appearance.Options.UseBackColor = true;
            this.editManageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editManageControl.FromDate = new System.DateTime(((long)(0)));
            this.editManageControl.Location = new System.Drawing.Point(250, 32);
            this.editManageControl.Name = "editManageControl";
            this.editManageControl.Size = new System.Drawing.Size(740, 463);
            this.editManageControl.TabIndex = 3;
            this.editManageControl.Tag = "edit";
            this.editManageControl.ToDate = new System.DateTime(((long)(0)));
            this.editManageControl.Visible = false;
            this.editManageControl.Keyword_Idea_InfoChanged += new JaldaTix.AGEvents.NoArgsEvent(this.editManageControl_Keyword_Idea_InfoChanged);
            this.editManageControl.NodeInfoChanged += new JaldaTix.AGEvents.EditNodeInfoChangedEventHandler(this.EditManageControl_NodeInfoChanged);
            this.editManageControl.FocusedNodeChangedEvent += new JaldaTix.AGEvents.EditFocusedNodeChangedEventHandler(this.EditManageControl_FocusedNodeChangedEvent);
            this.editManageControl.Loading += new JaldaTix.AGEvents.OnLockedEventHandler(this.EditManageControl_OnLoading);
            // 
            // topPanel
            // 
            this.topPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.topPanel.Appearance.Options.UseBackColor = true;
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.breadCrumbNavigationControl);
            this.topPanel.Controls.Add(this.toolPanel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(990, 32);
            this.topPanel.TabIndex = 4;
            // 
            // MainManageControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.editManageControl);
            this.Controls.Add(this.bidManageControl);
            this.Controls.Add(this.acctreeNavBarControl);
            this.Controls.Add(this.topPanel);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "MainManageControl";
            this.Size = new System.Drawing.Size(990, 495);
            ((System.ComponentModel.ISupportInitialize)(this.toolPanel)).EndInit();
            this.toolPanel.ResumeLayout(false);
            this.toolPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterICBE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statisticalComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acctreeNavBarControl)).EndInit();
            this.acctreeNavBarControl.ResumeLayout(false);
            this.navBarGroupControlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Tree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private JaldaTix.Controls.BizControls.CommonControls.BreadCrumbNavigationControl breadCrumbNavigationControl;
        private DevExpress.XtraNavBar.NavBarControl acctreeNavBarControl;
        private DevExpress.XtraNavBar.NavBarGroup acctreeNavBarGroup;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer;
        private DevExpress.XtraTreeList.TreeList accTreeList;
        public TordaRex.BidManageControl bidManageControl;
        private AGViewer.EditManageControl editManageControl;
        private DevExpress.XtraEditors.PanelControl toolPanel;
        private DevExpress.XtraEditors.LabelControl searchLabel;
        private DevExpress.XtraEditors.LabelControl filterLabel;
        private DevExpress.XtraEditors.ButtonEdit searchButtonEdit;
        private DevExpress.XtraEditors.ImageComboBoxEdit filterICBE;
        private DevExpress.XtraEditors.LabelControl statisticalLabel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn desTreeListColumn;
        private DevExpress.Utils.ImageCollection imageCollection_Tree;
        public event JaldaTix.AGEvents.OnLockedEventHandler Loading;
        public event JaldaTix.AGEvents.NoArgsEvent GlobalDatasourceChanged;
        public event JaldaTix.AGEvents.NoArgsEvent BidFocusedAccountChanged;

        private bool _init = false;
        private string _mode = "bid";
        private DevExpress.XtraEditors.ComboBoxEdit statisticalComboBoxEdit;
        private bool _loading = false;  //避免嵌套使用加锁
        private DevExpress.XtraEditors.PanelControl topPanel;
        private System.DateTime _fromDate = System.DateTime.MinValue;
        private System.DateTime _toDate = System.DateTime.MinValue;
    }
}
