using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TordaRex.Controls;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace TordaRex
{
    public partial class BidManageControl
    {
        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(BidManageControl));
            var styleFormatCondition1 = new StyleFormatCondition();
            var styleFormatCondition2 = new StyleFormatCondition();
            var styleFormatCondition3 = new StyleFormatCondition();
            var styleFormatCondition4 = new StyleFormatCondition();
            colBidResult = new BandedGridColumn();
            bidTabControl = new XtraTabControl();
            bidTabPage = new XtraTabPage();
            panelControl1 = new PanelControl();
            regionControl = new BidRegionControl();
            fetchRankInfoBtn = new SimpleButton();
            clearAllStrategyBtn = new SimpleButton();
            strategyFilterCbx = new ImageComboBoxEdit();
            dropDownButton = new DropDownButton();
            popupControlContainer = new DevExpress.XtraBars.PopupControlContainer(components);
            averageRankCE = new CheckEdit();
            barManager = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ctrCE = new CheckEdit();
            clicksCE = new CheckEdit();
            costCE = new CheckEdit();
            cpcCE = new CheckEdit();
            viewsCE = new CheckEdit();
            bidResultCE = new CheckEdit();
            maxBidCE = new CheckEdit();
            lastRankCE = new CheckEdit();
            lastBidCE = new CheckEdit();
            statusCE = new CheckEdit();
            matchtypeCE = new CheckEdit();
            unitCE = new CheckEdit();
            bidTargetCE = new CheckEdit();
            curRankCE = new CheckEdit();
            curBidCE = new CheckEdit();
            qualityCE = new CheckEdit();
            ispauseCE = new CheckEdit();
            keywordCE = new CheckEdit();
            planCE = new CheckEdit();
            renameSchemeLink = new HyperLinkEdit();
            schemeICBE = new ImageComboBoxEdit();
            deviceLbl = new Label();
            strategyGridControl = new GridControl();
            contextMenuStrip = new ContextMenuStrip(components);
            bidNowMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            latestRankMenuItem = new ToolStripMenuItem();
            rankSnapshotMenuItem = new ToolStripMenuItem();
            opHistoryMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            copyStrategyMenuItem = new ToolStripMenuItem();
            pasteStrategyMenuItem = new ToolStripMenuItem();
            delStrategyMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            copyKeywordMenuItem = new ToolStripMenuItem();
            copyWholeRowMenuItem = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            selectAllMenuItem = new ToolStripMenuItem();
            strategyGridView = new BandedGridView();
            bandState = new GridBand();
            colPlanName = new BandedGridColumn();
            colUnitName = new BandedGridColumn();
            colName = new BandedGridColumn();
            colMatchType = new BandedGridColumn();
            cmbMatchType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            colIsPause = new BandedGridColumn();
            colStatus = new BandedGridColumn();
            colQuality = new BandedGridColumn();
            cmbQuality = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            imageCollection_Quality = new DevExpress.Utils.ImageCollection(components);
            bandCost = new GridBand();
            colViews = new BandedGridColumn();
            colClicks = new BandedGridColumn();
            colCost = new BandedGridColumn();
            colCPC = new BandedGridColumn();
            colCTR = new BandedGridColumn();
            colAverageRank = new BandedGridColumn();
            bandDevice = new GridBand();
            colLastBid = new BandedGridColumn();
            colCurrentBid = new BandedGridColumn();
            colPriceRatio = new BandedGridColumn();
            colLastRankInfo = new BandedGridColumn();
            colCurrentRankInfo = new BandedGridColumn();
            colBidStrategyInfo = new BandedGridColumn();
            colMaxBid = new BandedGridColumn();
            bottomPanel = new Panel();
            rightPanel = new Panel();
            strategyControl = new StrategyControl();
            panelControl2 = new PanelControl();
            delStrategyBtn = new SimpleButton();
            saveStrategyBtn = new SimpleButton();
            bidNowBtn = new SimpleButton();
            bidIntentLabel = new Label();
            separator = new Label();
            keywordInfoPanel = new KeywordInfoPanel();
            topPanel = new PanelControl();
            accTabPage = new XtraTabPage();
            accountInfoControl = new AGEditor.Views.Controls.AccountInfoControl();
            ((ISupportInitialize)bidTabControl).BeginInit();
            bidTabControl.SuspendLayout();
            bidTabPage.SuspendLayout();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)strategyFilterCbx.Properties).BeginInit();
            ((ISupportInitialize)popupControlContainer).BeginInit();
            popupControlContainer.SuspendLayout();
            ((ISupportInitialize)averageRankCE.Properties).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)ctrCE.Properties).BeginInit();
            ((ISupportInitialize)clicksCE.Properties).BeginInit();
            ((ISupportInitialize)costCE.Properties).BeginInit();
            ((ISupportInitialize)cpcCE.Properties).BeginInit();
            ((ISupportInitialize)viewsCE.Properties).BeginInit();
            ((ISupportInitialize)bidResultCE.Properties).BeginInit();
            ((ISupportInitialize)maxBidCE.Properties).BeginInit();
            ((ISupportInitialize)lastRankCE.Properties).BeginInit();
            ((ISupportInitialize)lastBidCE.Properties).BeginInit();
            ((ISupportInitialize)statusCE.Properties).BeginInit();
            ((ISupportInitialize)matchtypeCE.Properties).BeginInit();
            ((ISupportInitialize)unitCE.Properties).BeginInit();
            ((ISupportInitialize)bidTargetCE.Properties).BeginInit();
            ((ISupportInitialize)curRankCE.Properties).BeginInit();
            ((ISupportInitialize)curBidCE.Properties).BeginInit();
            ((ISupportInitialize)qualityCE.Properties).BeginInit();
            ((ISupportInitialize)ispauseCE.Properties).BeginInit();
            ((ISupportInitialize)keywordCE.Properties).BeginInit();
            ((ISupportInitialize)planCE.Properties).BeginInit();
            ((ISupportInitialize)renameSchemeLink.Properties).BeginInit();
            ((ISupportInitialize)schemeICBE.Properties).BeginInit();
            ((ISupportInitialize)strategyGridControl).BeginInit();
            contextMenuStrip.SuspendLayout();
            ((ISupportInitialize)strategyGridView).BeginInit();
            ((ISupportInitialize)cmbMatchType).BeginInit();
            ((ISupportInitialize)cmbQuality).BeginInit();
            ((ISupportInitialize)imageCollection_Quality).BeginInit();
            bottomPanel.SuspendLayout();
            rightPanel.SuspendLayout();
            ((ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            ((ISupportInitialize)topPanel).BeginInit();
            accTabPage.SuspendLayout();
            SuspendLayout();
            // 
            // colBidResult
            // 
            colBidResult.AppearanceCell.BackColor = Color.White;
            colBidResult.AppearanceCell.BackColor2 = Color.White;
            colBidResult.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colBidResult.AppearanceCell.Options.UseFont = true;
            colBidResult.AppearanceCell.Options.UseTextOptions = true;
            colBidResult.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colBidResult.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colBidResult.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colBidResult.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colBidResult.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colBidResult.AppearanceHeader.Options.UseBackColor = true;
            colBidResult.AppearanceHeader.Options.UseFont = true;
            colBidResult.AppearanceHeader.Options.UseForeColor = true;
            colBidResult.AppearanceHeader.Options.UseTextOptions = true;
            colBidResult.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colBidResult.Caption = "竞价状态";
            colBidResult.FieldName = "BidStatus";
            colBidResult.MinWidth = 10;
            colBidResult.Name = "colBidResult";
            colBidResult.OptionsColumn.AllowEdit = false;
            colBidResult.OptionsColumn.AllowFocus = false;
            colBidResult.OptionsColumn.AllowShowHide = false;
            colBidResult.OptionsColumn.FixedWidth = true;
            colBidResult.Visible = true;
            colBidResult.Width = 156;
            // 
            // bidTabControl
            // 
            bidTabControl.AppearancePage.Header.Font = new Font("微软雅黑", 9.7F);
            bidTabControl.AppearancePage.Header.Options.UseFont = true;
            bidTabControl.AppearancePage.Header.Options.UseTextOptions = true;
            bidTabControl.AppearancePage.Header.TextOptions.HAlignment = HorzAlignment.Center;
            bidTabControl.Dock = DockStyle.Fill;
            bidTabControl.Location = new Point(0, 0);
            bidTabControl.Name = "bidTabControl";
            bidTabControl.SelectedTabPage = bidTabPage;
            bidTabControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            bidTabControl.Size = new Size(1050, 518);
            bidTabControl.TabIndex = 0;
            bidTabControl.TabPages.AddRange(new XtraTabPage[] {
            this.bidTabPage,
            this.accTabPage});
            bidTabControl.TabPageWidth = 108;
            bidTabControl.TabStop = false;
            bidTabControl.SelectedPageChanged += new TabPageChangedEventHandler(XtraTabControl_SelectedPageChanged);
            // 
            // bidTabPage
            // 
            bidTabPage.Controls.Add(panelControl1);
            bidTabPage.Controls.Add(popupControlContainer);
            bidTabPage.Controls.Add(strategyGridControl);
            bidTabPage.Controls.Add(bottomPanel);
            bidTabPage.Controls.Add(topPanel);
            bidTabPage.Name = "bidTabPage";
            bidTabPage.Size = new Size(1044, 484);
            bidTabPage.Text = "竞价";
            // 
            // panelControl1
            // 
            panelControl1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            panelControl1.Appearance.BackColor = Color.White;
            panelControl1.Appearance.Options.UseBackColor = true;
            panelControl1.BorderStyle = BorderStyles.NoBorder;
            panelControl1.Controls.Add(regionControl);
            panelControl1.Controls.Add(fetchRankInfoBtn);
            panelControl1.Controls.Add(clearAllStrategyBtn);
            panelControl1.Controls.Add(strategyFilterCbx);
            panelControl1.Controls.Add(dropDownButton);
            panelControl1.Controls.Add(renameSchemeLink);
            panelControl1.Controls.Add(schemeICBE);
            panelControl1.Controls.Add(deviceLbl);
            panelControl1.LookAndFeel.Style = LookAndFeelStyle.Flat;
            panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            panelControl1.Location = new Point(2, 3);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new Size(1039, 26);
            panelControl1.TabIndex = 149;
            // 
            // regionControl
            // 
            regionControl.BackColor = Color.White;
            regionControl.Dock = DockStyle.Right;
            regionControl.Location = new Point(490, 0);
            regionControl.Name = "regionControl";
            regionControl.RegionId = 0;
            regionControl.Scheme = (byte)0;
            regionControl.Size = new Size(144, 26);
            regionControl.TabIndex = 28;
            regionControl.RegionChanged += new System.EventHandler(bidRegionControl_RegionChanged);
            // 
            // fetchRankInfoBtn
            // 
            fetchRankInfoBtn.AllowFocus = false;
            fetchRankInfoBtn.Appearance.BackColor = Color.White;
            fetchRankInfoBtn.Appearance.Font = new Font("微软雅黑", 9.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            fetchRankInfoBtn.Appearance.ForeColor = SystemColors.ControlText;
            fetchRankInfoBtn.Appearance.Options.UseBackColor = true;
            fetchRankInfoBtn.Appearance.Options.UseFont = true;
            fetchRankInfoBtn.Appearance.Options.UseForeColor = true;
            fetchRankInfoBtn.ButtonStyle = BorderStyles.UltraFlat;
            fetchRankInfoBtn.Dock = DockStyle.Right;
            fetchRankInfoBtn.Image = (Image)resources.GetObject("fetchRankInfoBtn.Image");
            fetchRankInfoBtn.Location = new Point(634, 0);
            fetchRankInfoBtn.Name = "fetchRankInfoBtn";
            fetchRankInfoBtn.Size = new Size(85, 26);
            fetchRankInfoBtn.TabIndex = 29;
            fetchRankInfoBtn.Text = "获取排名";
            fetchRankInfoBtn.Click += new System.EventHandler(FetchRankInfoBtn_Click);
            // 
            // clearAllStrategyBtn
            // 
            clearAllStrategyBtn.AllowFocus = false;
            clearAllStrategyBtn.Appearance.BackColor = Color.White;
            clearAllStrategyBtn.Appearance.Font = new Font("微软雅黑", 9.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            clearAllStrategyBtn.Appearance.ForeColor = SystemColors.ControlText;
            clearAllStrategyBtn.Appearance.Options.UseBackColor = true;
            clearAllStrategyBtn.Appearance.Options.UseFont = true;
            clearAllStrategyBtn.Appearance.Options.UseForeColor = true;
            clearAllStrategyBtn.ButtonStyle = BorderStyles.UltraFlat;
            clearAllStrategyBtn.Dock = DockStyle.Right;
            clearAllStrategyBtn.Image = (Image)resources.GetObject("clearAllStrategyBtn.Image");
            clearAllStrategyBtn.Location = new Point(719, 0);
            clearAllStrategyBtn.Name = "clearAllStrategyBtn";
            clearAllStrategyBtn.Size = new Size(85, 26);
            clearAllStrategyBtn.TabIndex = 30;
            clearAllStrategyBtn.Text = "清空策略";
            clearAllStrategyBtn.Click += new System.EventHandler(ClearAllStrategyBtn_Click);
            // 
            // strategyFilterCbx
            // 
            strategyFilterCbx.Dock = DockStyle.Right;
            strategyFilterCbx.EditValue = @"0";
            strategyFilterCbx.Location = new Point(804, 0);
            strategyFilterCbx.Name = "strategyFilterCbx";
            strategyFilterCbx.Properties.AllowMouseWheel = false;
            strategyFilterCbx.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            strategyFilterCbx.Properties.Appearance.ForeColor = SystemColors.ControlText;
            strategyFilterCbx.Properties.Appearance.Options.UseFont = true;
            strategyFilterCbx.Properties.Appearance.Options.UseForeColor = true;
            strategyFilterCbx.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            strategyFilterCbx.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("显示全部关键词", "0", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("仅显示有策略的词", "1", -1)});
            strategyFilterCbx.Size = new Size(120, 26);
            strategyFilterCbx.TabIndex = 31;
            strategyFilterCbx.SelectedIndexChanged += new System.EventHandler(StategyFilterCbx_SelectedIndexChanged);
            // 
            // dropDownButton
            // 
            dropDownButton.AllowFocus = false;
            dropDownButton.Appearance.BackColor = Color.White;
            dropDownButton.Appearance.Font = new Font("微软雅黑", 9.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dropDownButton.Appearance.ForeColor = SystemColors.ControlText;
            dropDownButton.Appearance.Options.UseBackColor = true;
            dropDownButton.Appearance.Options.UseFont = true;
            dropDownButton.Appearance.Options.UseForeColor = true;
            dropDownButton.ButtonStyle = BorderStyles.UltraFlat;
            dropDownButton.Dock = DockStyle.Right;
            dropDownButton.DropDownArrowStyle = DropDownArrowStyle.Show;
            dropDownButton.DropDownControl = popupControlContainer;
            dropDownButton.Image = (Image)resources.GetObject("dropDownButton.Image");
            dropDownButton.Location = new Point(924, 0);
            dropDownButton.MenuManager = barManager;
            dropDownButton.Name = "dropDownButton";
            dropDownButton.Size = new Size(115, 26);
            dropDownButton.TabIndex = 32;
            dropDownButton.Text = "自定义显示列";
            // 
            // popupControlContainer
            // 
            popupControlContainer.Appearance.BackColor = Color.White;
            popupControlContainer.Appearance.Options.UseBackColor = true;
            popupControlContainer.BorderStyle = BorderStyles.NoBorder;
            popupControlContainer.Controls.Add(averageRankCE);
            popupControlContainer.Controls.Add(ctrCE);
            popupControlContainer.Controls.Add(clicksCE);
            popupControlContainer.Controls.Add(costCE);
            popupControlContainer.Controls.Add(cpcCE);
            popupControlContainer.Controls.Add(viewsCE);
            popupControlContainer.Controls.Add(bidResultCE);
            popupControlContainer.Controls.Add(maxBidCE);
            popupControlContainer.Controls.Add(lastRankCE);
            popupControlContainer.Controls.Add(lastBidCE);
            popupControlContainer.Controls.Add(statusCE);
            popupControlContainer.Controls.Add(matchtypeCE);
            popupControlContainer.Controls.Add(unitCE);
            popupControlContainer.Controls.Add(bidTargetCE);
            popupControlContainer.Controls.Add(curRankCE);
            popupControlContainer.Controls.Add(curBidCE);
            popupControlContainer.Controls.Add(qualityCE);
            popupControlContainer.Controls.Add(ispauseCE);
            popupControlContainer.Controls.Add(keywordCE);
            popupControlContainer.Controls.Add(planCE);
            popupControlContainer.Location = new Point(401, 113);
            popupControlContainer.Manager = barManager;
            popupControlContainer.Name = "popupControlContainer";
            popupControlContainer.Size = new Size(201, 246);
            popupControlContainer.TabIndex = 148;
            popupControlContainer.Visible = false;
            // 
            // averageRankCE
            // 
            averageRankCE.EditValue = true;
            averageRankCE.Location = new Point(116, 51);
            averageRankCE.MenuManager = barManager;
            averageRankCE.Name = "averageRankCE";
            averageRankCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            averageRankCE.Properties.Appearance.Options.UseFont = true;
            averageRankCE.Properties.AutoWidth = true;
            averageRankCE.Properties.Caption = "平均排名";
            averageRankCE.Size = new Size(78, 24);
            averageRankCE.TabIndex = 21;
            averageRankCE.Tag = "averagerank";
            averageRankCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(1050, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 518);
            barDockControlBottom.Size = new Size(1050, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Size = new Size(0, 518);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(1050, 0);
            barDockControlRight.Size = new Size(0, 518);
            // 
            // ctrCE
            // 
            ctrCE.EditValue = true;
            ctrCE.Location = new Point(116, 28);
            ctrCE.MenuManager = barManager;
            ctrCE.Name = "ctrCE";
            ctrCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            ctrCE.Properties.Appearance.Options.UseFont = true;
            ctrCE.Properties.AutoWidth = true;
            ctrCE.Properties.Caption = "CTR";
            ctrCE.Size = new Size(46, 23);
            ctrCE.TabIndex = 20;
            ctrCE.Tag = "ctr";
            ctrCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // clicksCE
            // 
            clicksCE.EditValue = true;
            clicksCE.Location = new Point(5, 196);
            clicksCE.MenuManager = barManager;
            clicksCE.Name = "clicksCE";
            clicksCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            clicksCE.Properties.Appearance.Options.UseFont = true;
            clicksCE.Properties.AutoWidth = true;
            clicksCE.Properties.Caption = "点击";
            clicksCE.Size = new Size(50, 24);
            clicksCE.TabIndex = 19;
            clicksCE.Tag = "clicks";
            clicksCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // costCE
            // 
            costCE.EditValue = true;
            costCE.Location = new Point(5, 220);
            costCE.MenuManager = barManager;
            costCE.Name = "costCE";
            costCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            costCE.Properties.Appearance.Options.UseFont = true;
            costCE.Properties.AutoWidth = true;
            costCE.Properties.Caption = "消费";
            costCE.Size = new Size(50, 24);
            costCE.TabIndex = 18;
            costCE.Tag = "cost";
            costCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // cpcCE
            // 
            cpcCE.EditValue = true;
            cpcCE.Location = new Point(116, 5);
            cpcCE.MenuManager = barManager;
            cpcCE.Name = "cpcCE";
            cpcCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            cpcCE.Properties.Appearance.Options.UseFont = true;
            cpcCE.Properties.AutoWidth = true;
            cpcCE.Properties.Caption = "CPC";
            cpcCE.Size = new Size(48, 23);
            cpcCE.TabIndex = 17;
            cpcCE.Tag = "cpc";
            cpcCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // viewsCE
            // 
            viewsCE.EditValue = true;
            viewsCE.Location = new Point(5, 172);
            viewsCE.MenuManager = barManager;
            viewsCE.Name = "viewsCE";
            viewsCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            viewsCE.Properties.Appearance.Options.UseFont = true;
            viewsCE.Properties.AutoWidth = true;
            viewsCE.Properties.Caption = "展示";
            viewsCE.Size = new Size(50, 24);
            viewsCE.TabIndex = 16;
            viewsCE.Tag = "views";
            viewsCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // bidResultCE
            // 
            bidResultCE.EditValue = true;
            bidResultCE.Enabled = false;
            bidResultCE.Location = new Point(116, 219);
            bidResultCE.MenuManager = barManager;
            bidResultCE.Name = "bidResultCE";
            bidResultCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            bidResultCE.Properties.Appearance.Options.UseFont = true;
            bidResultCE.Properties.AutoWidth = true;
            bidResultCE.Properties.Caption = "竞价状态";
            bidResultCE.Size = new Size(78, 24);
            bidResultCE.TabIndex = 15;
            bidResultCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // maxBidCE
            // 
            maxBidCE.EditValue = true;
            maxBidCE.Enabled = false;
            maxBidCE.Location = new Point(116, 195);
            maxBidCE.MenuManager = barManager;
            maxBidCE.Name = "maxBidCE";
            maxBidCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            maxBidCE.Properties.Appearance.Options.UseFont = true;
            maxBidCE.Properties.AutoWidth = true;
            maxBidCE.Properties.Caption = "最高限价";
            maxBidCE.Size = new Size(78, 24);
            maxBidCE.TabIndex = 13;
            maxBidCE.Tag = "";
            maxBidCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // lastRankCE
            // 
            lastRankCE.EditValue = true;
            lastRankCE.Enabled = false;
            lastRankCE.Location = new Point(116, 123);
            lastRankCE.MenuManager = barManager;
            lastRankCE.Name = "lastRankCE";
            lastRankCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            lastRankCE.Properties.Appearance.Options.UseFont = true;
            lastRankCE.Properties.AutoWidth = true;
            lastRankCE.Properties.Caption = "原排名";
            lastRankCE.Size = new Size(64, 24);
            lastRankCE.TabIndex = 11;
            lastRankCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // lastBidCE
            // 
            lastBidCE.EditValue = true;
            lastBidCE.Enabled = false;
            lastBidCE.Location = new Point(116, 75);
            lastBidCE.MenuManager = barManager;
            lastBidCE.Name = "lastBidCE";
            lastBidCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            lastBidCE.Properties.Appearance.Options.UseFont = true;
            lastBidCE.Properties.AutoWidth = true;
            lastBidCE.Properties.Caption = "原价";
            lastBidCE.Size = new Size(50, 24);
            lastBidCE.TabIndex = 10;
            lastBidCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // statusCE
            // 
            statusCE.EditValue = true;
            statusCE.Location = new Point(5, 124);
            statusCE.MenuManager = barManager;
            statusCE.Name = "statusCE";
            statusCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            statusCE.Properties.Appearance.Options.UseFont = true;
            statusCE.Properties.AutoWidth = true;
            statusCE.Properties.Caption = "状态";
            statusCE.Size = new Size(50, 24);
            statusCE.TabIndex = 9;
            statusCE.Tag = "status";
            statusCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // matchtypeCE
            // 
            matchtypeCE.EditValue = true;
            matchtypeCE.Enabled = false;
            matchtypeCE.Location = new Point(5, 76);
            matchtypeCE.MenuManager = barManager;
            matchtypeCE.Name = "matchtypeCE";
            matchtypeCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            matchtypeCE.Properties.Appearance.Options.UseFont = true;
            matchtypeCE.Properties.AutoWidth = true;
            matchtypeCE.Properties.Caption = "匹配方式";
            matchtypeCE.Size = new Size(78, 24);
            matchtypeCE.TabIndex = 8;
            matchtypeCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // unitCE
            // 
            unitCE.Location = new Point(5, 28);
            unitCE.MenuManager = barManager;
            unitCE.Name = "unitCE";
            unitCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            unitCE.Properties.Appearance.Options.UseFont = true;
            unitCE.Properties.AutoWidth = true;
            unitCE.Properties.Caption = "推广单元";
            unitCE.Size = new Size(78, 24);
            unitCE.TabIndex = 7;
            unitCE.Tag = "unit";
            unitCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // bidTargetCE
            // 
            bidTargetCE.EditValue = true;
            bidTargetCE.Enabled = false;
            bidTargetCE.Location = new Point(116, 171);
            bidTargetCE.MenuManager = barManager;
            bidTargetCE.Name = "bidTargetCE";
            bidTargetCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            bidTargetCE.Properties.Appearance.Options.UseFont = true;
            bidTargetCE.Properties.AutoWidth = true;
            bidTargetCE.Properties.Caption = "竞价目标";
            bidTargetCE.Size = new Size(78, 24);
            bidTargetCE.TabIndex = 6;
            bidTargetCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // curRankCE
            // 
            curRankCE.EditValue = true;
            curRankCE.Enabled = false;
            curRankCE.Location = new Point(116, 147);
            curRankCE.MenuManager = barManager;
            curRankCE.Name = "curRankCE";
            curRankCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            curRankCE.Properties.Appearance.Options.UseFont = true;
            curRankCE.Properties.AutoWidth = true;
            curRankCE.Properties.Caption = "现排名";
            curRankCE.Size = new Size(64, 24);
            curRankCE.TabIndex = 5;
            curRankCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // curBidCE
            // 
            curBidCE.EditValue = true;
            curBidCE.Enabled = false;
            curBidCE.Location = new Point(116, 99);
            curBidCE.MenuManager = barManager;
            curBidCE.Name = "curBidCE";
            curBidCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            curBidCE.Properties.Appearance.Options.UseFont = true;
            curBidCE.Properties.AutoWidth = true;
            curBidCE.Properties.Caption = "现价";
            curBidCE.Size = new Size(50, 24);
            curBidCE.TabIndex = 4;
            curBidCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // qualityCE
            // 
            qualityCE.EditValue = true;
            qualityCE.Location = new Point(5, 148);
            qualityCE.MenuManager = barManager;
            qualityCE.Name = "qualityCE";
            qualityCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            qualityCE.Properties.Appearance.Options.UseFont = true;
            qualityCE.Properties.AutoWidth = true;
            qualityCE.Properties.Caption = "质量度";
            qualityCE.Size = new Size(64, 24);
            qualityCE.TabIndex = 3;
            qualityCE.Tag = "quality";
            qualityCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // ispauseCE
            // 
            ispauseCE.EditValue = true;
            ispauseCE.Location = new Point(5, 100);
            ispauseCE.MenuManager = barManager;
            ispauseCE.Name = "ispauseCE";
            ispauseCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            ispauseCE.Properties.Appearance.Options.UseFont = true;
            ispauseCE.Properties.AutoWidth = true;
            ispauseCE.Properties.Caption = "启用/暂停";
            ispauseCE.Size = new Size(84, 24);
            ispauseCE.TabIndex = 2;
            ispauseCE.Tag = "ispause";
            ispauseCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // keywordCE
            // 
            keywordCE.EditValue = true;
            keywordCE.Enabled = false;
            keywordCE.Location = new Point(5, 52);
            keywordCE.MenuManager = barManager;
            keywordCE.Name = "keywordCE";
            keywordCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            keywordCE.Properties.Appearance.Options.UseFont = true;
            keywordCE.Properties.AutoWidth = true;
            keywordCE.Properties.Caption = "关键词";
            keywordCE.Size = new Size(64, 24);
            keywordCE.TabIndex = 1;
            keywordCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // planCE
            // 
            planCE.Location = new Point(5, 4);
            planCE.MenuManager = barManager;
            planCE.Name = "planCE";
            planCE.Properties.Appearance.Font = new Font("微软雅黑", 10F);
            planCE.Properties.Appearance.Options.UseFont = true;
            planCE.Properties.AutoWidth = true;
            planCE.Properties.Caption = "推广计划";
            planCE.Size = new Size(78, 24);
            planCE.TabIndex = 0;
            planCE.Tag = "plan";
            planCE.CheckedChanged += new System.EventHandler(CustomColumnsChanged);
            // 
            // renameSchemeLink
            // 
            renameSchemeLink.Dock = DockStyle.Left;
            renameSchemeLink.EditValue = "重命名";
            renameSchemeLink.Location = new Point(187, 0); 
            renameSchemeLink.Name = "renameSchemeLink";
            renameSchemeLink.Properties.Appearance.Font = new Font("微软雅黑", 9.75F);
            renameSchemeLink.Properties.Appearance.Options.UseFont = true;
            renameSchemeLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            renameSchemeLink.Size = new Size(50, 24);
            renameSchemeLink.TabIndex = 22;
            renameSchemeLink.Visible = false;
            renameSchemeLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(RenameSchemeLink_OpenLink);
            // 
            // schemeICBE
            // 
            schemeICBE.Dock = DockStyle.Left;
            schemeICBE.Location = new Point(42, 0);
            schemeICBE.Name = "schemeICBE";
            schemeICBE.Properties.AllowFocused = false;
            schemeICBE.Properties.AllowMouseWheel = false;
            schemeICBE.Properties.Appearance.Font = new Font("微软雅黑", 9.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            schemeICBE.Properties.Appearance.ForeColor = SystemColors.ControlText;
            schemeICBE.Properties.Appearance.Options.UseFont = true;
            schemeICBE.Properties.Appearance.Options.UseForeColor = true;
            schemeICBE.Properties.AppearanceDropDown.Font = new Font("微软雅黑", 9.25F);
            var colorDrop = Color.FromArgb(101, 107, 122);

            schemeICBE.Properties.AppearanceDropDown.ForeColor = colorDrop;
            schemeICBE.Properties.AppearanceDropDown.Options.UseFont = true;
            schemeICBE.Properties.AppearanceDropDown.Options.UseForeColor = true;
            schemeICBE.Properties.AppearanceFocused.Font = new Font("微软雅黑", 9.25F);

            schemeICBE.Properties.AppearanceFocused.ForeColor = colorDrop;
            schemeICBE.Properties.AppearanceFocused.Options.UseFont = true;
            schemeICBE.Properties.AppearanceFocused.Options.UseForeColor = true;
            schemeICBE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            schemeICBE.ShowToolTips = false;
            schemeICBE.Size = new Size(145, 24);
            schemeICBE.TabIndex = 21;
            // 
            // deviceLbl
            // 
            deviceLbl.AutoSize = true;
            deviceLbl.Dock = DockStyle.Left;
            deviceLbl.Font = new Font("微软雅黑", 9.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            deviceLbl.ForeColor = SystemColors.ControlText;
            deviceLbl.Location = new Point(0, 0);
            deviceLbl.Margin = new Padding(0);
            deviceLbl.Name = "deviceLbl";
            deviceLbl.Padding = new Padding(0, 3, 0, 0);
            deviceLbl.Size = new Size(42, 22);
            deviceLbl.TabIndex = 20;
            deviceLbl.Text = @"PC端:";
            // 
            // strategyGridControl
            // 
            strategyGridControl.ContextMenuStrip = contextMenuStrip;
            strategyGridControl.Dock = DockStyle.Fill;
            strategyGridControl.Font = new Font("微软雅黑", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            strategyGridControl.Location = new Point(0, 30);
            strategyGridControl.MainView = strategyGridView;
            strategyGridControl.Margin = new Padding(0);
            strategyGridControl.Name = "strategyGridControl";
            strategyGridControl.RepositoryItems.AddRange(new RepositoryItem[] {
            cmbQuality,
            cmbMatchType});
            strategyGridControl.Size = new Size(1044, 301);
            strategyGridControl.TabIndex = 30;
            strategyGridControl.Tag = "";
            strategyGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            strategyGridView});
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.BackColor = Color.White;
            contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            bidNowMenuItem,
            toolStripSeparator1,
            latestRankMenuItem,
            rankSnapshotMenuItem,
            opHistoryMenuItem,
            toolStripSeparator2,
            copyStrategyMenuItem,
            pasteStrategyMenuItem,
            delStrategyMenuItem,
            toolStripSeparator3,
            copyKeywordMenuItem,
            copyWholeRowMenuItem,
            toolStripSeparator4,
            selectAllMenuItem});
            contextMenuStrip.Name = "contextMenuStrip";
            contextMenuStrip.Size = new Size(149, 248);
            contextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(ContextMenuStrip_ItemClicked);
            // 
            // bidNowMenuItem
            // 
            bidNowMenuItem.Image = (Image)resources.GetObject("bidNowMenuItem.Image");
            bidNowMenuItem.Name = "bidNowMenuItem";
            bidNowMenuItem.Size = new Size(148, 22);
            bidNowMenuItem.Text = @"立即竞价";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(145, 6);
            // 
            // latestRankMenuItem
            // 
            latestRankMenuItem.Image = (Image)resources.GetObject("latestRankMenuItem.Image");
            latestRankMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            latestRankMenuItem.Name = "latestRankMenuItem";
            latestRankMenuItem.Size = new Size(148, 22);
            latestRankMenuItem.Text = @"查看最新排名";
            // 
            // rankSnapshotMenuItem
            // 
            rankSnapshotMenuItem.Image = (Image)resources.GetObject("rankSnapshotMenuItem.Image");
            rankSnapshotMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            rankSnapshotMenuItem.Name = "rankSnapshotMenuItem";
            rankSnapshotMenuItem.Size = new Size(148, 22);
            rankSnapshotMenuItem.Text = @"查看排名快照";
            rankSnapshotMenuItem.Visible = false;
            // 
            // opHistoryMenuItem
            // 
            opHistoryMenuItem.Image = (Image)resources.GetObject("opHistoryMenuItem.Image");
            opHistoryMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            opHistoryMenuItem.Name = "opHistoryMenuItem";
            opHistoryMenuItem.Size = new Size(148, 22);
            opHistoryMenuItem.Text = @"查看操作历史";
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(145, 6);
            // 
            // copyStrategyMenuItem
            // 
            copyStrategyMenuItem.Image = (Image)resources.GetObject("copyStrategyMenuItem.Image");
            copyStrategyMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            copyStrategyMenuItem.Name = "copyStrategyMenuItem";
            copyStrategyMenuItem.Size = new Size(148, 22);
            copyStrategyMenuItem.Text = @"复制策略";
            // 
            // pasteStrategyMenuItem
            // 
            pasteStrategyMenuItem.Image = (Image)resources.GetObject("pasteStrategyMenuItem.Image");
            pasteStrategyMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            pasteStrategyMenuItem.Name = "pasteStrategyMenuItem";
            pasteStrategyMenuItem.Size = new Size(148, 22);
            pasteStrategyMenuItem.Text = @"粘贴策略";
            // 
            // delStrategyMenuItem
            // 
            delStrategyMenuItem.Image = (Image)resources.GetObject("delStrategyMenuItem.Image");
            delStrategyMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            delStrategyMenuItem.Name = "delStrategyMenuItem";
            delStrategyMenuItem.Size = new Size(148, 22);
            delStrategyMenuItem.Text = @"删除策略";
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(145, 6);
            // 
            // copyKeywordMenuItem
            // 
            copyKeywordMenuItem.Image = (Image)resources.GetObject("copyKeywordMenuItem.Image");
            copyKeywordMenuItem.Name = "copyKeywordMenuItem";
            copyKeywordMenuItem.Size = new Size(148, 22);
            copyKeywordMenuItem.Text = @"复制关键词";
            // 
            // copyWholeRowMenuItem
            // 
            copyWholeRowMenuItem.Image = (Image)resources.GetObject("copyWholeRowMenuItem.Image");
            copyWholeRowMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            copyWholeRowMenuItem.Name = "copyWholeRowMenuItem";
            copyWholeRowMenuItem.Size = new Size(148, 22);
            copyWholeRowMenuItem.Text = @"复制整行";
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(145, 6);
            // 
            // selectAllMenuItem
            // 
            selectAllMenuItem.Image = (Image)resources.GetObject("selectAllMenuItem.Image");
            selectAllMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            selectAllMenuItem.Name = "selectAllMenuItem";
            selectAllMenuItem.Size = new Size(148, 22);
            selectAllMenuItem.Text = @"全选";
            // 
            // strategyGridView
            // 
            strategyGridView.Appearance.EvenRow.BackColor = Color.FromArgb(251, 251, 251);
            strategyGridView.Appearance.EvenRow.BackColor2 = Color.FromArgb(251, 251, 251);
            strategyGridView.Appearance.EvenRow.Options.UseBackColor = true;
            strategyGridView.Appearance.FocusedCell.BackColor = Color.FromArgb(163, 189, 227);
            strategyGridView.Appearance.FocusedCell.Options.UseBackColor = true;
            strategyGridView.Appearance.FocusedRow.BackColor = Color.FromArgb(163, 189, 227);
            strategyGridView.Appearance.FocusedRow.BorderColor = Color.FromArgb(163, 189, 227);
            strategyGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            strategyGridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            strategyGridView.Appearance.HeaderPanel.BackColor = Color.FromArgb(234, 235, 235);
            strategyGridView.Appearance.HeaderPanel.BackColor2 = Color.FromArgb(234, 235, 235);
            strategyGridView.Appearance.HeaderPanel.Font = new Font("微软雅黑", 10F);
            strategyGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            strategyGridView.Appearance.HeaderPanel.Options.UseFont = true;
            strategyGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            strategyGridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Near;
            strategyGridView.Appearance.HideSelectionRow.BackColor = Color.FromArgb(163, 189, 227);
            strategyGridView.Appearance.HideSelectionRow.BorderColor = Color.FromArgb(163, 189, 227);
            strategyGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            strategyGridView.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            strategyGridView.Appearance.HorzLine.BackColor = Color.FromArgb(228, 228, 228);
            strategyGridView.Appearance.HorzLine.Options.UseBackColor = true;
            strategyGridView.Appearance.Row.Font = new Font("微软雅黑", 9.5F);
            strategyGridView.Appearance.Row.Options.UseFont = true;
            strategyGridView.Appearance.Row.Options.UseTextOptions = true;
            strategyGridView.Appearance.Row.TextOptions.HAlignment = HorzAlignment.Center;
            strategyGridView.Appearance.SelectedRow.BackColor = Color.FromArgb(163, 189, 227);
            strategyGridView.Appearance.SelectedRow.BorderColor = Color.FromArgb(163, 189, 227);
            strategyGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            strategyGridView.Appearance.SelectedRow.Options.UseBorderColor = true;
            strategyGridView.Appearance.VertLine.BackColor = Color.Transparent;
            strategyGridView.Appearance.VertLine.Options.UseBackColor = true;
            strategyGridView.Appearance.ViewCaption.BackColor = Color.FromArgb(234, 235, 235);
            strategyGridView.Appearance.ViewCaption.BackColor2 = Color.FromArgb(234, 235, 235);
            strategyGridView.Appearance.ViewCaption.Options.UseBackColor = true;
            strategyGridView.BandPanelRowHeight = 24;
            strategyGridView.Bands.AddRange(new GridBand[] {
            bandState,
            bandCost,
            bandDevice});
            strategyGridView.Columns.AddRange(new BandedGridColumn[] {
            colPlanName,
            colUnitName,
            colName,
            colMatchType,
            colIsPause,
            colStatus,
            colQuality,
            colLastBid,
            colCurrentBid,
            colLastRankInfo,
            colCurrentRankInfo,
            colBidStrategyInfo,
            colMaxBid,
            colBidResult,
            colClicks,
            colViews,
            colCost,
            colCPC,
            colCTR,
            colAverageRank,
            colPriceRatio });
            // 
            // StyleFormatCondition
            // 
            styleFormatCondition1.Appearance.BackColor = Color.FromArgb(1, 152, 117);
            styleFormatCondition1.Appearance.ForeColor = Color.White;
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Column = colBidResult;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition1.Expression = "[BidStatus] == '已达目标'";
            // 
            // StyleFormatCondition
            // 
            styleFormatCondition2.Appearance.BackColor = Color.FromArgb(161, 161, 161);
            styleFormatCondition2.Appearance.ForeColor = Color.White;
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.Column = colBidResult;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition2.Expression = "[BidStatus] == '无广告位，建议调整竞价目标后再执行。'";
            // 
            // StyleFormatCondition
            // 
            styleFormatCondition3.Appearance.ForeColor = Color.Blue;
            styleFormatCondition3.Appearance.Options.UseForeColor = true;
            styleFormatCondition3.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition3.Expression = "BidStatus == '待竞价'";
            // 
            // StyleFormatCondition
            // 
            styleFormatCondition4.Appearance.ForeColor = Color.Gray;
            styleFormatCondition4.Appearance.Options.UseForeColor = true;
            styleFormatCondition4.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition4.Expression = "BidStatus == '该关键词不支持竞价'";
            strategyGridView.FormatConditions.AddRange(new StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2,
            styleFormatCondition3,
            styleFormatCondition4});
            strategyGridView.GridControl = strategyGridControl;
            strategyGridView.HorzScrollVisibility = ScrollVisibility.Always;
            strategyGridView.Name = "strategyGridView";
            strategyGridView.OptionsDetail.EnableMasterViewMode = false;
            strategyGridView.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.AlwaysEnabled;
            strategyGridView.OptionsFilter.AllowFilterEditor = false;
            strategyGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            strategyGridView.OptionsSelection.MultiSelect = true;
            strategyGridView.OptionsView.ColumnAutoWidth = false;
            strategyGridView.OptionsView.EnableAppearanceEvenRow = true;
            strategyGridView.OptionsView.RowAutoHeight = true;
            strategyGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            strategyGridView.OptionsView.ShowGroupPanel = false;
            strategyGridView.OptionsView.ShowIndicator = false;
            strategyGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(StrategyGridView_CustomUnboundColumnData);
            strategyGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(StrategyGridView_SelectionChanged);
            strategyGridView.MouseMove += new MouseEventHandler(GridView_MouseMove);
            strategyGridView.MouseUp += new MouseEventHandler(GridView_MouseUp);
            strategyGridView.MouseDown += new MouseEventHandler(GridView_MouseDown);
            strategyGridView.PopupMenuShowing += new PopupMenuShowingEventHandler(StrategyGridView_PopupMenuShowing);
            // 
            // bandState
            // 
            bandState.AppearanceHeader.Font = new Font("微软雅黑", 9.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            bandState.AppearanceHeader.Options.UseFont = true;
            bandState.AppearanceHeader.Options.UseTextOptions = true;
            bandState.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            bandState.Caption = "状态";
            bandState.Columns.Add(colPlanName);
            bandState.Columns.Add(colUnitName);
            bandState.Columns.Add(colName);
            bandState.Columns.Add(colMatchType);
            bandState.Columns.Add(colIsPause);
            bandState.Columns.Add(colStatus);
            bandState.Columns.Add(colQuality);
            bandState.Fixed = FixedStyle.Left;
            bandState.Name = "bandState";
            bandState.Width = 393;
            // 
            // colPlanName
            // 
            colPlanName.AppearanceCell.BackColor = Color.White;
            colPlanName.AppearanceCell.BackColor2 = Color.White;
            colPlanName.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colPlanName.AppearanceCell.Options.UseFont = true;
            colPlanName.AppearanceCell.Options.UseTextOptions = true;
            colPlanName.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colPlanName.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colPlanName.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colPlanName.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colPlanName.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colPlanName.AppearanceHeader.Options.UseBackColor = true;
            colPlanName.AppearanceHeader.Options.UseFont = true;
            colPlanName.AppearanceHeader.Options.UseForeColor = true;
            colPlanName.AppearanceHeader.Options.UseTextOptions = true;
            colPlanName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colPlanName.Caption = "推广计划";
            colPlanName.FieldName = "PlanName";
            colPlanName.MinWidth = 10;
            colPlanName.Name = "colPlanName";
            colPlanName.OptionsColumn.AllowEdit = false;
            colPlanName.OptionsColumn.AllowFocus = false;
            colPlanName.OptionsColumn.AllowShowHide = false;
            colPlanName.OptionsColumn.FixedWidth = true;
            colPlanName.Width = 80;
            // 
            // colUnitName
            // 
            colUnitName.AppearanceCell.BackColor = Color.White;
            colUnitName.AppearanceCell.BackColor2 = Color.White;
            colUnitName.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colUnitName.AppearanceCell.Options.UseFont = true;
            colUnitName.AppearanceCell.Options.UseTextOptions = true;
            colUnitName.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colUnitName.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colUnitName.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colUnitName.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colUnitName.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colUnitName.AppearanceHeader.Options.UseBackColor = true;
            colUnitName.AppearanceHeader.Options.UseFont = true;
            colUnitName.AppearanceHeader.Options.UseForeColor = true;
            colUnitName.AppearanceHeader.Options.UseTextOptions = true;
            colUnitName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colUnitName.Caption = "推广单元";
            colUnitName.FieldName = "UnitName";
            colUnitName.MinWidth = 10;
            colUnitName.Name = "colUnitName";
            colUnitName.OptionsColumn.AllowEdit = false;
            colUnitName.OptionsColumn.AllowFocus = false;
            colUnitName.OptionsColumn.AllowShowHide = false;
            colUnitName.OptionsColumn.FixedWidth = true;
            colUnitName.Width = 80;
            // 
            // colName
            // 
            colName.AppearanceCell.BackColor = Color.White;
            colName.AppearanceCell.BackColor2 = Color.White;
            colName.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colName.AppearanceCell.Options.UseFont = true;
            colName.AppearanceCell.Options.UseTextOptions = true;
            colName.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colName.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colName.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colName.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colName.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colName.AppearanceHeader.Options.UseBackColor = true;
            colName.AppearanceHeader.Options.UseFont = true;
            colName.AppearanceHeader.Options.UseForeColor = true;
            colName.AppearanceHeader.Options.UseTextOptions = true;
            colName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colName.Caption = "关键词";
            colName.FieldName = "KeywordName";
            colName.MinWidth = 10;
            colName.Name = "colName";
            colName.OptionsColumn.AllowEdit = false;
            colName.OptionsColumn.AllowFocus = false;
            colName.OptionsColumn.AllowShowHide = false;
            colName.OptionsColumn.FixedWidth = true;
            colName.Visible = true;
            colName.Width = 115;
            // 
            // colMatchType
            // 
            colMatchType.AppearanceCell.BackColor = Color.White;
            colMatchType.AppearanceCell.BackColor2 = Color.White;
            colMatchType.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colMatchType.AppearanceCell.Options.UseFont = true;
            colMatchType.AppearanceCell.Options.UseTextOptions = true;
            colMatchType.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colMatchType.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colMatchType.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colMatchType.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colMatchType.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colMatchType.AppearanceHeader.Options.UseBackColor = true;
            colMatchType.AppearanceHeader.Options.UseFont = true;
            colMatchType.AppearanceHeader.Options.UseForeColor = true;
            colMatchType.AppearanceHeader.Options.UseTextOptions = true;
            colMatchType.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colMatchType.Caption = "匹配方式";
            colMatchType.ColumnEdit = cmbMatchType;
            colMatchType.FieldName = "MatchType";
            colMatchType.MinWidth = 10;
            colMatchType.Name = "colMatchType";
            colMatchType.OptionsColumn.AllowEdit = false;
            colMatchType.OptionsColumn.AllowFocus = false;
            colMatchType.OptionsColumn.AllowMove = false;
            colMatchType.OptionsColumn.AllowShowHide = false;
            colMatchType.OptionsColumn.AllowSize = false;
            colMatchType.OptionsColumn.FixedWidth = true;
            colMatchType.Visible = true;
            colMatchType.Width = 72;
            // 
            // cmbMatchType
            // 
            cmbMatchType.AutoHeight = false;
            cmbMatchType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cmbMatchType.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("广泛", "BROAD", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("短语", "PHRASE", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("精确", "EXACT", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("短语-同义包含", "PHRASE-1", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("短语-精确包含", "PHRASE-2", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("短语-核心包含", "PHRASE-3", -1)});
            cmbMatchType.Name = "cmbMatchType";
            // 
            // colIsPause
            // 
            colIsPause.AppearanceCell.BackColor = Color.White;
            colIsPause.AppearanceCell.BackColor2 = Color.White;
            colIsPause.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colIsPause.AppearanceCell.Options.UseFont = true;
            colIsPause.AppearanceCell.Options.UseTextOptions = true;
            colIsPause.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            colIsPause.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colIsPause.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colIsPause.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colIsPause.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colIsPause.AppearanceHeader.Options.UseBackColor = true;
            colIsPause.AppearanceHeader.Options.UseFont = true;
            colIsPause.AppearanceHeader.Options.UseForeColor = true;
            colIsPause.AppearanceHeader.Options.UseTextOptions = true;
            colIsPause.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colIsPause.Caption = "启用/暂停";
            colIsPause.FieldName = "IsPause";
            colIsPause.MinWidth = 10;
            colIsPause.Name = "colIsPause";
            colIsPause.OptionsColumn.AllowEdit = false;
            colIsPause.OptionsColumn.AllowFocus = false;
            colIsPause.OptionsColumn.AllowMove = false;
            colIsPause.OptionsColumn.AllowShowHide = false;
            colIsPause.OptionsColumn.AllowSize = false;
            colIsPause.OptionsColumn.FixedWidth = true;
            colIsPause.Visible = true;
            colIsPause.Width = 62;
            // 
            // colStatus
            // 
            colStatus.AppearanceCell.BackColor = Color.White;
            colStatus.AppearanceCell.BackColor2 = Color.White;
            colStatus.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colStatus.AppearanceCell.Options.UseFont = true;
            colStatus.AppearanceCell.Options.UseTextOptions = true;
            colStatus.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            colStatus.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colStatus.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colStatus.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colStatus.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colStatus.AppearanceHeader.Options.UseBackColor = true;
            colStatus.AppearanceHeader.Options.UseFont = true;
            colStatus.AppearanceHeader.Options.UseForeColor = true;
            colStatus.AppearanceHeader.Options.UseTextOptions = true;
            colStatus.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colStatus.Caption = "状态";
            colStatus.FieldName = "Status";
            colStatus.MinWidth = 10;
            colStatus.Name = "colStatus";
            colStatus.OptionsColumn.AllowEdit = false;
            colStatus.OptionsColumn.AllowFocus = false;
            colStatus.OptionsColumn.AllowMove = false;
            colStatus.OptionsColumn.AllowShowHide = false;
            colStatus.OptionsColumn.AllowSize = false;
            colStatus.OptionsColumn.FixedWidth = true;
            colStatus.Visible = true;
            colStatus.Width = 62;
            // 
            // colQuality
            // 
            colQuality.AppearanceHeader.Options.UseTextOptions = true;
            colQuality.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colQuality.Caption = "质量度";
            colQuality.ColumnEdit = cmbQuality;
            colQuality.FieldName = "Quality";
            colQuality.Name = "colQuality";
            colQuality.OptionsColumn.AllowEdit = false;
            colQuality.OptionsColumn.AllowFocus = false;
            colQuality.OptionsColumn.AllowMove = false;
            colQuality.OptionsColumn.AllowSize = false;
            colQuality.OptionsColumn.AllowSort = DefaultBoolean.False;
            colQuality.OptionsColumn.FixedWidth = true;
            colQuality.Visible = true;
            colQuality.Width = 82;
            // 
            // cmbQuality
            // 
            cmbQuality.AutoHeight = false;
            cmbQuality.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            cmbQuality.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("0", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("1", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("2", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("3", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("4", 4, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("5", 5, 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("6", 6, 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("7", 7, 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("8", 8, 8),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("9", 9, 9),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("10", 10, 10)});
            cmbQuality.LargeImages = imageCollection_Quality;
            cmbQuality.Name = "cmbQuality";
            // 
            // imageCollection_Quality
            // 
            imageCollection_Quality.ImageSize = new Size(74, 21);
            imageCollection_Quality.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_Quality.ImageStream")));
            imageCollection_Quality.Images.SetKeyName(0, "无星.png");
            imageCollection_Quality.Images.SetKeyName(1, "半星.png");
            imageCollection_Quality.Images.SetKeyName(2, "一星.png");
            imageCollection_Quality.Images.SetKeyName(3, "一星半.png");
            imageCollection_Quality.Images.SetKeyName(4, "两星.png");
            imageCollection_Quality.Images.SetKeyName(5, "两星半.png");
            imageCollection_Quality.Images.SetKeyName(6, "三星.png");
            imageCollection_Quality.Images.SetKeyName(7, "三星半.png");
            imageCollection_Quality.Images.SetKeyName(8, "四星.png");
            imageCollection_Quality.Images.SetKeyName(9, "四星半.png");
            imageCollection_Quality.Images.SetKeyName(10, "五星.png");
            // 
            // bandCost
            // 
            bandCost.AppearanceHeader.Font = new Font("微软雅黑", 9.5F, FontStyle.Bold);
            bandCost.AppearanceHeader.Options.UseFont = true;
            bandCost.AppearanceHeader.Options.UseTextOptions = true;
            bandCost.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            bandCost.Caption = "消费";
            bandCost.Columns.Add(colViews);
            bandCost.Columns.Add(colClicks);
            bandCost.Columns.Add(colCost);
            bandCost.Columns.Add(colCPC);
            bandCost.Columns.Add(colCTR);
            bandCost.Columns.Add(colAverageRank);
            bandCost.Name = "bandCost";
            bandCost.Width = 365;
            // 
            // colViews
            // 
            colViews.AppearanceCell.Options.UseTextOptions = true;
            colViews.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            colViews.AppearanceHeader.Options.UseTextOptions = true;
            colViews.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colViews.Caption = "展示";
            colViews.DisplayFormat.FormatString = "N0";
            colViews.DisplayFormat.FormatType = FormatType.Numeric;
            colViews.FieldName = "Views";
            colViews.Name = "colViews";
            colViews.OptionsColumn.AllowEdit = false;
            colViews.OptionsColumn.AllowFocus = false;
            colViews.Visible = true;
            colViews.Width = 60;
            // 
            // colClicks
            // 
            colClicks.AppearanceCell.Options.UseTextOptions = true;
            colClicks.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            colClicks.AppearanceHeader.Options.UseTextOptions = true;
            colClicks.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colClicks.Caption = "点击";
            colClicks.DisplayFormat.FormatString = "N0";
            colClicks.DisplayFormat.FormatType = FormatType.Numeric;
            colClicks.FieldName = "Clicks";
            colClicks.Name = "colClicks";
            colClicks.OptionsColumn.AllowEdit = false;
            colClicks.OptionsColumn.AllowFocus = false;
            colClicks.Visible = true;
            colClicks.Width = 60;
            // 
            // colCost
            // 
            colCost.AppearanceCell.Options.UseTextOptions = true;
            colCost.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            colCost.AppearanceHeader.Options.UseTextOptions = true;
            colCost.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colCost.Caption = "消费";
            colCost.DisplayFormat.FormatString = "N2";
            colCost.DisplayFormat.FormatType = FormatType.Numeric;
            colCost.FieldName = "Cost";
            colCost.Name = "colCost";
            colCost.OptionsColumn.AllowEdit = false;
            colCost.OptionsColumn.AllowFocus = false;
            colCost.Visible = true;
            colCost.Width = 60;
            // 
            // colCPC
            // 
            colCPC.AppearanceCell.Options.UseTextOptions = true;
            colCPC.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            colCPC.AppearanceHeader.Options.UseTextOptions = true;
            colCPC.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colCPC.Caption = "CPC";
            colCPC.DisplayFormat.FormatString = "N2";
            colCPC.DisplayFormat.FormatType = FormatType.Numeric;
            colCPC.FieldName = "CPC";
            colCPC.Name = "colCPC";
            colCPC.OptionsColumn.AllowEdit = false;
            colCPC.OptionsColumn.AllowFocus = false;
            colCPC.Visible = true;
            colCPC.Width = 60;
            // 
            // colCTR
            // 
            colCTR.AppearanceCell.Options.UseTextOptions = true;
            colCTR.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            colCTR.AppearanceHeader.Options.UseTextOptions = true;
            colCTR.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colCTR.Caption = "CTR";
            colCTR.DisplayFormat.FormatString = "P2";
            colCTR.DisplayFormat.FormatType = FormatType.Numeric;
            colCTR.FieldName = "CTR";
            colCTR.Name = "colCTR";
            colCTR.OptionsColumn.AllowEdit = false;
            colCTR.OptionsColumn.AllowFocus = false;
            colCTR.Visible = true;
            colCTR.Width = 60;
            // 
            // colAverageRank
            // 
            colAverageRank.AppearanceCell.Options.UseTextOptions = true;
            colAverageRank.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            colAverageRank.AppearanceHeader.Options.UseTextOptions = true;
            colAverageRank.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colAverageRank.Caption = "平均排名";
            colAverageRank.DisplayFormat.FormatString = "N2";
            colAverageRank.DisplayFormat.FormatType = FormatType.Numeric;
            colAverageRank.FieldName = "AverageRank";
            colAverageRank.Name = "colAverageRank";
            colAverageRank.OptionsColumn.AllowEdit = false;
            colAverageRank.OptionsColumn.AllowFocus = false;
            colAverageRank.Visible = true;
            colAverageRank.Width = 65;
            // 
            // bandDevice
            // 
            bandDevice.AppearanceHeader.Font = new Font("微软雅黑", 9.5F, FontStyle.Bold);
            bandDevice.AppearanceHeader.Options.UseFont = true;
            bandDevice.AppearanceHeader.Options.UseTextOptions = true;
            bandDevice.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            bandDevice.Caption = "PC端";
            bandDevice.Columns.Add(colLastBid);
            bandDevice.Columns.Add(colCurrentBid);
            bandDevice.Columns.Add(colPriceRatio);
            bandDevice.Columns.Add(colLastRankInfo);
            bandDevice.Columns.Add(colCurrentRankInfo);
            bandDevice.Columns.Add(colBidStrategyInfo);
            bandDevice.Columns.Add(colMaxBid);
            bandDevice.Columns.Add(colBidResult);
            bandDevice.Name = "bandDevice";
            bandDevice.Width = 796;
            // 
            // colLastBid
            // 
            colLastBid.AppearanceCell.BackColor = Color.White;
            colLastBid.AppearanceCell.BackColor2 = Color.White;
            colLastBid.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colLastBid.AppearanceCell.Options.UseFont = true;
            colLastBid.AppearanceCell.Options.UseTextOptions = true;
            colLastBid.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            colLastBid.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colLastBid.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colLastBid.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colLastBid.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colLastBid.AppearanceHeader.Options.UseBackColor = true;
            colLastBid.AppearanceHeader.Options.UseFont = true;
            colLastBid.AppearanceHeader.Options.UseForeColor = true;
            colLastBid.AppearanceHeader.Options.UseTextOptions = true;
            colLastBid.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colLastBid.Caption = "原价";
            colLastBid.DisplayFormat.FormatString = "c2";
            colLastBid.DisplayFormat.FormatType = FormatType.Numeric;
            colLastBid.FieldName = "LastBidStr";
            colLastBid.MinWidth = 10;
            colLastBid.Name = "colLastBid";
            colLastBid.OptionsColumn.AllowEdit = false;
            colLastBid.OptionsColumn.AllowFocus = false;
            colLastBid.OptionsColumn.AllowShowHide = false;
            colLastBid.OptionsColumn.FixedWidth = true;
            colLastBid.Visible = true;
            colLastBid.Width = 80;
            // 
            // colCurrentBid
            // 
            colCurrentBid.AppearanceCell.BackColor = Color.White;
            colCurrentBid.AppearanceCell.BackColor2 = Color.White;
            colCurrentBid.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colCurrentBid.AppearanceCell.Options.UseFont = true;
            colCurrentBid.AppearanceCell.Options.UseTextOptions = true;
            colCurrentBid.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            colCurrentBid.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colCurrentBid.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colCurrentBid.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colCurrentBid.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colCurrentBid.AppearanceHeader.Options.UseBackColor = true;
            colCurrentBid.AppearanceHeader.Options.UseFont = true;
            colCurrentBid.AppearanceHeader.Options.UseForeColor = true;
            colCurrentBid.AppearanceHeader.Options.UseTextOptions = true;
            colCurrentBid.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colCurrentBid.Caption = "现价";
            colCurrentBid.DisplayFormat.FormatString = "c2";
            colCurrentBid.DisplayFormat.FormatType = FormatType.Numeric;
            colCurrentBid.FieldName = "CurrentBidDouble";
            colCurrentBid.MinWidth = 10;
            colCurrentBid.Name = "colCurrentBid";
            colCurrentBid.OptionsColumn.AllowEdit = false;
            colCurrentBid.OptionsColumn.AllowFocus = false;
            colCurrentBid.OptionsColumn.AllowShowHide = false;
            colCurrentBid.OptionsColumn.FixedWidth = true;
            colCurrentBid.Visible = true;
            colCurrentBid.Width = 80;
            // 
            // colPriceRatio
            // 
            colPriceRatio.AppearanceCell.BackColor = Color.White;
            colPriceRatio.AppearanceCell.BackColor2 = Color.White;
            colPriceRatio.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colPriceRatio.AppearanceCell.Options.UseFont = true;
            colPriceRatio.AppearanceCell.Options.UseTextOptions = true;
            colPriceRatio.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            colPriceRatio.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colPriceRatio.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colPriceRatio.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colPriceRatio.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colPriceRatio.AppearanceHeader.Options.UseBackColor = true;
            colPriceRatio.AppearanceHeader.Options.UseFont = true;
            colPriceRatio.AppearanceHeader.Options.UseForeColor = true;
            colPriceRatio.AppearanceHeader.Options.UseTextOptions = true;
            colPriceRatio.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colPriceRatio.Caption = "移动出价比例";
            colPriceRatio.DisplayFormat.FormatString = "f2";
            colPriceRatio.DisplayFormat.FormatType = FormatType.Numeric;
            colPriceRatio.FieldName = "PriceRatio";
            colPriceRatio.MinWidth = 10;
            colPriceRatio.Name = "colPriceRatio";
            colPriceRatio.OptionsColumn.AllowEdit = false;
            colPriceRatio.OptionsColumn.AllowFocus = false;
            colPriceRatio.OptionsColumn.AllowShowHide = false;
            colPriceRatio.OptionsColumn.FixedWidth = true;
            colPriceRatio.Visible = true;
            colPriceRatio.Width = 91;
            // 
            // colLastRankInfo
            // 
            colLastRankInfo.AppearanceCell.BackColor = Color.White;
            colLastRankInfo.AppearanceCell.BackColor2 = Color.White;
            colLastRankInfo.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colLastRankInfo.AppearanceCell.Options.UseFont = true;
            colLastRankInfo.AppearanceCell.Options.UseTextOptions = true;
            colLastRankInfo.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colLastRankInfo.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colLastRankInfo.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colLastRankInfo.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colLastRankInfo.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colLastRankInfo.AppearanceHeader.Options.UseBackColor = true;
            colLastRankInfo.AppearanceHeader.Options.UseFont = true;
            colLastRankInfo.AppearanceHeader.Options.UseForeColor = true;
            colLastRankInfo.AppearanceHeader.Options.UseTextOptions = true;
            colLastRankInfo.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colLastRankInfo.Caption = "原排名";
            colLastRankInfo.FieldName = "LastRankInfo";
            colLastRankInfo.MinWidth = 10;
            colLastRankInfo.Name = "colLastRankInfo";
            colLastRankInfo.OptionsColumn.AllowEdit = false;
            colLastRankInfo.OptionsColumn.AllowFocus = false;
            colLastRankInfo.OptionsColumn.AllowShowHide = false;
            colLastRankInfo.OptionsColumn.FixedWidth = true;
            colLastRankInfo.Visible = true;
            colLastRankInfo.Width = 110;
            // 
            // colCurrentRankInfo
            // 
            colCurrentRankInfo.AppearanceCell.BackColor = Color.White;
            colCurrentRankInfo.AppearanceCell.BackColor2 = Color.White;
            colCurrentRankInfo.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colCurrentRankInfo.AppearanceCell.Options.UseFont = true;
            colCurrentRankInfo.AppearanceCell.Options.UseTextOptions = true;
            colCurrentRankInfo.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colCurrentRankInfo.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colCurrentRankInfo.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colCurrentRankInfo.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colCurrentRankInfo.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colCurrentRankInfo.AppearanceHeader.Options.UseBackColor = true;
            colCurrentRankInfo.AppearanceHeader.Options.UseFont = true;
            colCurrentRankInfo.AppearanceHeader.Options.UseForeColor = true;
            colCurrentRankInfo.AppearanceHeader.Options.UseTextOptions = true;
            colCurrentRankInfo.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colCurrentRankInfo.Caption = "现排名";
            colCurrentRankInfo.FieldName = "CurrentRankInfo";
            colCurrentRankInfo.MinWidth = 10;
            colCurrentRankInfo.Name = "colCurrentRankInfo";
            colCurrentRankInfo.OptionsColumn.AllowEdit = false;
            colCurrentRankInfo.OptionsColumn.AllowFocus = false;
            colCurrentRankInfo.OptionsColumn.AllowShowHide = false;
            colCurrentRankInfo.OptionsColumn.FixedWidth = true;
            colCurrentRankInfo.Visible = true;
            colCurrentRankInfo.Width = 110;
            // 
            // colBidStrategyInfo
            // 
            colBidStrategyInfo.AppearanceCell.BackColor = Color.White;
            colBidStrategyInfo.AppearanceCell.BackColor2 = Color.White;
            colBidStrategyInfo.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colBidStrategyInfo.AppearanceCell.Options.UseFont = true;
            colBidStrategyInfo.AppearanceCell.Options.UseTextOptions = true;
            colBidStrategyInfo.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colBidStrategyInfo.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colBidStrategyInfo.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colBidStrategyInfo.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colBidStrategyInfo.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colBidStrategyInfo.AppearanceHeader.Options.UseBackColor = true;
            colBidStrategyInfo.AppearanceHeader.Options.UseFont = true;
            colBidStrategyInfo.AppearanceHeader.Options.UseForeColor = true;
            colBidStrategyInfo.AppearanceHeader.Options.UseTextOptions = true;
            colBidStrategyInfo.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colBidStrategyInfo.Caption = "竞价目标";
            colBidStrategyInfo.FieldName = "BidStrategyInfo";
            colBidStrategyInfo.MinWidth = 10;
            colBidStrategyInfo.Name = "colBidStrategyInfo";
            colBidStrategyInfo.OptionsColumn.AllowEdit = false;
            colBidStrategyInfo.OptionsColumn.AllowFocus = false;
            colBidStrategyInfo.OptionsColumn.AllowShowHide = false;
            colBidStrategyInfo.OptionsColumn.FixedWidth = true;
            colBidStrategyInfo.Visible = true;
            colBidStrategyInfo.Width = 102;
            // 
            // colMaxBid
            // 
            colMaxBid.AppearanceCell.BackColor = Color.White;
            colMaxBid.AppearanceCell.BackColor2 = Color.White;
            colMaxBid.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            colMaxBid.AppearanceCell.Options.UseFont = true;
            colMaxBid.AppearanceCell.Options.UseTextOptions = true;
            colMaxBid.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            colMaxBid.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            colMaxBid.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            colMaxBid.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            colMaxBid.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            colMaxBid.AppearanceHeader.Options.UseBackColor = true;
            colMaxBid.AppearanceHeader.Options.UseFont = true;
            colMaxBid.AppearanceHeader.Options.UseForeColor = true;
            colMaxBid.AppearanceHeader.Options.UseTextOptions = true;
            colMaxBid.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            colMaxBid.Caption = "最高限价";
            colMaxBid.DisplayFormat.FormatString = "c2";
            colMaxBid.DisplayFormat.FormatType = FormatType.Numeric;
            colMaxBid.FieldName = "MaxBidStr";
            colMaxBid.MinWidth = 10;
            colMaxBid.Name = "colMaxBid";
            colMaxBid.OptionsColumn.AllowEdit = false;
            colMaxBid.OptionsColumn.AllowFocus = false;
            colMaxBid.OptionsColumn.AllowShowHide = false;
            colMaxBid.OptionsColumn.FixedWidth = true;
            colMaxBid.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            colMaxBid.Visible = true;
            colMaxBid.Width = 67;
            // 
            // bottomPanel
            // 
            bottomPanel.BackColor = Color.FromArgb(244, 244, 244);
            bottomPanel.Controls.Add(rightPanel);
            bottomPanel.Controls.Add(keywordInfoPanel);
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Font = new Font("微软雅黑", 10F);
            bottomPanel.ForeColor = Color.FromArgb(51, 51, 51);
            bottomPanel.Location = new Point(0, 331);
            bottomPanel.Name = "bottomPanel";
            bottomPanel.Size = new Size(1044, 153);
            bottomPanel.TabIndex = 31;
            // 
            // rightPanel
            // 
            rightPanel.BackColor = Color.White;
            rightPanel.Controls.Add(strategyControl);
            rightPanel.Controls.Add(panelControl2);
            rightPanel.Dock = DockStyle.Fill;
            rightPanel.Location = new Point(351, 0);
            rightPanel.Name = "rightPanel";
            rightPanel.Size = new Size(693, 153);
            rightPanel.TabIndex = 20;
            // 
            // strategyControl
            // 
            strategyControl.BackColor = Color.White;
            strategyControl.Dock = DockStyle.Fill;
            strategyControl.IsUsedInMain = true;
            strategyControl.KeywordList = null;
            strategyControl.LabelBackColor = Color.White;
            strategyControl.Location = new Point(0, 26);
            strategyControl.Name = "strategyControl";
            strategyControl.Size = new Size(693, 127);
            strategyControl.TabIndex = 19;
            strategyControl.ValueChangedEvent += new ValueChanged(StrategyControl_ValueChangedEvent);
            // 
            // panelControl2
            // 
            panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl2.Controls.Add(delStrategyBtn);
            panelControl2.Controls.Add(saveStrategyBtn);
            panelControl2.Controls.Add(bidNowBtn);
            panelControl2.Controls.Add(bidIntentLabel);
            panelControl2.Controls.Add(separator);
            panelControl2.Dock = DockStyle.Top;
            panelControl2.Location = new Point(0, 0);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new Size(693, 26);
            panelControl2.TabIndex = 26;
            // 
            // delStrategyBtn
            // 
            delStrategyBtn.AllowFocus = false;
            delStrategyBtn.Appearance.BackColor = Color.White;
            delStrategyBtn.Appearance.Font = new Font("微软雅黑", 9.25F);
            delStrategyBtn.Appearance.Options.UseBackColor = true;
            delStrategyBtn.Appearance.Options.UseFont = true;
            delStrategyBtn.Appearance.Options.UseTextOptions = true;
            delStrategyBtn.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            delStrategyBtn.ButtonStyle = BorderStyles.UltraFlat;
            delStrategyBtn.Dock = DockStyle.Right;
            delStrategyBtn.Enabled = false;
            delStrategyBtn.Image = (Image)resources.GetObject("delStrategyBtn.Image");
            delStrategyBtn.Location = new Point(493, 0);
            delStrategyBtn.Name = "delStrategyBtn";
            delStrategyBtn.Size = new Size(60, 25);
            delStrategyBtn.TabIndex = 25;
            delStrategyBtn.Text = "删除";
            delStrategyBtn.Click += new System.EventHandler(DeleteStrategy);
            // 
            // saveStrategyBtn
            // 
            saveStrategyBtn.AllowFocus = false;
            saveStrategyBtn.Appearance.BackColor = Color.White;
            saveStrategyBtn.Appearance.Font = new Font("微软雅黑", 9.25F);
            saveStrategyBtn.Appearance.Options.UseBackColor = true;
            saveStrategyBtn.Appearance.Options.UseFont = true;
            saveStrategyBtn.Appearance.Options.UseTextOptions = true;
            saveStrategyBtn.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            saveStrategyBtn.ButtonStyle = BorderStyles.UltraFlat;
            saveStrategyBtn.Dock = DockStyle.Right;
            saveStrategyBtn.Enabled = false;
            saveStrategyBtn.Image = (Image)resources.GetObject("saveStrategyBtn.Image");
            saveStrategyBtn.Location = new Point(553, 0);
            saveStrategyBtn.Name = "saveStrategyBtn";
            saveStrategyBtn.Size = new Size(60, 25);
            saveStrategyBtn.TabIndex = 23;
            saveStrategyBtn.Text = "保存";
            saveStrategyBtn.Click += new System.EventHandler(SaveStrategy);
            // 
            // bidNowBtn
            // 
            bidNowBtn.AllowFocus = false;
            bidNowBtn.Appearance.BackColor = Color.White;
            bidNowBtn.Appearance.Font = new Font("微软雅黑", 9.25F);
            bidNowBtn.Appearance.Options.UseBackColor = true;
            bidNowBtn.Appearance.Options.UseFont = true;
            bidNowBtn.Appearance.Options.UseTextOptions = true;
            bidNowBtn.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            bidNowBtn.ButtonStyle = BorderStyles.UltraFlat;
            bidNowBtn.Dock = DockStyle.Right;
            bidNowBtn.Enabled = false;
            bidNowBtn.Image = (Image)resources.GetObject("bidNowBtn.Image");
            bidNowBtn.Location = new Point(613, 0);
            bidNowBtn.Name = "bidNowBtn";
            bidNowBtn.Size = new Size(80, 25);
            bidNowBtn.TabIndex = 24;
            bidNowBtn.Text = "立即竞价";
            bidNowBtn.Click += new System.EventHandler(SaveAndBidNow);
            // 
            // bidIntentLabel
            // 
            bidIntentLabel.AutoSize = true;
            bidIntentLabel.Font = new Font("微软雅黑", 10F);
            bidIntentLabel.ForeColor = Color.Black;
            bidIntentLabel.Location = new Point(24, 3);
            bidIntentLabel.Name = "bidIntentLabel";
            bidIntentLabel.Size = new Size(79, 20);
            bidIntentLabel.TabIndex = 22;
            bidIntentLabel.Text = @"竞价目标：";
            // 
            // separator
            // 
            separator.BackColor = Color.Gray;
            separator.Dock = DockStyle.Bottom;
            separator.Location = new Point(0, 25);
            separator.Name = "separator";
            separator.Size = new Size(693, 1);
            separator.TabIndex = 20;
            // 
            // keywordInfoPanel
            // 
            keywordInfoPanel.BackColor = Color.White;
            keywordInfoPanel.Dock = DockStyle.Left;
            keywordInfoPanel.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            keywordInfoPanel.KeywordInfoList = null;
            keywordInfoPanel.Location = new Point(0, 0);
            keywordInfoPanel.Margin = new Padding(0);
            keywordInfoPanel.Name = "keywordInfoPanel";
            keywordInfoPanel.Size = new Size(351, 153);
            keywordInfoPanel.TabIndex = 15;
            // 
            // topPanel
            // 
            topPanel.Appearance.BackColor = Color.White;
            topPanel.Appearance.Options.UseBackColor = true;
            topPanel.BorderStyle = BorderStyles.NoBorder;
            topPanel.Dock = DockStyle.Top;
            topPanel.Location = new Point(0, 0);
            topPanel.Name = "topPanel";
            topPanel.Size = new Size(1044, 30);
            topPanel.TabIndex = 29;
            // 
            // accTabPage
            // 
            accTabPage.Controls.Add(accountInfoControl);
            accTabPage.Name = "accTabPage";
            accTabPage.Size = new Size(1044, 484);
            accTabPage.Text = @"账户";
            // 
            // accountInfoControl
            // 
            accountInfoControl.Appearance.BackColor = Color.FromArgb(235, 236, 239);
            accountInfoControl.Appearance.Font = new Font("微软雅黑", 9.5F);
            accountInfoControl.Appearance.Options.UseBackColor = true;
            accountInfoControl.Appearance.Options.UseFont = true;
            accountInfoControl.Dock = DockStyle.Top;
            accountInfoControl.LookAndFeel.UseDefaultLookAndFeel = false;
            accountInfoControl.Location = new Point(0, 0);
            accountInfoControl.Margin = new Padding(3, 4, 3, 4);
            accountInfoControl.Name = "accountInfoControl";
            accountInfoControl.Size = new Size(1044, 164);
            accountInfoControl.TabIndex = 0;
            accountInfoControl.ControlLocket += new JaldaTix.AGEvents.OnLockedEventHandler(ControlLocked);
            // 
            // BidManageControl
            // 
            Appearance.BackColor = SystemColors.Control;
            Appearance.Options.UseBackColor = true;
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(bidTabControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "BidManageControl";
            Size = new Size(1050, 518);
            Tag = "bid";
            ((ISupportInitialize)bidTabControl).EndInit();
            bidTabControl.ResumeLayout(false);
            bidTabPage.ResumeLayout(false);
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((ISupportInitialize)strategyFilterCbx.Properties).EndInit();
            ((ISupportInitialize)popupControlContainer).EndInit();
            popupControlContainer.ResumeLayout(false);
            ((ISupportInitialize)averageRankCE.Properties).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)ctrCE.Properties).EndInit();
            ((ISupportInitialize)clicksCE.Properties).EndInit();
            ((ISupportInitialize)costCE.Properties).EndInit();
            ((ISupportInitialize)cpcCE.Properties).EndInit();
            ((ISupportInitialize)viewsCE.Properties).EndInit();
            ((ISupportInitialize)bidResultCE.Properties).EndInit();
            ((ISupportInitialize)maxBidCE.Properties).EndInit();
            ((ISupportInitialize)lastRankCE.Properties).EndInit();
            ((ISupportInitialize)lastBidCE.Properties).EndInit();
            ((ISupportInitialize)statusCE.Properties).EndInit();
            ((ISupportInitialize)matchtypeCE.Properties).EndInit();
            ((ISupportInitialize)unitCE.Properties).EndInit();
            ((ISupportInitialize)bidTargetCE.Properties).EndInit();
            ((ISupportInitialize)curRankCE.Properties).EndInit();
            ((ISupportInitialize)curBidCE.Properties).EndInit();
            ((ISupportInitialize)qualityCE.Properties).EndInit();
            ((ISupportInitialize)ispauseCE.Properties).EndInit();
            ((ISupportInitialize)keywordCE.Properties).EndInit();
            ((ISupportInitialize)planCE.Properties).EndInit();
            ((ISupportInitialize)renameSchemeLink.Properties).EndInit();
            ((ISupportInitialize)schemeICBE.Properties).EndInit();
            ((ISupportInitialize)strategyGridControl).EndInit();
            contextMenuStrip.ResumeLayout(false);
            ((ISupportInitialize)strategyGridView).EndInit();
            ((ISupportInitialize)cmbMatchType).EndInit();
            ((ISupportInitialize)cmbQuality).EndInit();
            ((ISupportInitialize)imageCollection_Quality).EndInit();
            bottomPanel.ResumeLayout(false);
            rightPanel.ResumeLayout(false);
            ((ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            panelControl2.PerformLayout();
            ((ISupportInitialize)topPanel).EndInit();
            accTabPage.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
