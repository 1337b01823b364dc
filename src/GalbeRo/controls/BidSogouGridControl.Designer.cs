namespace GalbeRo.controls
{
    partial class BidSogouGridControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.ImageCollection imageCollection_Quality;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BidSogouGridControl));
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition3 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition4 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.colBidResult = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.strategyGridControl = new DevExpress.XtraGrid.GridControl();
            this.strategyGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.bandState = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colPlanName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colUnitName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMatchType = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cmbMatchType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colStatus = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colQuality = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cmbQuality = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colOnlineStatus = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cmbOnlineStatus = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.bandDevice = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colPriceBeforeBidPC = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPriceBeforeBidMobile = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCurPricePC = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCurPriceMobile = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPriceRatio = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colLastRankInfo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCurrentRankInfo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colBidRegion = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cmbRegion = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colTargetInfo1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMaxOption1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colOption1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cmbMaxOption = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colTargetInfo2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMaxOption2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colOption2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colHtmlPath = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.bandCost = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colCost = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colClick = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCPC = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            imageCollection_Quality = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(imageCollection_Quality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.strategyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.strategyGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMatchType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOnlineStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRegion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMaxOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection_Quality
            // 
            imageCollection_Quality.ImageSize = new System.Drawing.Size(74, 21);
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
            imageCollection_Quality.Images.SetKeyName(11, "搜索量过低.png");
            // 
            // colBidResult
            // 
            this.colBidResult.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colBidResult.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colBidResult.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colBidResult.AppearanceCell.Options.UseFont = true;
            this.colBidResult.AppearanceCell.Options.UseTextOptions = true;
            this.colBidResult.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBidResult.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colBidResult.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colBidResult.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colBidResult.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colBidResult.AppearanceHeader.Options.UseBackColor = true;
            this.colBidResult.AppearanceHeader.Options.UseFont = true;
            this.colBidResult.AppearanceHeader.Options.UseForeColor = true;
            this.colBidResult.AppearanceHeader.Options.UseTextOptions = true;
            this.colBidResult.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBidResult.Caption = "竞价状态";
            this.colBidResult.FieldName = "BidStatus";
            this.colBidResult.MinWidth = 10;
            this.colBidResult.Name = "colBidResult";
            this.colBidResult.OptionsColumn.AllowEdit = false;
            this.colBidResult.OptionsColumn.AllowFocus = false;
            this.colBidResult.OptionsColumn.AllowMove = false;
            this.colBidResult.OptionsColumn.AllowShowHide = false;
            this.colBidResult.OptionsColumn.FixedWidth = true;
            this.colBidResult.OptionsFilter.AllowFilter = false;
            this.colBidResult.Visible = true;
            this.colBidResult.Width = 156;
            // 
            // strategyGridControl
            // 
            this.strategyGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strategyGridControl.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.strategyGridControl.Location = new System.Drawing.Point(0, 0);
            this.strategyGridControl.MainView = this.strategyGridView;
            this.strategyGridControl.Margin = new System.Windows.Forms.Padding(0);
            this.strategyGridControl.Name = "strategyGridControl";
            this.strategyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbQuality,
            this.cmbMatchType,
            this.cmbRegion,
            this.cmbMaxOption,
            this.repositoryItemHyperLinkEdit1,
            this.cmbOnlineStatus});
            this.strategyGridControl.Size = new System.Drawing.Size(1194, 563);
            this.strategyGridControl.TabIndex = 151;
            this.strategyGridControl.Tag = "";
            this.strategyGridControl.ToolTipController = this.toolTipController;
            this.strategyGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.strategyGridView});
            // 
            // strategyGridView
            // 
            this.strategyGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.strategyGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(251, 251, 251);
            this.strategyGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.strategyGridView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(163, 189, 227);
            this.strategyGridView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.strategyGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(163, 189, 227);
            this.strategyGridView.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(163, 189, 227);
            this.strategyGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.strategyGridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.strategyGridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.strategyGridView.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.strategyGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.strategyGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.strategyGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.strategyGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.strategyGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.strategyGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(163, 189, 227);
            this.strategyGridView.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(163, 189, 227);
            this.strategyGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.strategyGridView.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.strategyGridView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(228, 228, 228);
            this.strategyGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.strategyGridView.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.strategyGridView.Appearance.Row.Options.UseFont = true;
            this.strategyGridView.Appearance.Row.Options.UseTextOptions = true;
            this.strategyGridView.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.strategyGridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(163, 189, 227);
            this.strategyGridView.Appearance.SelectedRow.BorderColor = System.Drawing.Color.FromArgb(163, 189, 227);
            this.strategyGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.strategyGridView.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.strategyGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.strategyGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.strategyGridView.Appearance.ViewCaption.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.strategyGridView.Appearance.ViewCaption.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.strategyGridView.Appearance.ViewCaption.Options.UseBackColor = true;
            this.strategyGridView.BandPanelRowHeight = 24;
            this.strategyGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.bandState,
            this.bandDevice,
            this.bandCost});
            this.strategyGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colPlanName,
            this.colUnitName,
            this.colName,
            this.colMatchType,
            this.colStatus,
            this.colQuality,
            this.colPriceBeforeBidPC,
            this.colPriceBeforeBidMobile,
            this.colCurPricePC,
            this.colCurPriceMobile,
            this.colPriceRatio,
            this.colLastRankInfo,
            this.colCurrentRankInfo,
            this.colBidRegion,
            this.colTargetInfo1,
            this.colMaxOption1,
            this.colTargetInfo2,
            this.colMaxOption2,
            this.colBidResult,
            this.colClick,
            this.colCost,
            this.colCPC,
            this.colOption1,
            this.colOption2,
            this.colHtmlPath,
            this.colOnlineStatus});
            styleFormatCondition1.Appearance.BackColor = System.Drawing.Color.FromArgb(1, 152, 117);
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.White;
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Column = this.colBidResult;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition1.Expression = "[BidStatus] == '已达目标'";
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.FromArgb(161, 161, 161);
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.White;
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.Column = this.colBidResult;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition2.Expression = "[BidStatus] == '无广告位，建议调整竞价目标后再执行。'";
            styleFormatCondition3.Appearance.ForeColor = System.Drawing.Color.Blue;
            styleFormatCondition3.Appearance.Options.UseForeColor = true;
            styleFormatCondition3.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition3.Expression = "BidStatus == '待竞价'";
            styleFormatCondition4.Appearance.ForeColor = System.Drawing.Color.Gray;
            styleFormatCondition4.Appearance.Options.UseForeColor = true;
            styleFormatCondition4.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition4.Expression = "BidStatus == '该关键词不支持竞价'";
            this.strategyGridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2,
            styleFormatCondition3,
            styleFormatCondition4});
            this.strategyGridView.GridControl = this.strategyGridControl;
            this.strategyGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.strategyGridView.Name = "strategyGridView";
            this.strategyGridView.OptionsDetail.EnableMasterViewMode = false;
            this.strategyGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.strategyGridView.OptionsFilter.AllowFilterEditor = false;
            this.strategyGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.strategyGridView.OptionsSelection.MultiSelect = true;
            this.strategyGridView.OptionsView.ColumnAutoWidth = false;
            this.strategyGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.strategyGridView.OptionsView.RowAutoHeight = true;
            this.strategyGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.strategyGridView.OptionsView.ShowGroupPanel = false;
            this.strategyGridView.OptionsView.ShowIndicator = false;
            this.strategyGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.StrategyGridView_CustomColumnSort);
            // 
            // bandState
            // 
            this.bandState.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.bandState.AppearanceHeader.Options.UseFont = true;
            this.bandState.AppearanceHeader.Options.UseTextOptions = true;
            this.bandState.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandState.Caption = "关键词属性";
            this.bandState.Columns.Add(this.colPlanName);
            this.bandState.Columns.Add(this.colUnitName);
            this.bandState.Columns.Add(this.colName);
            this.bandState.Columns.Add(this.colMatchType);
            this.bandState.Columns.Add(this.colStatus);
            this.bandState.Columns.Add(this.colQuality);
            this.bandState.Columns.Add(this.colOnlineStatus);
            this.bandState.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.bandState.Name = "bandState";
            this.bandState.OptionsBand.AllowMove = false;
            this.bandState.Width = 337;
            // 
            // colPlanName
            // 
            this.colPlanName.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colPlanName.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colPlanName.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPlanName.AppearanceCell.Options.UseFont = true;
            this.colPlanName.AppearanceCell.Options.UseTextOptions = true;
            this.colPlanName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPlanName.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colPlanName.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colPlanName.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPlanName.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colPlanName.AppearanceHeader.Options.UseBackColor = true;
            this.colPlanName.AppearanceHeader.Options.UseFont = true;
            this.colPlanName.AppearanceHeader.Options.UseForeColor = true;
            this.colPlanName.AppearanceHeader.Options.UseTextOptions = true;
            this.colPlanName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPlanName.Caption = "推广计划";
            this.colPlanName.FieldName = "PlanName";
            this.colPlanName.MinWidth = 10;
            this.colPlanName.Name = "colPlanName";
            this.colPlanName.OptionsColumn.AllowEdit = false;
            this.colPlanName.OptionsColumn.AllowFocus = false;
            this.colPlanName.OptionsColumn.AllowMove = false;
            this.colPlanName.OptionsColumn.AllowShowHide = false;
            this.colPlanName.OptionsColumn.FixedWidth = true;
            this.colPlanName.OptionsFilter.AllowFilter = false;
            this.colPlanName.Width = 80;
            // 
            // colUnitName
            // 
            this.colUnitName.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colUnitName.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colUnitName.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colUnitName.AppearanceCell.Options.UseFont = true;
            this.colUnitName.AppearanceCell.Options.UseTextOptions = true;
            this.colUnitName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colUnitName.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colUnitName.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colUnitName.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colUnitName.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colUnitName.AppearanceHeader.Options.UseBackColor = true;
            this.colUnitName.AppearanceHeader.Options.UseFont = true;
            this.colUnitName.AppearanceHeader.Options.UseForeColor = true;
            this.colUnitName.AppearanceHeader.Options.UseTextOptions = true;
            this.colUnitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colUnitName.Caption = "推广组";
            this.colUnitName.FieldName = "UnitName";
            this.colUnitName.MinWidth = 10;
            this.colUnitName.Name = "colUnitName";
            this.colUnitName.OptionsColumn.AllowEdit = false;
            this.colUnitName.OptionsColumn.AllowFocus = false;
            this.colUnitName.OptionsColumn.AllowMove = false;
            this.colUnitName.OptionsColumn.AllowShowHide = false;
            this.colUnitName.OptionsColumn.FixedWidth = true;
            this.colUnitName.OptionsFilter.AllowFilter = false;
            this.colUnitName.Width = 80;
            // 
            // colName
            // 
            this.colName.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colName.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colName.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colName.AppearanceCell.Options.UseFont = true;
            this.colName.AppearanceCell.Options.UseTextOptions = true;
            this.colName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colName.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colName.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colName.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colName.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colName.AppearanceHeader.Options.UseBackColor = true;
            this.colName.AppearanceHeader.Options.UseFont = true;
            this.colName.AppearanceHeader.Options.UseForeColor = true;
            this.colName.AppearanceHeader.Options.UseTextOptions = true;
            this.colName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colName.Caption = "关键词";
            this.colName.FieldName = "KeywordName";
            this.colName.MinWidth = 10;
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.AllowMove = false;
            this.colName.OptionsColumn.AllowShowHide = false;
            this.colName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colName.OptionsColumn.FixedWidth = true;
            this.colName.OptionsFilter.AllowFilter = false;
            this.colName.Visible = true;
            this.colName.Width = 115;
            // 
            // colMatchType
            // 
            this.colMatchType.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colMatchType.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colMatchType.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colMatchType.AppearanceCell.Options.UseFont = true;
            this.colMatchType.AppearanceCell.Options.UseTextOptions = true;
            this.colMatchType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colMatchType.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colMatchType.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colMatchType.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colMatchType.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colMatchType.AppearanceHeader.Options.UseBackColor = true;
            this.colMatchType.AppearanceHeader.Options.UseFont = true;
            this.colMatchType.AppearanceHeader.Options.UseForeColor = true;
            this.colMatchType.AppearanceHeader.Options.UseTextOptions = true;
            this.colMatchType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colMatchType.Caption = "匹配模式";
            this.colMatchType.ColumnEdit = this.cmbMatchType;
            this.colMatchType.FieldName = "MatchType";
            this.colMatchType.MinWidth = 10;
            this.colMatchType.Name = "colMatchType";
            this.colMatchType.OptionsColumn.AllowEdit = false;
            this.colMatchType.OptionsColumn.AllowFocus = false;
            this.colMatchType.OptionsColumn.AllowMove = false;
            this.colMatchType.OptionsColumn.AllowShowHide = false;
            this.colMatchType.OptionsColumn.AllowSize = false;
            this.colMatchType.OptionsColumn.FixedWidth = true;
            this.colMatchType.OptionsFilter.AllowFilter = false;
            this.colMatchType.Width = 72;
            // 
            // cmbMatchType
            // 
            this.cmbMatchType.AutoHeight = false;
            this.cmbMatchType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbMatchType.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("广泛", "1", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("词组", "2", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("精确", "0", -1)});
            this.cmbMatchType.Name = "cmbMatchType";
            // 
            // colStatus
            // 
            this.colStatus.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colStatus.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colStatus.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colStatus.AppearanceCell.Options.UseFont = true;
            this.colStatus.AppearanceCell.Options.UseTextOptions = true;
            this.colStatus.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colStatus.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colStatus.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colStatus.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colStatus.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colStatus.AppearanceHeader.Options.UseBackColor = true;
            this.colStatus.AppearanceHeader.Options.UseFont = true;
            this.colStatus.AppearanceHeader.Options.UseForeColor = true;
            this.colStatus.AppearanceHeader.Options.UseTextOptions = true;
            this.colStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colStatus.Caption = "状态";
            this.colStatus.FieldName = "Status";
            this.colStatus.MinWidth = 10;
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.AllowFocus = false;
            this.colStatus.OptionsColumn.AllowMove = false;
            this.colStatus.OptionsColumn.AllowShowHide = false;
            this.colStatus.OptionsColumn.AllowSize = false;
            this.colStatus.OptionsColumn.FixedWidth = true;
            this.colStatus.OptionsFilter.AllowFilter = false;
            this.colStatus.Visible = true;
            this.colStatus.Width = 70;
            // 
            // colQuality
            // 
            this.colQuality.AppearanceCell.Options.UseTextOptions = true;
            this.colQuality.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colQuality.AppearanceHeader.Options.UseTextOptions = true;
            this.colQuality.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colQuality.Caption = "质量度-PC端";
            this.colQuality.ColumnEdit = this.cmbQuality;
            this.colQuality.FieldName = "Quality";
            this.colQuality.Name = "colQuality";
            this.colQuality.OptionsColumn.AllowEdit = false;
            this.colQuality.OptionsColumn.AllowFocus = false;
            this.colQuality.OptionsColumn.AllowMove = false;
            this.colQuality.OptionsColumn.AllowSize = false;
            this.colQuality.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colQuality.OptionsColumn.FixedWidth = true;
            this.colQuality.OptionsFilter.AllowFilter = false;
            this.colQuality.Visible = true;
            this.colQuality.Width = 82;
            // 
            // cmbQuality
            // 
            this.cmbQuality.AutoHeight = false;
            this.cmbQuality.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmbQuality.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("1", 1, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("2", 2, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("3", 3, 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("4", 4, 8),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("5", 5, 10),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("5909", 0, 11)});
            this.cmbQuality.LargeImages = imageCollection_Quality;
            this.cmbQuality.Name = "cmbQuality";
            // 
            // colOnlineStatus
            // 
            this.colOnlineStatus.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colOnlineStatus.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colOnlineStatus.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colOnlineStatus.AppearanceCell.Options.UseFont = true;
            this.colOnlineStatus.AppearanceCell.Options.UseTextOptions = true;
            this.colOnlineStatus.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colOnlineStatus.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colOnlineStatus.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colOnlineStatus.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colOnlineStatus.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colOnlineStatus.AppearanceHeader.Options.UseBackColor = true;
            this.colOnlineStatus.AppearanceHeader.Options.UseFont = true;
            this.colOnlineStatus.AppearanceHeader.Options.UseForeColor = true;
            this.colOnlineStatus.AppearanceHeader.Options.UseTextOptions = true;
            this.colOnlineStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOnlineStatus.Caption = "能否展现";
            this.colOnlineStatus.ColumnEdit = this.cmbOnlineStatus;
            this.colOnlineStatus.FieldName = "ShowOnlineStatus";
            this.colOnlineStatus.MinWidth = 10;
            this.colOnlineStatus.Name = "colOnlineStatus";
            this.colOnlineStatus.OptionsColumn.AllowEdit = false;
            this.colOnlineStatus.OptionsColumn.AllowFocus = false;
            this.colOnlineStatus.OptionsColumn.AllowMove = false;
            this.colOnlineStatus.OptionsColumn.AllowShowHide = false;
            this.colOnlineStatus.OptionsColumn.AllowSize = false;
            this.colOnlineStatus.OptionsColumn.FixedWidth = true;
            this.colOnlineStatus.OptionsFilter.AllowFilter = false;
            this.colOnlineStatus.Visible = true;
            this.colOnlineStatus.Width = 70;
            // 
            // cmbOnlineStatus
            // 
            this.cmbOnlineStatus.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.cmbOnlineStatus.AutoHeight = false;
            this.cmbOnlineStatus.Name = "cmbOnlineStatus";
            // 
            // bandDevice
            // 
            this.bandDevice.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.bandDevice.AppearanceHeader.Options.UseFont = true;
            this.bandDevice.AppearanceHeader.Options.UseTextOptions = true;
            this.bandDevice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandDevice.Caption = "关键词竞价-PC端";
            this.bandDevice.Columns.Add(this.colPriceBeforeBidPC);
            this.bandDevice.Columns.Add(this.colPriceBeforeBidMobile);
            this.bandDevice.Columns.Add(this.colCurPricePC);
            this.bandDevice.Columns.Add(this.colCurPriceMobile);
            this.bandDevice.Columns.Add(this.colPriceRatio);
            this.bandDevice.Columns.Add(this.colLastRankInfo);
            this.bandDevice.Columns.Add(this.colCurrentRankInfo);
            this.bandDevice.Columns.Add(this.colBidRegion);
            this.bandDevice.Columns.Add(this.colTargetInfo1);
            this.bandDevice.Columns.Add(this.colMaxOption1);
            this.bandDevice.Columns.Add(this.colOption1);
            this.bandDevice.Columns.Add(this.colTargetInfo2);
            this.bandDevice.Columns.Add(this.colMaxOption2);
            this.bandDevice.Columns.Add(this.colOption2);
            this.bandDevice.Columns.Add(this.colBidResult);
            this.bandDevice.Columns.Add(this.colHtmlPath);
            this.bandDevice.Name = "bandDevice";
            this.bandDevice.OptionsBand.AllowMove = false;
            this.bandDevice.Width = 1319;
            // 
            // colPriceBeforeBidPC
            // 
            this.colPriceBeforeBidPC.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colPriceBeforeBidPC.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colPriceBeforeBidPC.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPriceBeforeBidPC.AppearanceCell.Options.UseFont = true;
            this.colPriceBeforeBidPC.AppearanceCell.Options.UseTextOptions = true;
            this.colPriceBeforeBidPC.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPriceBeforeBidPC.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colPriceBeforeBidPC.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colPriceBeforeBidPC.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPriceBeforeBidPC.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colPriceBeforeBidPC.AppearanceHeader.Options.UseBackColor = true;
            this.colPriceBeforeBidPC.AppearanceHeader.Options.UseFont = true;
            this.colPriceBeforeBidPC.AppearanceHeader.Options.UseForeColor = true;
            this.colPriceBeforeBidPC.AppearanceHeader.Options.UseTextOptions = true;
            this.colPriceBeforeBidPC.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPriceBeforeBidPC.Caption = "原价-PC端";
            this.colPriceBeforeBidPC.DisplayFormat.FormatString = "c2";
            this.colPriceBeforeBidPC.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPriceBeforeBidPC.FieldName = "PriceBeforeBid";
            this.colPriceBeforeBidPC.MinWidth = 10;
            this.colPriceBeforeBidPC.Name = "colPriceBeforeBidPC";
            this.colPriceBeforeBidPC.OptionsColumn.AllowEdit = false;
            this.colPriceBeforeBidPC.OptionsColumn.AllowFocus = false;
            this.colPriceBeforeBidPC.OptionsColumn.AllowMove = false;
            this.colPriceBeforeBidPC.OptionsColumn.AllowShowHide = false;
            this.colPriceBeforeBidPC.OptionsColumn.FixedWidth = true;
            this.colPriceBeforeBidPC.OptionsFilter.AllowFilter = false;
            this.colPriceBeforeBidPC.Visible = true;
            this.colPriceBeforeBidPC.Width = 80;
            // 
            // colPriceBeforeBidMobile
            // 
            this.colPriceBeforeBidMobile.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colPriceBeforeBidMobile.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colPriceBeforeBidMobile.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPriceBeforeBidMobile.AppearanceCell.Options.UseFont = true;
            this.colPriceBeforeBidMobile.AppearanceCell.Options.UseTextOptions = true;
            this.colPriceBeforeBidMobile.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPriceBeforeBidMobile.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colPriceBeforeBidMobile.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colPriceBeforeBidMobile.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPriceBeforeBidMobile.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colPriceBeforeBidMobile.AppearanceHeader.Options.UseBackColor = true;
            this.colPriceBeforeBidMobile.AppearanceHeader.Options.UseFont = true;
            this.colPriceBeforeBidMobile.AppearanceHeader.Options.UseForeColor = true;
            this.colPriceBeforeBidMobile.AppearanceHeader.Options.UseTextOptions = true;
            this.colPriceBeforeBidMobile.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPriceBeforeBidMobile.Caption = "原价-移动端";
            this.colPriceBeforeBidMobile.DisplayFormat.FormatString = "c2";
            this.colPriceBeforeBidMobile.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPriceBeforeBidMobile.FieldName = "MobilePriceBeforeBid";
            this.colPriceBeforeBidMobile.MinWidth = 10;
            this.colPriceBeforeBidMobile.Name = "colPriceBeforeBidMobile";
            this.colPriceBeforeBidMobile.OptionsColumn.AllowEdit = false;
            this.colPriceBeforeBidMobile.OptionsColumn.AllowFocus = false;
            this.colPriceBeforeBidMobile.OptionsColumn.AllowMove = false;
            this.colPriceBeforeBidMobile.OptionsColumn.AllowShowHide = false;
            this.colPriceBeforeBidMobile.OptionsColumn.FixedWidth = true;
            this.colPriceBeforeBidMobile.OptionsFilter.AllowFilter = false;
            this.colPriceBeforeBidMobile.Visible = true;
            this.colPriceBeforeBidMobile.Width = 80;
            // 
            // colCurPricePC
            // 
            this.colCurPricePC.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colCurPricePC.AppearanceCell.Options.UseFont = true;
            this.colCurPricePC.AppearanceCell.Options.UseTextOptions = true;
            this.colCurPricePC.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCurPricePC.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colCurPricePC.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colCurPricePC.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colCurPricePC.AppearanceHeader.Options.UseBackColor = true;
            this.colCurPricePC.AppearanceHeader.Options.UseFont = true;
            this.colCurPricePC.AppearanceHeader.Options.UseTextOptions = true;
            this.colCurPricePC.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCurPricePC.Caption = "现价-PC端";
            this.colCurPricePC.DisplayFormat.FormatString = "c2";
            this.colCurPricePC.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCurPricePC.FieldName = "Price";
            this.colCurPricePC.Name = "colCurPricePC";
            this.colCurPricePC.OptionsColumn.AllowEdit = false;
            this.colCurPricePC.OptionsColumn.AllowFocus = false;
            this.colCurPricePC.OptionsColumn.AllowMove = false;
            this.colCurPricePC.OptionsColumn.AllowShowHide = false;
            this.colCurPricePC.OptionsFilter.AllowFilter = false;
            this.colCurPricePC.Visible = true;
            this.colCurPricePC.Width = 74;
            // 
            // colCurPriceMobile
            // 
            this.colCurPriceMobile.AppearanceCell.Options.UseTextOptions = true;
            this.colCurPriceMobile.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCurPriceMobile.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colCurPriceMobile.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colCurPriceMobile.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colCurPriceMobile.AppearanceHeader.Options.UseBackColor = true;
            this.colCurPriceMobile.AppearanceHeader.Options.UseFont = true;
            this.colCurPriceMobile.AppearanceHeader.Options.UseTextOptions = true;
            this.colCurPriceMobile.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCurPriceMobile.Caption = "现价-移动端";
            this.colCurPriceMobile.DisplayFormat.FormatString = "c2";
            this.colCurPriceMobile.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCurPriceMobile.FieldName = "MobilePrice";
            this.colCurPriceMobile.Name = "colCurPriceMobile";
            this.colCurPriceMobile.OptionsColumn.AllowEdit = false;
            this.colCurPriceMobile.OptionsColumn.AllowFocus = false;
            this.colCurPriceMobile.OptionsColumn.AllowMove = false;
            this.colCurPriceMobile.Visible = true;
            this.colCurPriceMobile.Width = 86;
            // 
            // colPriceRatio
            // 
            this.colPriceRatio.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colPriceRatio.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colPriceRatio.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPriceRatio.AppearanceCell.Options.UseFont = true;
            this.colPriceRatio.AppearanceCell.Options.UseTextOptions = true;
            this.colPriceRatio.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPriceRatio.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colPriceRatio.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colPriceRatio.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPriceRatio.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colPriceRatio.AppearanceHeader.Options.UseBackColor = true;
            this.colPriceRatio.AppearanceHeader.Options.UseFont = true;
            this.colPriceRatio.AppearanceHeader.Options.UseForeColor = true;
            this.colPriceRatio.AppearanceHeader.Options.UseTextOptions = true;
            this.colPriceRatio.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPriceRatio.Caption = "移动出价比例";
            this.colPriceRatio.DisplayFormat.FormatString = "f2";
            this.colPriceRatio.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPriceRatio.FieldName = "PriceRatio";
            this.colPriceRatio.MinWidth = 10;
            this.colPriceRatio.Name = "colPriceRatio";
            this.colPriceRatio.OptionsColumn.AllowEdit = false;
            this.colPriceRatio.OptionsColumn.AllowFocus = false;
            this.colPriceRatio.OptionsColumn.AllowShowHide = false;
            this.colPriceRatio.OptionsColumn.FixedWidth = true;
            this.colPriceRatio.OptionsFilter.AllowFilter = false;
            this.colPriceRatio.Width = 91;
            // 
            // colLastRankInfo
            // 
            this.colLastRankInfo.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colLastRankInfo.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colLastRankInfo.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colLastRankInfo.AppearanceCell.Options.UseFont = true;
            this.colLastRankInfo.AppearanceCell.Options.UseTextOptions = true;
            this.colLastRankInfo.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colLastRankInfo.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colLastRankInfo.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colLastRankInfo.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colLastRankInfo.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colLastRankInfo.AppearanceHeader.Options.UseBackColor = true;
            this.colLastRankInfo.AppearanceHeader.Options.UseFont = true;
            this.colLastRankInfo.AppearanceHeader.Options.UseForeColor = true;
            this.colLastRankInfo.AppearanceHeader.Options.UseTextOptions = true;
            this.colLastRankInfo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colLastRankInfo.Caption = "原排名";
            this.colLastRankInfo.FieldName = "PreRankInfo";
            this.colLastRankInfo.MinWidth = 10;
            this.colLastRankInfo.Name = "colLastRankInfo";
            this.colLastRankInfo.OptionsColumn.AllowEdit = false;
            this.colLastRankInfo.OptionsColumn.AllowFocus = false;
            this.colLastRankInfo.OptionsColumn.AllowMove = false;
            this.colLastRankInfo.OptionsColumn.AllowShowHide = false;
            this.colLastRankInfo.OptionsColumn.FixedWidth = true;
            this.colLastRankInfo.OptionsFilter.AllowFilter = false;
            this.colLastRankInfo.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colLastRankInfo.Visible = true;
            this.colLastRankInfo.Width = 78;
            // 
            // colCurrentRankInfo
            // 
            this.colCurrentRankInfo.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colCurrentRankInfo.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colCurrentRankInfo.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colCurrentRankInfo.AppearanceCell.Options.UseFont = true;
            this.colCurrentRankInfo.AppearanceCell.Options.UseTextOptions = true;
            this.colCurrentRankInfo.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCurrentRankInfo.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colCurrentRankInfo.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colCurrentRankInfo.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colCurrentRankInfo.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colCurrentRankInfo.AppearanceHeader.Options.UseBackColor = true;
            this.colCurrentRankInfo.AppearanceHeader.Options.UseFont = true;
            this.colCurrentRankInfo.AppearanceHeader.Options.UseForeColor = true;
            this.colCurrentRankInfo.AppearanceHeader.Options.UseTextOptions = true;
            this.colCurrentRankInfo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCurrentRankInfo.Caption = "现排名";
            this.colCurrentRankInfo.FieldName = "CurRankInfo";
            this.colCurrentRankInfo.MinWidth = 10;
            this.colCurrentRankInfo.Name = "colCurrentRankInfo";
            this.colCurrentRankInfo.OptionsColumn.AllowEdit = false;
            this.colCurrentRankInfo.OptionsColumn.AllowFocus = false;
            this.colCurrentRankInfo.OptionsColumn.AllowMove = false;
            this.colCurrentRankInfo.OptionsColumn.AllowShowHide = false;
            this.colCurrentRankInfo.OptionsColumn.FixedWidth = true;
            this.colCurrentRankInfo.OptionsFilter.AllowFilter = false;
            this.colCurrentRankInfo.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colCurrentRankInfo.Visible = true;
            this.colCurrentRankInfo.Width = 81;
            // 
            // colBidRegion
            // 
            this.colBidRegion.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colBidRegion.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colBidRegion.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colBidRegion.AppearanceCell.Options.UseFont = true;
            this.colBidRegion.AppearanceCell.Options.UseTextOptions = true;
            this.colBidRegion.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBidRegion.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colBidRegion.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colBidRegion.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colBidRegion.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colBidRegion.AppearanceHeader.Options.UseBackColor = true;
            this.colBidRegion.AppearanceHeader.Options.UseFont = true;
            this.colBidRegion.AppearanceHeader.Options.UseForeColor = true;
            this.colBidRegion.AppearanceHeader.Options.UseTextOptions = true;
            this.colBidRegion.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBidRegion.Caption = "竞价地域";
            this.colBidRegion.ColumnEdit = this.cmbRegion;
            this.colBidRegion.FieldName = "Region";
            this.colBidRegion.MinWidth = 10;
            this.colBidRegion.Name = "colBidRegion";
            this.colBidRegion.OptionsColumn.AllowEdit = false;
            this.colBidRegion.OptionsColumn.AllowFocus = false;
            this.colBidRegion.OptionsColumn.AllowMove = false;
            this.colBidRegion.OptionsColumn.AllowShowHide = false;
            this.colBidRegion.OptionsColumn.FixedWidth = true;
            this.colBidRegion.OptionsFilter.AllowFilter = false;
            this.colBidRegion.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colBidRegion.Visible = true;
            this.colBidRegion.Width = 76;
            // 
            // cmbRegion
            // 
            this.cmbRegion.AutoHeight = false;
            this.cmbRegion.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbRegion.Name = "cmbRegion";
            // 
            // colTargetInfo1
            // 
            this.colTargetInfo1.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colTargetInfo1.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colTargetInfo1.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colTargetInfo1.AppearanceCell.Options.UseFont = true;
            this.colTargetInfo1.AppearanceCell.Options.UseTextOptions = true;
            this.colTargetInfo1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTargetInfo1.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colTargetInfo1.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colTargetInfo1.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colTargetInfo1.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colTargetInfo1.AppearanceHeader.Options.UseBackColor = true;
            this.colTargetInfo1.AppearanceHeader.Options.UseFont = true;
            this.colTargetInfo1.AppearanceHeader.Options.UseForeColor = true;
            this.colTargetInfo1.AppearanceHeader.Options.UseTextOptions = true;
            this.colTargetInfo1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTargetInfo1.Caption = "目标-左侧";
            this.colTargetInfo1.FieldName = "TargetInfo1";
            this.colTargetInfo1.MinWidth = 10;
            this.colTargetInfo1.Name = "colTargetInfo1";
            this.colTargetInfo1.OptionsColumn.AllowEdit = false;
            this.colTargetInfo1.OptionsColumn.AllowFocus = false;
            this.colTargetInfo1.OptionsColumn.AllowMove = false;
            this.colTargetInfo1.OptionsColumn.AllowShowHide = false;
            this.colTargetInfo1.OptionsColumn.FixedWidth = true;
            this.colTargetInfo1.OptionsFilter.AllowFilter = false;
            this.colTargetInfo1.Visible = true;
            this.colTargetInfo1.Width = 102;
            // 
            // colMaxOption1
            // 
            this.colMaxOption1.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colMaxOption1.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colMaxOption1.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colMaxOption1.AppearanceCell.Options.UseFont = true;
            this.colMaxOption1.AppearanceCell.Options.UseTextOptions = true;
            this.colMaxOption1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colMaxOption1.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colMaxOption1.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colMaxOption1.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colMaxOption1.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(15, 16, 16);
            this.colMaxOption1.AppearanceHeader.Options.UseBackColor = true;
            this.colMaxOption1.AppearanceHeader.Options.UseFont = true;
            this.colMaxOption1.AppearanceHeader.Options.UseForeColor = true;
            this.colMaxOption1.AppearanceHeader.Options.UseTextOptions = true;
            this.colMaxOption1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colMaxOption1.Caption = "限价-左侧";
            this.colMaxOption1.DisplayFormat.FormatString = "c2";
            this.colMaxOption1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colMaxOption1.FieldName = "Maxprice1";
            this.colMaxOption1.MinWidth = 10;
            this.colMaxOption1.Name = "colMaxOption1";
            this.colMaxOption1.OptionsColumn.AllowEdit = false;
            this.colMaxOption1.OptionsColumn.AllowFocus = false;
            this.colMaxOption1.OptionsColumn.AllowMove = false;
            this.colMaxOption1.OptionsColumn.AllowShowHide = false;
            this.colMaxOption1.OptionsColumn.FixedWidth = true;
            this.colMaxOption1.OptionsFilter.AllowFilter = false;
            this.colMaxOption1.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            this.colMaxOption1.Visible = true;
            this.colMaxOption1.Width = 70;
            // 
            // colOption1
            // 
            this.colOption1.AppearanceCell.Options.UseTextOptions = true;
            this.colOption1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOption1.AppearanceHeader.Options.UseTextOptions = true;
            this.colOption1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOption1.Caption = "高于限价-左侧";
            this.colOption1.ColumnEdit = this.cmbMaxOption;
            this.colOption1.FieldName = "Maxoption1";
            this.colOption1.Name = "colOption1";
            this.colOption1.OptionsColumn.AllowEdit = false;
            this.colOption1.OptionsColumn.AllowFocus = false;
            this.colOption1.OptionsColumn.AllowMove = false;
            this.colOption1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colOption1.Visible = true;
            this.colOption1.Width = 101;
            // 
            // cmbMaxOption
            // 
            this.cmbMaxOption.AutoHeight = false;
            this.cmbMaxOption.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbMaxOption.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("限价内的最优排名", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("使用最高限价", 2, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("调回关键词原价", 3, -1)});
            this.cmbMaxOption.Name = "cmbMaxOption";
            // 
            // colTargetInfo2
            // 
            this.colTargetInfo2.AppearanceCell.Options.UseTextOptions = true;
            this.colTargetInfo2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTargetInfo2.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colTargetInfo2.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colTargetInfo2.AppearanceHeader.Options.UseBackColor = true;
            this.colTargetInfo2.AppearanceHeader.Options.UseTextOptions = true;
            this.colTargetInfo2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTargetInfo2.Caption = "目标-右侧";
            this.colTargetInfo2.FieldName = "TargetInfo2";
            this.colTargetInfo2.Name = "colTargetInfo2";
            this.colTargetInfo2.OptionsColumn.AllowEdit = false;
            this.colTargetInfo2.OptionsColumn.AllowFocus = false;
            this.colTargetInfo2.OptionsColumn.AllowMove = false;
            this.colTargetInfo2.Visible = true;
            this.colTargetInfo2.Width = 74;
            // 
            // colMaxOption2
            // 
            this.colMaxOption2.AppearanceCell.Options.UseTextOptions = true;
            this.colMaxOption2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colMaxOption2.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colMaxOption2.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.colMaxOption2.AppearanceHeader.Options.UseBackColor = true;
            this.colMaxOption2.AppearanceHeader.Options.UseTextOptions = true;
            this.colMaxOption2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colMaxOption2.Caption = "限价-右侧";
            this.colMaxOption2.DisplayFormat.FormatString = "c2";
            this.colMaxOption2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colMaxOption2.FieldName = "Maxprice2";
            this.colMaxOption2.Name = "colMaxOption2";
            this.colMaxOption2.OptionsColumn.AllowEdit = false;
            this.colMaxOption2.OptionsColumn.AllowFocus = false;
            this.colMaxOption2.Visible = true;
            this.colMaxOption2.Width = 83;
            // 
            // colOption2
            // 
            this.colOption2.AppearanceCell.Options.UseTextOptions = true;
            this.colOption2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOption2.AppearanceHeader.Options.UseTextOptions = true;
            this.colOption2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOption2.Caption = "高于限价-右侧";
            this.colOption2.ColumnEdit = this.cmbMaxOption;
            this.colOption2.FieldName = "Maxoption2";
            this.colOption2.Name = "colOption2";
            this.colOption2.OptionsColumn.AllowEdit = false;
            this.colOption2.OptionsColumn.AllowFocus = false;
            this.colOption2.OptionsColumn.AllowMove = false;
            this.colOption2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colOption2.Visible = true;
            this.colOption2.Width = 103;
            // 
            // colHtmlPath
            // 
            this.colHtmlPath.AppearanceCell.Options.UseTextOptions = true;
            this.colHtmlPath.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colHtmlPath.AppearanceHeader.Options.UseTextOptions = true;
            this.colHtmlPath.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colHtmlPath.Caption = "快照";
            this.colHtmlPath.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.colHtmlPath.FieldName = "HtmlPath";
            this.colHtmlPath.Name = "colHtmlPath";
            this.colHtmlPath.Visible = true;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Caption = "查看";
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // bandCost
            // 
            this.bandCost.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.bandCost.AppearanceHeader.Options.UseFont = true;
            this.bandCost.AppearanceHeader.Options.UseTextOptions = true;
            this.bandCost.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandCost.Caption = "关键词消费记录";
            this.bandCost.Columns.Add(this.colCost);
            this.bandCost.Columns.Add(this.colClick);
            this.bandCost.Columns.Add(this.colCPC);
            this.bandCost.Name = "bandCost";
            this.bandCost.OptionsBand.AllowMove = false;
            this.bandCost.Visible = false;
            this.bandCost.Width = 60;
            // 
            // colCost
            // 
            this.colCost.AppearanceCell.Options.UseTextOptions = true;
            this.colCost.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCost.AppearanceHeader.Options.UseTextOptions = true;
            this.colCost.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCost.Caption = "消费";
            this.colCost.DisplayFormat.FormatString = "N2";
            this.colCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCost.FieldName = "Cost";
            this.colCost.Name = "colCost";
            this.colCost.OptionsColumn.AllowEdit = false;
            this.colCost.OptionsColumn.AllowFocus = false;
            this.colCost.OptionsColumn.AllowMove = false;
            this.colCost.OptionsFilter.AllowFilter = false;
            this.colCost.Width = 60;
            // 
            // colClick
            // 
            this.colClick.AppearanceCell.Options.UseTextOptions = true;
            this.colClick.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colClick.AppearanceHeader.Options.UseTextOptions = true;
            this.colClick.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colClick.Caption = "点击";
            this.colClick.DisplayFormat.FormatString = "N0";
            this.colClick.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colClick.FieldName = "Click";
            this.colClick.Name = "colClick";
            this.colClick.OptionsColumn.AllowEdit = false;
            this.colClick.OptionsColumn.AllowFocus = false;
            this.colClick.OptionsColumn.AllowMove = false;
            this.colClick.OptionsFilter.AllowFilter = false;
            this.colClick.Width = 60;
            // 
            // colCPC
            // 
            this.colCPC.AppearanceCell.Options.UseTextOptions = true;
            this.colCPC.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCPC.AppearanceHeader.Options.UseTextOptions = true;
            this.colCPC.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCPC.Caption = "CPC";
            this.colCPC.DisplayFormat.FormatString = "N2";
            this.colCPC.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCPC.FieldName = "CPC";
            this.colCPC.Name = "colCPC";
            this.colCPC.OptionsColumn.AllowEdit = false;
            this.colCPC.OptionsColumn.AllowFocus = false;
            this.colCPC.OptionsColumn.AllowMove = false;
            this.colCPC.OptionsFilter.AllowFilter = false;
            this.colCPC.Width = 60;
            // 
            // toolTipController
            // 
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ToolTipController_GetActiveObjectInfo);
            // 
            // BidSogouGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.strategyGridControl);
            this.Name = "BidSogouGridControl";
            this.Size = new System.Drawing.Size(1194, 563);
            ((System.ComponentModel.ISupportInitialize)(imageCollection_Quality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.strategyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.strategyGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMatchType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOnlineStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRegion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMaxOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl strategyGridControl;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView strategyGridView;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPlanName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUnitName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMatchType;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbMatchType;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colStatus;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colQuality;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbQuality;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPriceBeforeBidPC;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPriceBeforeBidMobile;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPriceRatio;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colLastRankInfo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCurrentRankInfo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBidRegion;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTargetInfo1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMaxOption1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBidResult;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCost;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colClick;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCPC;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCurPricePC;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCurPriceMobile;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTargetInfo2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMaxOption2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbRegion;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOption1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOption2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbMaxOption;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHtmlPath;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandState;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOnlineStatus;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandDevice;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandCost;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit cmbOnlineStatus;
        private DevExpress.Utils.ToolTipController toolTipController;
    }
}
