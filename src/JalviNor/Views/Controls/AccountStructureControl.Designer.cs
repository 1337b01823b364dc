using JalviNor.SharedControl;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace JalviNor.Views.Controls
{
    partial class AccountStructureControl
    {
        private void InitializeComponent()
        {
            components = new Container();
            DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AccountStructureControl));
            accountTreeList = new TreeList();
            treeListColumn = new TreeListColumn();
            imageCollection_TreeIcon = new ImageCollection(components);
            accStructureTabControl = new XtraTabControl();
            imageCollection_IncorrectRow = new ImageCollection(components);
            keywordTabPage = new XtraTabPage();
            pnlfill_InKeywordPage = new PanelControl();
            keywordGridControl = new GridControl();
            contextMenuStrip_K = new ContextMenuStrip(components);
            addKeywordMenuItem = new ToolStripMenuItem();
            delKeywordMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            enableKeywordMenuItem = new ToolStripMenuItem();
            pauseKeywordMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            modifyPriceMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            revertKeywordMenuItem = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            selAllKeywordMenuItem = new ToolStripMenuItem();
            keywordGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            colRowState_K = new GridColumn();
            cmbRowState_K = new RepositoryItemImageComboBox();
            imageCollection_RowState = new ImageCollection(components);
            colCheckState_K = new GridColumn();
            cmbCheckState_K = new RepositoryItemImageComboBox();
            colPlan_K = new GridColumn();
            colGroup_K = new GridColumn();
            colKeyword_K = new GridColumn();
            colMatchType_K = new GridColumn();
            cmbMatchType_K = new RepositoryItemImageComboBox();
            colKeywordStatus_K = new GridColumn();
            colIsPause_K = new GridColumn();
            cmbPause_K = new RepositoryItemImageComboBox();
            colBid_K = new GridColumn();
            colQuality_K = new GridColumn();
            cmbQuality_K = new RepositoryItemImageComboBox();
            imageCollection_Quality = new ImageCollection(components);
            colAccessURL_K = new GridColumn();
            colClick_K = new GridColumn();
            colImpression_K = new GridColumn();
            colConsume_K = new GridColumn();
            colClickRate_K = new GridColumn();
            colAveClickPrice_K = new GridColumn();
            pnlbottom_InKeywordPage = new PanelControl();
            keywordInfoPnl = new KeywordInfoPnl();
            pnltop_InKeywordPage = new PanelControl();
            separatorPnl3 = new PanelControl();
            btnURLSet_Keyword = new SimpleButton();
            btnPriceSet_Keyword = new SimpleButton();
            separatorPnl2 = new PanelControl();
            btnReplace_Keyword = new SimpleButton();
            btnInsert_Keyword = new SimpleButton();
            separatorPnl1 = new PanelControl();
            btnReject_Keyword = new SimpleButton();
            btnPause_Keyword = new SimpleButton();
            btnEnable_Keyword = new SimpleButton();
            btnDel_Keyword = new SimpleButton();
            btnAdd_keyword = new SimpleButton();
            ideaTabPage = new XtraTabPage();
            pnlfill_InIdeaPage = new PanelControl();
            ideaGridControl = new GridControl();
            contextMenuStrip_I = new ContextMenuStrip(components);
            addIdeaMenuItem = new ToolStripMenuItem();
            delIdeaMenuItem = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            enableIdeaMenuItem = new ToolStripMenuItem();
            pauseIdeaMenuItem = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            revertIdeaMenuItem = new ToolStripMenuItem();
            toolStripSeparator7 = new ToolStripSeparator();
            selAllIdeaMenuItem = new ToolStripMenuItem();
            ideaGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            colRowState_I = new GridColumn();
            cmbRowState_I = new RepositoryItemImageComboBox();
            colCheckState_I = new GridColumn();
            cmbCheckState_I = new RepositoryItemImageComboBox();
            colPlan_I = new GridColumn();
            colGroup_I = new GridColumn();
            colIdeaTitle_I = new GridColumn();
            colIdeaDes1_I = new GridColumn();
            colDisplayURL_I = new GridColumn();
            colLinkURL_I = new GridColumn();
            colIdeaStatus_I = new GridColumn();
            colIsPause_I = new GridColumn();
            cmbPause_I = new RepositoryItemImageComboBox();
            colClick_I = new GridColumn();
            colImpression_I = new GridColumn();
            colConsume_I = new GridColumn();
            colClickRate_I = new GridColumn();
            colAveClickPrice_I = new GridColumn();
            pnlbottom_InIdeaPage = new PanelControl();
            ideaInfoPnl = new IdeaInfoPnl();
            pnltop_InIdeaPage = new PanelControl();
            separatorPnl6 = new PanelControl();
            btnURLSet_Idea = new SimpleButton();
            btnReplace_Idea = new SimpleButton();
            btnInsert_Idea = new SimpleButton();
            separatorPnl5 = new PanelControl();
            separatorPnl4 = new PanelControl();
            btnReject_Idea = new SimpleButton();
            btnPause_Idea = new SimpleButton();
            btnEnable_Idea = new SimpleButton();
            btnDel_Idea = new SimpleButton();
            btnAdd_Idea = new SimpleButton();
            groupTabPage = new XtraTabPage();
            pnlfill_InGrupPage = new PanelControl();
            groupGridControl = new GridControl();
            contextMenuStrip_G = new ContextMenuStrip(components);
            addGroupMenuItem = new ToolStripMenuItem();
            delGroupMenuItem = new ToolStripMenuItem();
            toolStripSeparator8 = new ToolStripSeparator();
            enableGroupMenuItem = new ToolStripMenuItem();
            pauseGroupMenuItem = new ToolStripMenuItem();
            toolStripSeparator9 = new ToolStripSeparator();
            revertGroupMenuItem = new ToolStripMenuItem();
            toolStripSeparator10 = new ToolStripSeparator();
            selAllGroupMenuItem = new ToolStripMenuItem();
            groupGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            colRowState_U = new GridColumn();
            cmbRowState_G = new RepositoryItemImageComboBox();
            colCheckState_U = new GridColumn();
            cmbCheckState_G = new RepositoryItemImageComboBox();
            colPlan_U = new GridColumn();
            colGroup_U = new GridColumn();
            colGroupStatus_U = new GridColumn();
            colIsPause_U = new GridColumn();
            cmbPause_G = new RepositoryItemImageComboBox();
            colBid_U = new GridColumn();
            colNegativeKeyword_U = new GridColumn();
            colClick_U = new GridColumn();
            colImpression_U = new GridColumn();
            colConsume_U = new GridColumn();
            colClickRate_U = new GridColumn();
            colAveClickPrice_U = new GridColumn();
            pnlbottom_InGroupPage = new PanelControl();
            groupInfoPnl = new GroupInfoPnl();
            pnltop_InGroupPage = new PanelControl();
            btnPriceSet_Group = new SimpleButton();
            separatorPnl8 = new PanelControl();
            separatorPnl7 = new PanelControl();
            btnReject_Group = new SimpleButton();
            btnPause_Group = new SimpleButton();
            btnEnable_Group = new SimpleButton();
            btnDel_Group = new SimpleButton();
            btnAdd_Group = new SimpleButton();
            planTabPage = new XtraTabPage();
            pnlfill_InPlanPage = new PanelControl();
            planGridControl = new GridControl();
            contextMenuStrip_P = new ContextMenuStrip(components);
            addPlanMenuItem = new ToolStripMenuItem();
            delPlanMenuItem = new ToolStripMenuItem();
            toolStripSeparator11 = new ToolStripSeparator();
            enablePlanMenuItem = new ToolStripMenuItem();
            pausePlanMenuItem = new ToolStripMenuItem();
            toolStripSeparator12 = new ToolStripSeparator();
            revertPlanMenuItem = new ToolStripMenuItem();
            toolStripSeparator13 = new ToolStripSeparator();
            selAllPlanMenuItem = new ToolStripMenuItem();
            planGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            colRowState_P = new GridColumn();
            cmbRowState_P = new RepositoryItemImageComboBox();
            colCheckState_P = new GridColumn();
            cmbCheckState_P = new RepositoryItemImageComboBox();
            colPlan_P = new GridColumn();
            colPlanStatus_P = new GridColumn();
            colIsPause_P = new GridColumn();
            cmbPause_P = new RepositoryItemImageComboBox();
            colDailyBudget_P = new GridColumn();
            colSchedule = new GridColumn();
            colRegionTarget = new GridColumn();
            colBeginTime = new GridColumn();
            colEndTime = new GridColumn();
            colClick_P = new GridColumn();
            colImpression_P = new GridColumn();
            colConsume_P = new GridColumn();
            colClickRate_P = new GridColumn();
            colAveClickPrice_P = new GridColumn();
            pnlbottom_InPlanPage = new PanelControl();
            planInfoPnl = new PlanInfoPnl();
            pnltop_InPlanPage = new PanelControl();
            btnSchedule_Plan = new SimpleButton();
            btnRegionTarget_Plan = new SimpleButton();
            separatorPnl10 = new PanelControl();
            separatorPnl9 = new PanelControl();
            btnReject_Plan = new SimpleButton();
            btnPause_Plan = new SimpleButton();
            btnEnable_Plan = new SimpleButton();
            btnDel_Plan = new SimpleButton();
            btnAdd_Plan = new SimpleButton();
            accountTabPage = new XtraTabPage();
            accountGraphControl1 = new AccountGraphControl();
            breadCrumbNavigationControl = new BreadCrumbNavigationControl();
            progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            splitterControl = new SplitterControl();
            bottomPnl = new PanelControl();
            labelControl2 = new LabelControl();
            labelControl1 = new LabelControl();
            searchButtonEdit = new ButtonEdit();
            statisticalComboBoxEdit = new ComboBoxEdit();
            gridfilterICBE = new ImageComboBoxEdit();
            labelControl3 = new LabelControl();
            dxErrorProvider = new DXErrorProvider(components);
            ((ISupportInitialize)accountTreeList).BeginInit();
            ((ISupportInitialize)imageCollection_TreeIcon).BeginInit();
            ((ISupportInitialize)accStructureTabControl).BeginInit();
            accStructureTabControl.SuspendLayout();
            ((ISupportInitialize)imageCollection_IncorrectRow).BeginInit();
            keywordTabPage.SuspendLayout();
            ((ISupportInitialize)pnlfill_InKeywordPage).BeginInit();
            pnlfill_InKeywordPage.SuspendLayout();
            ((ISupportInitialize)keywordGridControl).BeginInit();
            contextMenuStrip_K.SuspendLayout();
            ((ISupportInitialize)keywordGridView).BeginInit();
            ((ISupportInitialize)cmbRowState_K).BeginInit();
            ((ISupportInitialize)imageCollection_RowState).BeginInit();
            ((ISupportInitialize)cmbCheckState_K).BeginInit();
            ((ISupportInitialize)cmbMatchType_K).BeginInit();
            ((ISupportInitialize)cmbPause_K).BeginInit();
            ((ISupportInitialize)cmbQuality_K).BeginInit();
            ((ISupportInitialize)imageCollection_Quality).BeginInit();
            ((ISupportInitialize)pnlbottom_InKeywordPage).BeginInit();
            pnlbottom_InKeywordPage.SuspendLayout();
            ((ISupportInitialize)pnltop_InKeywordPage).BeginInit();
            pnltop_InKeywordPage.SuspendLayout();
            ((ISupportInitialize)separatorPnl3).BeginInit();
            ((ISupportInitialize)separatorPnl2).BeginInit();
            ((ISupportInitialize)separatorPnl1).BeginInit();
            ideaTabPage.SuspendLayout();
            ((ISupportInitialize)pnlfill_InIdeaPage).BeginInit();
            pnlfill_InIdeaPage.SuspendLayout();
            ((ISupportInitialize)ideaGridControl).BeginInit();
            contextMenuStrip_I.SuspendLayout();
            ((ISupportInitialize)ideaGridView).BeginInit();
            ((ISupportInitialize)cmbRowState_I).BeginInit();
            ((ISupportInitialize)cmbCheckState_I).BeginInit();
            ((ISupportInitialize)cmbPause_I).BeginInit();
            ((ISupportInitialize)pnlbottom_InIdeaPage).BeginInit();
            pnlbottom_InIdeaPage.SuspendLayout();
            ((ISupportInitialize)pnltop_InIdeaPage).BeginInit();
            pnltop_InIdeaPage.SuspendLayout();
            ((ISupportInitialize)separatorPnl6).BeginInit();
            ((ISupportInitialize)separatorPnl5).BeginInit();
            ((ISupportInitialize)separatorPnl4).BeginInit();
            groupTabPage.SuspendLayout();
            ((ISupportInitialize)pnlfill_InGrupPage).BeginInit();
            pnlfill_InGrupPage.SuspendLayout();
            ((ISupportInitialize)groupGridControl).BeginInit();
            contextMenuStrip_G.SuspendLayout();
            ((ISupportInitialize)groupGridView).BeginInit();
            ((ISupportInitialize)cmbRowState_G).BeginInit();
            ((ISupportInitialize)cmbCheckState_G).BeginInit();
            ((ISupportInitialize)cmbPause_G).BeginInit();
            ((ISupportInitialize)pnlbottom_InGroupPage).BeginInit();
            pnlbottom_InGroupPage.SuspendLayout();
            ((ISupportInitialize)pnltop_InGroupPage).BeginInit();
            pnltop_InGroupPage.SuspendLayout();
            ((ISupportInitialize)separatorPnl8).BeginInit();
            ((ISupportInitialize)separatorPnl7).BeginInit();
            planTabPage.SuspendLayout();
            ((ISupportInitialize)pnlfill_InPlanPage).BeginInit();
            pnlfill_InPlanPage.SuspendLayout();
            ((ISupportInitialize)planGridControl).BeginInit();
            contextMenuStrip_P.SuspendLayout();
            ((ISupportInitialize)planGridView).BeginInit();
            ((ISupportInitialize)cmbRowState_P).BeginInit();
            ((ISupportInitialize)cmbCheckState_P).BeginInit();
            ((ISupportInitialize)cmbPause_P).BeginInit();
            ((ISupportInitialize)pnlbottom_InPlanPage).BeginInit();
            pnlbottom_InPlanPage.SuspendLayout();
            ((ISupportInitialize)pnltop_InPlanPage).BeginInit();
            pnltop_InPlanPage.SuspendLayout();
            ((ISupportInitialize)separatorPnl10).BeginInit();
            ((ISupportInitialize)separatorPnl9).BeginInit();
            accountTabPage.SuspendLayout();
            ((ISupportInitialize)bottomPnl).BeginInit();
            bottomPnl.SuspendLayout();
            ((ISupportInitialize)searchButtonEdit.Properties).BeginInit();
            ((ISupportInitialize)statisticalComboBoxEdit.Properties).BeginInit();
            ((ISupportInitialize)gridfilterICBE.Properties).BeginInit();
            ((ISupportInitialize)dxErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // accountTreeList
            // 
            accountTreeList.Appearance.FocusedRow.BackColor = Color.FromArgb(164, 199, 233);
            accountTreeList.Appearance.FocusedRow.Options.UseBackColor = true;
            accountTreeList.Appearance.HideSelectionRow.BackColor = Color.FromArgb(164, 199, 233);
            accountTreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            accountTreeList.Appearance.Row.Font = new Font("微软雅黑", 9.35F);
            accountTreeList.Appearance.Row.ForeColor = Color.FromArgb(57, 58, 58);
            accountTreeList.Appearance.Row.Options.UseFont = true;
            accountTreeList.Appearance.Row.Options.UseForeColor = true;
            accountTreeList.BorderStyle = BorderStyles.NoBorder;
            accountTreeList.Columns.AddRange(new[] { treeListColumn });
            accountTreeList.Dock = DockStyle.Left;
            accountTreeList.Font = new Font("微软雅黑", 9.35F);
            styleFormatCondition2.Appearance.Font = new Font("微软雅黑", 9.5F, FontStyle.Strikeout);
            styleFormatCondition2.Appearance.Options.UseFont = true;
            styleFormatCondition2.Condition = FormatConditionEnum.Expression;
            styleFormatCondition2.Expression = "[OPType] == 3";
            accountTreeList.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] { styleFormatCondition2 });
            accountTreeList.KeyFieldName = "NodeId";
            accountTreeList.Location = new Point(0, 32);
            accountTreeList.Name = "accountTreeList";
            accountTreeList.OptionsBehavior.Editable = false;
            accountTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            accountTreeList.OptionsView.ShowColumns = false;
            accountTreeList.OptionsView.ShowHorzLines = false;
            accountTreeList.OptionsView.ShowIndicator = false;
            accountTreeList.OptionsView.ShowVertLines = false;
            accountTreeList.ParentFieldName = "ParentId";
            accountTreeList.SelectImageList = imageCollection_TreeIcon;
            accountTreeList.Size = new Size(259, 495);
            accountTreeList.TabIndex = 13;
            accountTreeList.CustomDrawNodeCell += AccountTreeList_CustomDrawNodeCell;
            accountTreeList.FocusedNodeChanged += AccountTreeList_FocusedNodeChanged;
            // 
            // treeListColumn
            // 
            treeListColumn.Caption = "treeListColumn1";
            treeListColumn.FieldName = "Des";
            treeListColumn.MinWidth = 33;
            treeListColumn.Name = "treeListColumn";
            treeListColumn.Visible = true;
            treeListColumn.VisibleIndex = 0;
            treeListColumn.Width = 92;
            // 
            // imageCollection_TreeIcon
            // 
            imageCollection_TreeIcon.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection_TreeIcon.ImageStream");
            imageCollection_TreeIcon.Images.SetKeyName(0, "账户启用.png");
            imageCollection_TreeIcon.Images.SetKeyName(1, "账户暂停.png");
            imageCollection_TreeIcon.Images.SetKeyName(2, "计划启用.png");
            imageCollection_TreeIcon.Images.SetKeyName(3, "计划暂停.png");
            imageCollection_TreeIcon.Images.SetKeyName(4, "单元启用.png");
            imageCollection_TreeIcon.Images.SetKeyName(5, "单元暂停.png");
            imageCollection_TreeIcon.Images.SetKeyName(6, "计划删除.png");
            imageCollection_TreeIcon.Images.SetKeyName(7, "单元删除.png");
            // 
            // accStructureTabControl
            // 
            accStructureTabControl.Appearance.BackColor = Color.White;
            accStructureTabControl.Appearance.Options.UseBackColor = true;
            accStructureTabControl.AppearancePage.Header.Font = new Font("微软雅黑", 9.7F);
            accStructureTabControl.AppearancePage.Header.Options.UseFont = true;
            accStructureTabControl.AppearancePage.Header.Options.UseTextOptions = true;
            accStructureTabControl.AppearancePage.Header.TextOptions.HAlignment = HorzAlignment.Center;
            accStructureTabControl.BorderStyle = BorderStyles.NoBorder;
            accStructureTabControl.Dock = DockStyle.Fill;
            accStructureTabControl.HeaderAutoFill = DefaultBoolean.False;
            accStructureTabControl.Images = imageCollection_IncorrectRow;
            accStructureTabControl.Location = new Point(264, 32);
            accStructureTabControl.Name = "accStructureTabControl";
            accStructureTabControl.SelectedTabPage = keywordTabPage;
            accStructureTabControl.ShowHeaderFocus = DefaultBoolean.False;
            accStructureTabControl.Size = new Size(759, 495);
            accStructureTabControl.TabIndex = 4;
            accStructureTabControl.TabPages.AddRange(new[] { keywordTabPage, ideaTabPage, groupTabPage, planTabPage, accountTabPage });
            accStructureTabControl.TabPageWidth = 108;
            accStructureTabControl.TabStop = false;
            accStructureTabControl.SelectedPageChanged += AccStructureTabControl_SelectedPageChanged;
            // 
            // imageCollection_IncorrectRow
            // 
            imageCollection_IncorrectRow.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection_IncorrectRow.ImageStream");
            imageCollection_IncorrectRow.Images.SetKeyName(0, "缺少数据.png");
            // 
            // keywordTabPage
            // 
            keywordTabPage.Controls.Add(pnlfill_InKeywordPage);
            keywordTabPage.Controls.Add(pnlbottom_InKeywordPage);
            keywordTabPage.Controls.Add(pnltop_InKeywordPage);
            keywordTabPage.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            keywordTabPage.Name = "keywordTabPage";
            keywordTabPage.Size = new Size(753, 461);
            keywordTabPage.Text = "关键词";
            // 
            // pnlfill_InKeywordPage
            // 
            pnlfill_InKeywordPage.Appearance.BackColor = Color.White;
            pnlfill_InKeywordPage.Appearance.Options.UseBackColor = true;
            pnlfill_InKeywordPage.BorderStyle = BorderStyles.NoBorder;
            pnlfill_InKeywordPage.Controls.Add(keywordGridControl);
            pnlfill_InKeywordPage.Dock = DockStyle.Fill;
            pnlfill_InKeywordPage.Location = new Point(0, 43);
            pnlfill_InKeywordPage.Name = "pnlfill_InKeywordPage";
            pnlfill_InKeywordPage.Size = new Size(753, 273);
            pnlfill_InKeywordPage.TabIndex = 0;
            // 
            // keywordGridControl
            // 
            keywordGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            keywordGridControl.ContextMenuStrip = contextMenuStrip_K;
            keywordGridControl.Font = new Font("微软雅黑", 9F);
            keywordGridControl.Location = new Point(12, 0);
            keywordGridControl.MainView = keywordGridView;
            keywordGridControl.Name = "keywordGridControl";
            keywordGridControl.RepositoryItems.AddRange(new RepositoryItem[] { cmbMatchType_K, cmbPause_K, cmbRowState_K, cmbCheckState_K, cmbQuality_K });
            keywordGridControl.Size = new Size(729, 267);
            keywordGridControl.TabIndex = 0;
            keywordGridControl.Tag = "";
            keywordGridControl.ViewCollection.AddRange(new BaseView[] { keywordGridView });
            // 
            // contextMenuStrip_K
            // 
            contextMenuStrip_K.BackColor = Color.White;
            contextMenuStrip_K.Items.AddRange(new ToolStripItem[] { addKeywordMenuItem, delKeywordMenuItem, toolStripSeparator1, enableKeywordMenuItem, pauseKeywordMenuItem, toolStripSeparator2, modifyPriceMenuItem, toolStripSeparator3, revertKeywordMenuItem, toolStripSeparator4, selAllKeywordMenuItem });
            contextMenuStrip_K.Name = "contextMenuStrip";
            contextMenuStrip_K.ShowItemToolTips = false;
            contextMenuStrip_K.Size = new Size(137, 182);
            contextMenuStrip_K.ItemClicked += ContextMenuStrip_K_ItemClicked;
            // 
            // addKeywordMenuItem
            // 
            addKeywordMenuItem.ForeColor = Color.Black;
            addKeywordMenuItem.Image = (Image)resources.GetObject("addKeywordMenuItem.Image");
            addKeywordMenuItem.Name = "addKeywordMenuItem";
            addKeywordMenuItem.Size = new Size(136, 22);
            addKeywordMenuItem.Text = "添加关键词";
            // 
            // delKeywordMenuItem
            // 
            delKeywordMenuItem.ForeColor = Color.Black;
            delKeywordMenuItem.Image = (Image)resources.GetObject("delKeywordMenuItem.Image");
            delKeywordMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            delKeywordMenuItem.Name = "delKeywordMenuItem";
            delKeywordMenuItem.Size = new Size(136, 22);
            delKeywordMenuItem.Text = "删除";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(133, 6);
            // 
            // enableKeywordMenuItem
            // 
            enableKeywordMenuItem.ForeColor = Color.Black;
            enableKeywordMenuItem.Image = (Image)resources.GetObject("enableKeywordMenuItem.Image");
            enableKeywordMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            enableKeywordMenuItem.Name = "enableKeywordMenuItem";
            enableKeywordMenuItem.Size = new Size(136, 22);
            enableKeywordMenuItem.Text = "启用";
            // 
            // pauseKeywordMenuItem
            // 
            pauseKeywordMenuItem.ForeColor = Color.Black;
            pauseKeywordMenuItem.Image = (Image)resources.GetObject("pauseKeywordMenuItem.Image");
            pauseKeywordMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            pauseKeywordMenuItem.Name = "pauseKeywordMenuItem";
            pauseKeywordMenuItem.Size = new Size(136, 22);
            pauseKeywordMenuItem.Text = "暂停";
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(133, 6);
            // 
            // modifyPriceMenuItem
            // 
            modifyPriceMenuItem.ForeColor = Color.Black;
            modifyPriceMenuItem.Image = (Image)resources.GetObject("modifyPriceMenuItem.Image");
            modifyPriceMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            modifyPriceMenuItem.Name = "modifyPriceMenuItem";
            modifyPriceMenuItem.Size = new Size(136, 22);
            modifyPriceMenuItem.Text = "修改出价";
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(133, 6);
            // 
            // revertKeywordMenuItem
            // 
            revertKeywordMenuItem.ForeColor = Color.Black;
            revertKeywordMenuItem.Image = (Image)resources.GetObject("revertKeywordMenuItem.Image");
            revertKeywordMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            revertKeywordMenuItem.Name = "revertKeywordMenuItem";
            revertKeywordMenuItem.Size = new Size(136, 22);
            revertKeywordMenuItem.Text = "还原";
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(133, 6);
            // 
            // selAllKeywordMenuItem
            // 
            selAllKeywordMenuItem.ForeColor = Color.Black;
            selAllKeywordMenuItem.Image = (Image)resources.GetObject("selAllKeywordMenuItem.Image");
            selAllKeywordMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            selAllKeywordMenuItem.Name = "selAllKeywordMenuItem";
            selAllKeywordMenuItem.Size = new Size(136, 22);
            selAllKeywordMenuItem.Text = "全选";
            // 
            // keywordGridView
            // 
            keywordGridView.ActiveFilterEnabled = false;
            keywordGridView.Appearance.EvenRow.BackColor = Color.FromArgb(251, 251, 251);
            keywordGridView.Appearance.EvenRow.BackColor2 = Color.FromArgb(251, 251, 251);
            keywordGridView.Appearance.EvenRow.Options.UseBackColor = true;
            keywordGridView.Appearance.FocusedRow.BackColor = Color.FromArgb(164, 199, 233);
            keywordGridView.Appearance.FocusedRow.BorderColor = Color.FromArgb(164, 199, 233);
            keywordGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            keywordGridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            keywordGridView.Appearance.HeaderPanel.BackColor = Color.FromArgb(234, 235, 235);
            keywordGridView.Appearance.HeaderPanel.BackColor2 = Color.FromArgb(234, 235, 235);
            keywordGridView.Appearance.HeaderPanel.Font = new Font("微软雅黑", 9.5F);
            keywordGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            keywordGridView.Appearance.HeaderPanel.Options.UseFont = true;
            keywordGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            keywordGridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Near;
            keywordGridView.Appearance.HideSelectionRow.BackColor = Color.FromArgb(164, 199, 233);
            keywordGridView.Appearance.HideSelectionRow.BorderColor = Color.FromArgb(164, 199, 233);
            keywordGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            keywordGridView.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            keywordGridView.Appearance.HorzLine.BackColor = Color.FromArgb(228, 228, 228);
            keywordGridView.Appearance.HorzLine.Options.UseBackColor = true;
            keywordGridView.Appearance.Row.Font = new Font("微软雅黑", 9.5F);
            keywordGridView.Appearance.Row.Options.UseFont = true;
            keywordGridView.Appearance.Row.Options.UseTextOptions = true;
            keywordGridView.Appearance.Row.TextOptions.HAlignment = HorzAlignment.Center;
            keywordGridView.Appearance.VertLine.BackColor = Color.Transparent;
            keywordGridView.Appearance.VertLine.Options.UseBackColor = true;
            keywordGridView.Appearance.ViewCaption.BackColor = Color.FromArgb(234, 235, 235);
            keywordGridView.Appearance.ViewCaption.BackColor2 = Color.FromArgb(234, 235, 235);
            keywordGridView.Appearance.ViewCaption.Options.UseBackColor = true;
            keywordGridView.Columns.AddRange(new GridColumn[] { colRowState_K, colCheckState_K, colPlan_K, colGroup_K, colKeyword_K, colMatchType_K, colKeywordStatus_K, colIsPause_K, colBid_K, colQuality_K, colAccessURL_K, colClick_K, colImpression_K, colConsume_K, colClickRate_K, colAveClickPrice_K });
            keywordGridView.FixedLineWidth = 1;
            keywordGridView.GridControl = keywordGridControl;
            keywordGridView.HorzScrollVisibility = ScrollVisibility.Always;
            keywordGridView.Name = "keywordGridView";
            keywordGridView.OptionsDetail.EnableMasterViewMode = false;
            keywordGridView.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.AlwaysEnabled;
            keywordGridView.OptionsFilter.AllowFilterEditor = false;
            keywordGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            keywordGridView.OptionsSelection.MultiSelect = true;
            keywordGridView.OptionsView.ColumnAutoWidth = false;
            keywordGridView.OptionsView.RowAutoHeight = true;
            keywordGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            keywordGridView.OptionsView.ShowGroupPanel = false;
            keywordGridView.OptionsView.ShowIndicator = false;
            keywordGridView.VertScrollVisibility = ScrollVisibility.Always;
            keywordGridView.SelectionChanged += KeywordGridView_SelectionChanged;
            keywordGridView.CustomDrawCell += KeywordGridView_CustomDrawCell;
            keywordGridView.DoubleClick += KeywordGridView_DoubleClick;
            // 
            // colRowState_K
            // 
            colRowState_K.ColumnEdit = cmbRowState_K;
            colRowState_K.FieldName = "RowState";
            colRowState_K.ImageAlignment = StringAlignment.Center;
            colRowState_K.Name = "colRowState_K";
            colRowState_K.OptionsColumn.AllowEdit = false;
            colRowState_K.OptionsColumn.AllowFocus = false;
            colRowState_K.OptionsColumn.AllowMove = false;
            colRowState_K.OptionsColumn.AllowSize = false;
            colRowState_K.OptionsColumn.AllowSort = DefaultBoolean.False;
            colRowState_K.OptionsColumn.ShowCaption = false;
            colRowState_K.Visible = true;
            colRowState_K.VisibleIndex = 0;
            colRowState_K.Width = 23;
            // 
            // cmbRowState_K
            // 
            cmbRowState_K.AutoHeight = false;
            cmbRowState_K.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            cmbRowState_K.Items.AddRange(new ImageComboBoxItem[] { new ImageComboBoxItem("", 1, 0), new ImageComboBoxItem("", 2, 1), new ImageComboBoxItem("", 3, 2) });
            cmbRowState_K.LargeImages = imageCollection_RowState;
            cmbRowState_K.Name = "cmbRowState_K";
            // 
            // imageCollection_RowState
            // 
            imageCollection_RowState.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection_RowState.ImageStream");
            imageCollection_RowState.Images.SetKeyName(0, "添加.png");
            imageCollection_RowState.Images.SetKeyName(1, "修改.png");
            imageCollection_RowState.Images.SetKeyName(2, "删除.png");
            imageCollection_RowState.Images.SetKeyName(3, "行格式错误.png");
            // 
            // colCheckState_K
            // 
            colCheckState_K.ColumnEdit = cmbCheckState_K;
            colCheckState_K.FieldName = "CheckState";
            colCheckState_K.Name = "colCheckState_K";
            colCheckState_K.OptionsColumn.AllowEdit = false;
            colCheckState_K.OptionsColumn.AllowFocus = false;
            colCheckState_K.OptionsColumn.AllowMove = false;
            colCheckState_K.OptionsColumn.AllowSize = false;
            colCheckState_K.OptionsColumn.AllowSort = DefaultBoolean.False;
            colCheckState_K.OptionsColumn.ShowCaption = false;
            colCheckState_K.Visible = true;
            colCheckState_K.VisibleIndex = 1;
            colCheckState_K.Width = 23;
            // 
            // cmbCheckState_K
            // 
            cmbCheckState_K.AutoHeight = false;
            cmbCheckState_K.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            cmbCheckState_K.Items.AddRange(new ImageComboBoxItem[] { new ImageComboBoxItem("", "0", -1), new ImageComboBoxItem("", "1", 3) });
            cmbCheckState_K.LargeImages = imageCollection_RowState;
            cmbCheckState_K.Name = "cmbCheckState_K";
            // 
            // colPlan_K
            // 
            colPlan_K.AppearanceCell.BackColor = Color.White;
            colPlan_K.AppearanceCell.BackColor2 = Color.White;
            colPlan_K.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colPlan_K.AppearanceCell.Options.UseFont = true;
            colPlan_K.AppearanceCell.Options.UseTextOptions = true;
            colPlan_K.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colPlan_K.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colPlan_K.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colPlan_K.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colPlan_K.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colPlan_K.AppearanceHeader.Options.UseBackColor = true;
            colPlan_K.AppearanceHeader.Options.UseFont = true;
            colPlan_K.AppearanceHeader.Options.UseForeColor = true;
            colPlan_K.AppearanceHeader.Options.UseTextOptions = true;
            colPlan_K.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colPlan_K.Caption = "推广计划名称";
            colPlan_K.FieldName = "des1";
            colPlan_K.MinWidth = 10;
            colPlan_K.Name = "colPlan_K";
            colPlan_K.OptionsColumn.AllowEdit = false;
            colPlan_K.OptionsColumn.AllowShowHide = false;
            colPlan_K.OptionsColumn.FixedWidth = true;
            colPlan_K.Visible = true;
            colPlan_K.VisibleIndex = 2;
            colPlan_K.Width = 100;
            // 
            // colGroup_K
            // 
            colGroup_K.AppearanceCell.BackColor = Color.White;
            colGroup_K.AppearanceCell.BackColor2 = Color.White;
            colGroup_K.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colGroup_K.AppearanceCell.Options.UseFont = true;
            colGroup_K.AppearanceCell.Options.UseTextOptions = true;
            colGroup_K.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colGroup_K.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colGroup_K.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colGroup_K.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colGroup_K.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colGroup_K.AppearanceHeader.Options.UseBackColor = true;
            colGroup_K.AppearanceHeader.Options.UseFont = true;
            colGroup_K.AppearanceHeader.Options.UseForeColor = true;
            colGroup_K.AppearanceHeader.Options.UseTextOptions = true;
            colGroup_K.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colGroup_K.Caption = "推广组名称";
            colGroup_K.FieldName = "des2";
            colGroup_K.MinWidth = 10;
            colGroup_K.Name = "colGroup_K";
            colGroup_K.OptionsColumn.AllowEdit = false;
            colGroup_K.OptionsColumn.AllowShowHide = false;
            colGroup_K.OptionsColumn.FixedWidth = true;
            colGroup_K.Visible = true;
            colGroup_K.VisibleIndex = 3;
            colGroup_K.Width = 100;
            // 
            // colKeyword_K
            // 
            colKeyword_K.AppearanceCell.BackColor = Color.White;
            colKeyword_K.AppearanceCell.BackColor2 = Color.White;
            colKeyword_K.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colKeyword_K.AppearanceCell.Options.UseFont = true;
            colKeyword_K.AppearanceCell.Options.UseTextOptions = true;
            colKeyword_K.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colKeyword_K.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colKeyword_K.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colKeyword_K.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colKeyword_K.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colKeyword_K.AppearanceHeader.Options.UseBackColor = true;
            colKeyword_K.AppearanceHeader.Options.UseFont = true;
            colKeyword_K.AppearanceHeader.Options.UseForeColor = true;
            colKeyword_K.AppearanceHeader.Options.UseTextOptions = true;
            colKeyword_K.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colKeyword_K.Caption = "关键词";
            colKeyword_K.FieldName = "des3";
            colKeyword_K.MinWidth = 10;
            colKeyword_K.Name = "colKeyword_K";
            colKeyword_K.OptionsColumn.AllowEdit = false;
            colKeyword_K.OptionsColumn.AllowShowHide = false;
            colKeyword_K.OptionsColumn.FixedWidth = true;
            colKeyword_K.Visible = true;
            colKeyword_K.VisibleIndex = 4;
            colKeyword_K.Width = 150;
            // 
            // colMatchType_K
            // 
            colMatchType_K.AppearanceCell.BackColor = Color.White;
            colMatchType_K.AppearanceCell.BackColor2 = Color.White;
            colMatchType_K.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colMatchType_K.AppearanceCell.Options.UseFont = true;
            colMatchType_K.AppearanceCell.Options.UseTextOptions = true;
            colMatchType_K.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colMatchType_K.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colMatchType_K.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colMatchType_K.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colMatchType_K.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colMatchType_K.AppearanceHeader.Options.UseBackColor = true;
            colMatchType_K.AppearanceHeader.Options.UseFont = true;
            colMatchType_K.AppearanceHeader.Options.UseForeColor = true;
            colMatchType_K.AppearanceHeader.Options.UseTextOptions = true;
            colMatchType_K.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colMatchType_K.Caption = "匹配方式";
            colMatchType_K.ColumnEdit = cmbMatchType_K;
            colMatchType_K.FieldName = "matchType";
            colMatchType_K.MinWidth = 10;
            colMatchType_K.Name = "colMatchType_K";
            colMatchType_K.OptionsColumn.AllowEdit = false;
            colMatchType_K.OptionsColumn.AllowShowHide = false;
            colMatchType_K.OptionsColumn.FixedWidth = true;
            colMatchType_K.Visible = true;
            colMatchType_K.VisibleIndex = 5;
            colMatchType_K.Width = 70;
            // 
            // cmbMatchType_K
            // 
            cmbMatchType_K.AutoHeight = false;
            cmbMatchType_K.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            cmbMatchType_K.Items.AddRange(new ImageComboBoxItem[] { new ImageComboBoxItem("广泛", "BROAD", -1), new ImageComboBoxItem("短语", "PHRASE", -1), new ImageComboBoxItem("精确", "EXACT", -1) });
            cmbMatchType_K.Name = "cmbMatchType_K";
            // 
            // colKeywordStatus_K
            // 
            colKeywordStatus_K.AppearanceCell.BackColor = Color.White;
            colKeywordStatus_K.AppearanceCell.BackColor2 = Color.White;
            colKeywordStatus_K.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colKeywordStatus_K.AppearanceCell.Options.UseFont = true;
            colKeywordStatus_K.AppearanceCell.Options.UseTextOptions = true;
            colKeywordStatus_K.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colKeywordStatus_K.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colKeywordStatus_K.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colKeywordStatus_K.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colKeywordStatus_K.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colKeywordStatus_K.AppearanceHeader.Options.UseBackColor = true;
            colKeywordStatus_K.AppearanceHeader.Options.UseFont = true;
            colKeywordStatus_K.AppearanceHeader.Options.UseForeColor = true;
            colKeywordStatus_K.AppearanceHeader.Options.UseTextOptions = true;
            colKeywordStatus_K.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colKeywordStatus_K.Caption = "状态";
            colKeywordStatus_K.FieldName = "status";
            colKeywordStatus_K.MinWidth = 10;
            colKeywordStatus_K.Name = "colKeywordStatus_K";
            colKeywordStatus_K.OptionsColumn.AllowEdit = false;
            colKeywordStatus_K.OptionsColumn.AllowShowHide = false;
            colKeywordStatus_K.OptionsColumn.FixedWidth = true;
            colKeywordStatus_K.Visible = true;
            colKeywordStatus_K.VisibleIndex = 6;
            colKeywordStatus_K.Width = 70;
            // 
            // colIsPause_K
            // 
            colIsPause_K.AppearanceCell.BackColor = Color.White;
            colIsPause_K.AppearanceCell.BackColor2 = Color.White;
            colIsPause_K.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colIsPause_K.AppearanceCell.Options.UseFont = true;
            colIsPause_K.AppearanceCell.Options.UseTextOptions = true;
            colIsPause_K.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colIsPause_K.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colIsPause_K.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colIsPause_K.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colIsPause_K.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colIsPause_K.AppearanceHeader.Options.UseBackColor = true;
            colIsPause_K.AppearanceHeader.Options.UseFont = true;
            colIsPause_K.AppearanceHeader.Options.UseForeColor = true;
            colIsPause_K.AppearanceHeader.Options.UseTextOptions = true;
            colIsPause_K.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colIsPause_K.Caption = "启用/暂停";
            colIsPause_K.ColumnEdit = cmbPause_K;
            colIsPause_K.FieldName = "pause";
            colIsPause_K.MinWidth = 10;
            colIsPause_K.Name = "colIsPause_K";
            colIsPause_K.OptionsColumn.AllowEdit = false;
            colIsPause_K.OptionsColumn.AllowShowHide = false;
            colIsPause_K.OptionsColumn.FixedWidth = true;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}
