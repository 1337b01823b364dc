namespace JaldaTix.Controls.BizControls.EditorControls
{
    partial class RecordTrackingControl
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
            this.tc_tracking = new DevExpress.XtraTab.XtraTabControl();
            this.tab_kwtrack_editor = new DevExpress.XtraTab.XtraTabPage();
            this.trackRTimeCbe_kw = new JaldaTix.Controls.BaseControls.RecordTimeComboBoxEdit();
            this.txt_kw = new DevExpress.XtraEditors.TextEdit();
            this.btn_trackingExport_kw = new DevExpress.XtraEditors.SimpleButton();
            this.btn_kw_search = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl_kw = new DevExpress.XtraGrid.GridControl();
            this.gridViewTracking_kw = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.RefreshTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AccName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PlanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UnitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KeyWordName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MatchType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Price_num = new DevExpress.XtraGrid.Columns.GridColumn();
            this.URL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MobileDestinationUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Status = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IsRefreshSuccess = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tab_sltrack_editor = new DevExpress.XtraTab.XtraTabPage();
            this.trackRTimeCbe_sl = new JaldaTix.Controls.BaseControls.RecordTimeComboBoxEdit();
            this.txt_sl = new DevExpress.XtraEditors.TextEdit();
            this.btn_trackingExport_sl = new DevExpress.XtraEditors.SimpleButton();
            this.btn_sl_search = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl_sl = new DevExpress.XtraGrid.GridControl();
            this.gridViewTracking_sl = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.RefreshTime_sl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AccName_sl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PlanName_sl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UnitName_sl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Subdes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Sublink = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Device = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Status_sl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.result = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.tc_tracking)).BeginInit();
            this.tc_tracking.SuspendLayout();
            this.tab_kwtrack_editor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_kw.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_kw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTracking_kw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.tab_sltrack_editor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_sl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_sl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTracking_sl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tc_tracking
            // 
            this.tc_tracking.Appearance.BackColor = System.Drawing.Color.White;
            this.tc_tracking.Appearance.Options.UseBackColor = true;
            this.tc_tracking.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(120)))), ((int)(((byte)(198)))));
            this.tc_tracking.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.White;
            this.tc_tracking.AppearancePage.HeaderActive.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tc_tracking.AppearancePage.HeaderActive.ForeColor = System.Drawing.Color.White;
            this.tc_tracking.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tc_tracking.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.tc_tracking.AppearancePage.HeaderActive.Options.UseFont = true;
            this.tc_tracking.AppearancePage.HeaderActive.Options.UseForeColor = true;
            this.tc_tracking.AppearancePage.HeaderDisabled.BackColor = System.Drawing.Color.White;
            this.tc_tracking.AppearancePage.HeaderDisabled.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.tc_tracking.AppearancePage.HeaderDisabled.ForeColor = System.Drawing.Color.White;
            this.tc_tracking.AppearancePage.HeaderDisabled.Options.UseBackColor = true;
            this.tc_tracking.AppearancePage.HeaderDisabled.Options.UseFont = true;
            this.tc_tracking.AppearancePage.HeaderDisabled.Options.UseForeColor = true;
            this.tc_tracking.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.tc_tracking.AppearancePage.PageClient.Options.UseBackColor = true;
            this.tc_tracking.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tc_tracking.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.tc_tracking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc_tracking.Location = new System.Drawing.Point(0, 0);
            this.tc_tracking.LookAndFeel.SkinName = "Office 2013";
            this.tc_tracking.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.tc_tracking.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tc_tracking.Name = "tc_tracking";
            this.tc_tracking.SelectedTabPage = this.tab_kwtrack_editor;
            this.tc_tracking.Size = new System.Drawing.Size(831, 423);
            this.tc_tracking.TabIndex = 0;
            this.tc_tracking.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tab_kwtrack_editor,
            this.tab_sltrack_editor});
            // 
            // tab_kwtrack_editor
            // 
            this.tab_kwtrack_editor.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.tab_kwtrack_editor.Appearance.PageClient.Options.UseBackColor = true;
            this.tab_kwtrack_editor.Controls.Add(this.trackRTimeCbe_kw);
            this.tab_kwtrack_editor.Controls.Add(this.txt_kw);
            this.tab_kwtrack_editor.Controls.Add(this.btn_trackingExport_kw);
            this.tab_kwtrack_editor.Controls.Add(this.btn_kw_search);
            this.tab_kwtrack_editor.Controls.Add(this.gridControl_kw);
            this.tab_kwtrack_editor.Name = "tab_kwtrack_editor";
            this.tab_kwtrack_editor.Size = new System.Drawing.Size(829, 392);
            this.tab_kwtrack_editor.Tag = "tag_kwtrack";
            this.tab_kwtrack_editor.Text = "关键词";
            // 
            // trackRTimeCbe_kw
            // 
            this.trackRTimeCbe_kw.BackColor = System.Drawing.SystemColors.Window;
            this.trackRTimeCbe_kw.Location = new System.Drawing.Point(573, 11);
            this.trackRTimeCbe_kw.Name = "trackRTimeCbe_kw";
            this.trackRTimeCbe_kw.Size = new System.Drawing.Size(128, 28);
            this.trackRTimeCbe_kw.TabIndex = 165;
            this.trackRTimeCbe_kw.Tag = "tag_time_kw";
            // 
            // txt_kw
            // 
            this.txt_kw.Location = new System.Drawing.Point(3, 15);
            this.txt_kw.Name = "txt_kw";
            this.txt_kw.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_kw.Properties.Appearance.Options.UseFont = true;
            this.txt_kw.Size = new System.Drawing.Size(176, 24);
            this.txt_kw.TabIndex = 164;
            this.txt_kw.Tag = "tag_kwtxt";
            // 
            // btn_trackingExport_kw
            // 
            this.btn_trackingExport_kw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_trackingExport_kw.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btn_trackingExport_kw.Appearance.Options.UseFont = true;
            this.btn_trackingExport_kw.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_trackingExport_kw.Location = new System.Drawing.Point(721, 14);
            this.btn_trackingExport_kw.Name = "btn_trackingExport_kw";
            this.btn_trackingExport_kw.Size = new System.Drawing.Size(76, 25);
            this.btn_trackingExport_kw.TabIndex = 163;
            this.btn_trackingExport_kw.Tag = "tag_export_kw";
            this.btn_trackingExport_kw.Text = "导出";
            // 
            // btn_kw_search
            // 
            this.btn_kw_search.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btn_kw_search.Appearance.Options.UseFont = true;
            this.btn_kw_search.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_kw_search.Location = new System.Drawing.Point(196, 14);
            this.btn_kw_search.Name = "btn_kw_search";
            this.btn_kw_search.Size = new System.Drawing.Size(76, 25);
            this.btn_kw_search.TabIndex = 162;
            this.btn_kw_search.Tag = "tag_kwbtn";
            this.btn_kw_search.Text = "搜索";
            // 
            // gridControl_kw
            // 
            this.gridControl_kw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl_kw.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.gridControl_kw.Location = new System.Drawing.Point(4, 45);
            this.gridControl_kw.MainView = this.gridViewTracking_kw;
            this.gridControl_kw.Name = "gridControl_kw";
            this.gridControl_kw.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gridControl_kw.Size = new System.Drawing.Size(820, 344);
            this.gridControl_kw.TabIndex = 161;
            this.gridControl_kw.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTracking_kw,
            this.gridView1});
            // 
            // gridViewTracking_kw
            // 
            this.gridViewTracking_kw.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.gridViewTracking_kw.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.gridViewTracking_kw.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewTracking_kw.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewTracking_kw.Appearance.FocusedCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.gridViewTracking_kw.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewTracking_kw.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewTracking_kw.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewTracking_kw.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewTracking_kw.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.gridViewTracking_kw.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewTracking_kw.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gridViewTracking_kw.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewTracking_kw.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.gridViewTracking_kw.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewTracking_kw.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewTracking_kw.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridViewTracking_kw.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewTracking_kw.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.gridViewTracking_kw.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewTracking_kw.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewTracking_kw.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.gridViewTracking_kw.Appearance.Row.Options.UseFont = true;
            this.gridViewTracking_kw.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewTracking_kw.Appearance.SelectedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewTracking_kw.Appearance.SelectedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.gridViewTracking_kw.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewTracking_kw.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gridViewTracking_kw.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewTracking_kw.ColumnPanelRowHeight = 25;
            this.gridViewTracking_kw.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.RefreshTime,
            this.AccName,
            this.PlanName,
            this.UnitName,
            this.KeyWordName,
            this.MatchType,
            this.Price_num,
            this.URL,
            this.MobileDestinationUrl,
            this.Status,
            this.IsRefreshSuccess});
            this.gridViewTracking_kw.CustomizationFormBounds = new System.Drawing.Rectangle(996, 541, 216, 187);
            this.gridViewTracking_kw.GridControl = this.gridControl_kw;
            this.gridViewTracking_kw.Name = "gridViewTracking_kw";
            this.gridViewTracking_kw.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewTracking_kw.OptionsPrint.AutoWidth = false;
            this.gridViewTracking_kw.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewTracking_kw.OptionsView.ColumnAutoWidth = false;
            this.gridViewTracking_kw.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewTracking_kw.OptionsView.ShowGroupPanel = false;
            this.gridViewTracking_kw.OptionsView.ShowIndicator = false;
            this.gridViewTracking_kw.PaintStyleName = "Skin";
            this.gridViewTracking_kw.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.RefreshTime, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // RefreshTime
            // 
            this.RefreshTime.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.RefreshTime.AppearanceCell.Options.UseFont = true;
            this.RefreshTime.AppearanceCell.Options.UseTextOptions = true;
            this.RefreshTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.RefreshTime.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.RefreshTime.AppearanceHeader.Options.UseFont = true;
            this.RefreshTime.AppearanceHeader.Options.UseTextOptions = true;
            this.RefreshTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.RefreshTime.Caption = "日期";
            this.RefreshTime.DisplayFormat.FormatString = "yyyy/MM/dd HH:mm";
            this.RefreshTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.RefreshTime.FieldName = "RefreshTime";
            this.RefreshTime.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.RefreshTime.Name = "RefreshTime";
            this.RefreshTime.OptionsColumn.AllowEdit = false;
            this.RefreshTime.OptionsColumn.AllowFocus = false;
            this.RefreshTime.OptionsColumn.AllowMove = false;
            this.RefreshTime.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.RefreshTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.RefreshTime.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.RefreshTime.Visible = true;
            this.RefreshTime.VisibleIndex = 0;
            this.RefreshTime.Width = 147;
            // 
            // AccName
            // 
            this.AccName.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.AccName.AppearanceCell.Options.UseFont = true;
            this.AccName.AppearanceCell.Options.UseTextOptions = true;
            this.AccName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.AccName.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.AccName.AppearanceHeader.Options.UseFont = true;
            this.AccName.AppearanceHeader.Options.UseTextOptions = true;
            this.AccName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.AccName.Caption = "账户";
            this.AccName.FieldName = "AccName";
            this.AccName.Name = "AccName";
            this.AccName.OptionsColumn.AllowEdit = false;
            this.AccName.OptionsColumn.AllowMove = false;
            this.AccName.Visible = true;
            this.AccName.VisibleIndex = 1;
            this.AccName.Width = 92;
            // 
            // PlanName
            // 
            this.PlanName.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.PlanName.AppearanceCell.Options.UseFont = true;
            this.PlanName.AppearanceCell.Options.UseTextOptions = true;
            this.PlanName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.PlanName.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.PlanName.AppearanceHeader.Options.UseFont = true;
            this.PlanName.AppearanceHeader.Options.UseTextOptions = true;
            this.PlanName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PlanName.Caption = "推广计划";
            this.PlanName.FieldName = "PlanName";
            this.PlanName.Name = "PlanName";
            this.PlanName.OptionsColumn.AllowEdit = false;
            this.PlanName.OptionsColumn.AllowMove = false;
            this.PlanName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.PlanName.Visible = true;
            this.PlanName.VisibleIndex = 2;
            this.PlanName.Width = 92;
            // 
            // UnitName
            // 
            this.UnitName.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.UnitName.AppearanceCell.Options.UseFont = true;
            this.UnitName.AppearanceCell.Options.UseTextOptions = true;
            this.UnitName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.UnitName.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.UnitName.AppearanceHeader.Options.UseFont = true;
            this.UnitName.AppearanceHeader.Options.UseTextOptions = true;
            this.UnitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UnitName.Caption = "推广单元";
            this.UnitName.FieldName = "UnitName";
            this.UnitName.Name = "UnitName";
            this.UnitName.OptionsColumn.AllowEdit = false;
            this.UnitName.OptionsColumn.AllowMove = false;
            this.UnitName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.UnitName.Visible = true;
            this.UnitName.VisibleIndex = 3;
            this.UnitName.Width = 92;
            // 
            // KeyWordName
            // 
            this.KeyWordName.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.KeyWordName.AppearanceCell.Options.UseFont = true;
            this.KeyWordName.AppearanceCell.Options.UseTextOptions = true;
            this.KeyWordName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.KeyWordName.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.KeyWordName.AppearanceHeader.Options.UseFont = true;
            this.KeyWordName.AppearanceHeader.Options.UseTextOptions = true;
            this.KeyWordName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KeyWordName.Caption = "关键词";
            this.KeyWordName.FieldName = "Name";
            this.KeyWordName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.KeyWordName.Name = "KeyWordName";
            this.KeyWordName.OptionsColumn.AllowEdit = false;
            this.KeyWordName.OptionsColumn.AllowMove = false;
            this.KeyWordName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.KeyWordName.Visible = true;
            this.KeyWordName.VisibleIndex = 4;
            this.KeyWordName.Width = 92;
            // 
            // MatchType
            // 
            this.MatchType.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.MatchType.AppearanceCell.Options.UseFont = true;
            this.MatchType.AppearanceCell.Options.UseTextOptions = true;
            this.MatchType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MatchType.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.MatchType.AppearanceHeader.Options.UseFont = true;
            this.MatchType.AppearanceHeader.Options.UseTextOptions = true;
            this.MatchType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MatchType.Caption = "匹配方式";
            this.MatchType.FieldName = "MatchType";
            this.MatchType.Name = "MatchType";
            this.MatchType.OptionsColumn.AllowEdit = false;
            this.MatchType.OptionsColumn.AllowMove = false;
            this.MatchType.Visible = true;
            this.MatchType.VisibleIndex = 5;
            this.MatchType.Width = 92;
            // 
            // Price_num
            // 
            this.Price_num.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Price_num.AppearanceCell.Options.UseFont = true;
            this.Price_num.AppearanceCell.Options.UseTextOptions = true;
            this.Price_num.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Price_num.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Price_num.AppearanceHeader.Options.UseFont = true;
            this.Price_num.AppearanceHeader.Options.UseTextOptions = true;
            this.Price_num.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Price_num.Caption = "出价";
            this.Price_num.FieldName = "Price_num";
            this.Price_num.Name = "Price_num";
            this.Price_num.OptionsColumn.AllowEdit = false;
            this.Price_num.OptionsColumn.AllowMove = false;
            this.Price_num.Visible = true;
            this.Price_num.VisibleIndex = 6;
            this.Price_num.Width = 92;
            // 
            // URL
            // 
            this.URL.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.URL.AppearanceCell.Options.UseFont = true;
            this.URL.AppearanceCell.Options.UseTextOptions = true;
            this.URL.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.URL.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.URL.AppearanceHeader.Options.UseFont = true;
            this.URL.AppearanceHeader.Options.UseTextOptions = true;
            this.URL.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.URL.Caption = "目标网址";
            this.URL.FieldName = "URL";
            this.URL.Name = "URL";
            this.URL.OptionsColumn.AllowEdit = false;
            this.URL.OptionsColumn.AllowMove = false;
            this.URL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.URL.Visible = true;
            this.URL.VisibleIndex = 7;
            this.URL.Width = 120;
            // 
            // MobileDestinationUrl
            // 
            this.MobileDestinationUrl.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.MobileDestinationUrl.AppearanceCell.Options.UseFont = true;
            this.MobileDestinationUrl.AppearanceCell.Options.UseTextOptions = true;
            this.MobileDestinationUrl.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MobileDestinationUrl.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.MobileDestinationUrl.AppearanceHeader.Options.UseFont = true;
            this.MobileDestinationUrl.AppearanceHeader.Options.UseTextOptions = true;
            this.MobileDestinationUrl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MobileDestinationUrl.Caption = "移动目标网址";
            this.MobileDestinationUrl.FieldName = "MobileDestinationUrl";
            this.MobileDestinationUrl.Name = "MobileDestinationUrl";
            this.MobileDestinationUrl.OptionsColumn.AllowEdit = false;
            this.MobileDestinationUrl.OptionsColumn.AllowMove = false;
            this.MobileDestinationUrl.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.MobileDestinationUrl.Visible = true;
            this.MobileDestinationUrl.VisibleIndex = 8;
            this.MobileDestinationUrl.Width = 120;
            // 
            // Status
            // 
            this.Status.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Status.AppearanceCell.Options.UseFont = true;
            this.Status.AppearanceCell.Options.UseTextOptions = true;
            this.Status.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Status.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Status.AppearanceHeader.Options.UseFont = true;
            this.Status.AppearanceHeader.Options.UseTextOptions = true;
            this.Status.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Status.Caption = "状态";
            this.Status.FieldName = "Status";
            this.Status.Name = "Status";
            this.Status.OptionsColumn.AllowEdit = false;
            this.Status.OptionsColumn.AllowMove = false;
            this.Status.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.Status.Visible = true;
            this.Status.VisibleIndex = 9;
            this.Status.Width = 92;
            // 
            // IsRefreshSuccess
            // 
            this.IsRefreshSuccess.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.IsRefreshSuccess.AppearanceCell.Options.UseFont = true;
            this.IsRefreshSuccess.AppearanceCell.Options.UseTextOptions = true;
            this.IsRefreshSuccess.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.IsRefreshSuccess.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.IsRefreshSuccess.AppearanceHeader.Options.UseFont = true;
            this.IsRefreshSuccess.AppearanceHeader.Options.UseTextOptions = true;
            this.IsRefreshSuccess.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IsRefreshSuccess.Caption = "执行结果";
            this.IsRefreshSuccess.FieldName = "IsRefreshSuccess";
            this.IsRefreshSuccess.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.IsRefreshSuccess.Name = "IsRefreshSuccess";
            this.IsRefreshSuccess.OptionsColumn.AllowEdit = false;
            this.IsRefreshSuccess.OptionsColumn.AllowMove = false;
            this.IsRefreshSuccess.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.IsRefreshSuccess.Visible = true;
            this.IsRefreshSuccess.VisibleIndex = 10;
            this.IsRefreshSuccess.Width = 92;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl_kw;
            this.gridView1.Name = "gridView1";
            // 
            // tab_sltrack_editor
            // 
            this.tab_sltrack_editor.Controls.Add(this.trackRTimeCbe_sl);
            this.tab_sltrack_editor.Controls.Add(this.txt_sl);
            this.tab_sltrack_editor.Controls.Add(this.btn_trackingExport_sl);
            this.tab_sltrack_editor.Controls.Add(this.btn_sl_search);
            this.tab_sltrack_editor.Controls.Add(this.gridControl_sl);
            this.tab_sltrack_editor.Name = "tab_sltrack_editor";
            this.tab_sltrack_editor.Size = new System.Drawing.Size(829, 392);
            this.tab_sltrack_editor.Tag = "tag_sltrack";
            this.tab_sltrack_editor.Text = "子链";
            // 
            // trackRTimeCbe_sl
            // 
            this.trackRTimeCbe_sl.BackColor = System.Drawing.SystemColors.Window;
            this.trackRTimeCbe_sl.Location = new System.Drawing.Point(574, 7);
            this.trackRTimeCbe_sl.Name = "trackRTimeCbe_sl";
            this.trackRTimeCbe_sl.Size = new System.Drawing.Size(128, 28);
            this.trackRTimeCbe_sl.TabIndex = 170;
            this.trackRTimeCbe_sl.Tag = "tag_time_sl";
            // 
            // txt_sl
            // 
            this.txt_sl.Location = new System.Drawing.Point(4, 11);
            this.txt_sl.Name = "txt_sl";
            this.txt_sl.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_sl.Properties.Appearance.Options.UseFont = true;
            this.txt_sl.Size = new System.Drawing.Size(176, 24);
            this.txt_sl.TabIndex = 169;
            this.txt_sl.Tag = "tag_sltxt";
            // 
            // btn_trackingExport_sl
            // 
            this.btn_trackingExport_sl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_trackingExport_sl.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btn_trackingExport_sl.Appearance.Options.UseFont = true;
            this.btn_trackingExport_sl.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_trackingExport_sl.Location = new System.Drawing.Point(722, 8);
            this.btn_trackingExport_sl.Name = "btn_trackingExport_sl";
            this.btn_trackingExport_sl.Size = new System.Drawing.Size(76, 25);
            this.btn_trackingExport_sl.TabIndex = 168;
            this.btn_trackingExport_sl.Tag = "tag_export_sl";
            this.btn_trackingExport_sl.Text = "导出";
            // 
            // btn_sl_search
            // 
            this.btn_sl_search.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btn_sl_search.Appearance.Options.UseFont = true;
            this.btn_sl_search.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_sl_search.Location = new System.Drawing.Point(197, 10);
            this.btn_sl_search.Name = "btn_sl_search";
            this.btn_sl_search.Size = new System.Drawing.Size(76, 25);
            this.btn_sl_search.TabIndex = 167;
            this.btn_sl_search.Tag = "tag_slbtn";
            this.btn_sl_search.Text = "搜索";
            // 
            // gridControl_sl
            // 
            this.gridControl_sl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl_sl.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.gridControl_sl.Location = new System.Drawing.Point(5, 41);
            this.gridControl_sl.MainView = this.gridViewTracking_sl;
            this.gridControl_sl.Name = "gridControl_sl";
            this.gridControl_sl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            this.gridControl_sl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gridControl_sl.Size = new System.Drawing.Size(820, 344);
            this.gridControl_sl.TabIndex = 166;
            this.gridControl_sl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTracking_sl,
            this.gridView2});
            // 
            // gridViewTracking_sl
            // 
            this.gridViewTracking_sl.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.gridViewTracking_sl.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.gridViewTracking_sl.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewTracking_sl.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewTracking_sl.Appearance.FocusedCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.gridViewTracking_sl.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewTracking_sl.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewTracking_sl.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewTracking_sl.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewTracking_sl.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.gridViewTracking_sl.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewTracking_sl.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gridViewTracking_sl.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewTracking_sl.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.gridViewTracking_sl.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewTracking_sl.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewTracking_sl.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridViewTracking_sl.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewTracking_sl.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.gridViewTracking_sl.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewTracking_sl.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewTracking_sl.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.gridViewTracking_sl.Appearance.Row.Options.UseFont = true;
            this.gridViewTracking_sl.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewTracking_sl.Appearance.SelectedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewTracking_sl.Appearance.SelectedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.gridViewTracking_sl.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewTracking_sl.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gridViewTracking_sl.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewTracking_sl.ColumnPanelRowHeight = 25;
            this.gridViewTracking_sl.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.RefreshTime_sl,
            this.AccName_sl,
            this.PlanName_sl,
            this.UnitName_sl,
            this.Subdes,
            this.Sublink,
            this.Device,
            this.Status_sl,
            this.result});
            this.gridViewTracking_sl.CustomizationFormBounds = new System.Drawing.Rectangle(996, 541, 216, 187);
            this.gridViewTracking_sl.GridControl = this.gridControl_sl;
            this.gridViewTracking_sl.Name = "gridViewTracking_sl";
            this.gridViewTracking_sl.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewTracking_sl.OptionsPrint.AutoWidth = false;
            this.gridViewTracking_sl.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewTracking_sl.OptionsView.ColumnAutoWidth = false;
            this.gridViewTracking_sl.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewTracking_sl.OptionsView.ShowGroupPanel = false;
            this.gridViewTracking_sl.OptionsView.ShowIndicator = false;
            this.gridViewTracking_sl.PaintStyleName = "Skin";
            this.gridViewTracking_sl.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.RefreshTime_sl, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // RefreshTime_sl
            // 
            this.RefreshTime_sl.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.RefreshTime_sl.AppearanceCell.Options.UseFont = true;
            this.RefreshTime_sl.AppearanceCell.Options.UseTextOptions = true;
            this.RefreshTime_sl.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.RefreshTime_sl.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.RefreshTime_sl.AppearanceHeader.Options.UseFont = true;
            this.RefreshTime_sl.AppearanceHeader.Options.UseTextOptions = true;
            this.RefreshTime_sl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.RefreshTime_sl.Caption = "日期";
            this.RefreshTime_sl.DisplayFormat.FormatString = "yyyy/MM/dd HH:mm";
            this.RefreshTime_sl.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.RefreshTime_sl.FieldName = "RefreshTime";
            this.RefreshTime_sl.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.RefreshTime_sl.Name = "RefreshTime_sl";
            this.RefreshTime_sl.OptionsColumn.AllowEdit = false;
            this.RefreshTime_sl.OptionsColumn.AllowFocus = false;
            this.RefreshTime_sl.OptionsColumn.AllowMove = false;
            this.RefreshTime_sl.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.RefreshTime_sl.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.RefreshTime_sl.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.RefreshTime_sl.Visible = true;
            this.RefreshTime_sl.VisibleIndex = 0;
            this.RefreshTime_sl.Width = 147;
            // 
            // AccName_sl
            // 
            this.AccName_sl.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.AccName_sl.AppearanceCell.Options.UseFont = true;
            this.AccName_sl.AppearanceCell.Options.UseTextOptions = true;
            this.AccName_sl.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.AccName_sl.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.AccName_sl.AppearanceHeader.Options.UseFont = true;
            this.AccName_sl.AppearanceHeader.Options.UseTextOptions = true;
            this.AccName_sl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.AccName_sl.Caption = "账户";
            this.AccName_sl.FieldName = "AccName";
            this.AccName_sl.Name = "AccName_sl";
            this.AccName_sl.OptionsColumn.AllowEdit = false;
            this.AccName_sl.OptionsColumn.AllowMove = false;
            this.AccName_sl.Visible = true;
            this.AccName_sl.VisibleIndex = 1;
            this.AccName_sl.Width = 92;
            // 
            // PlanName_sl
            // 
            this.PlanName_sl.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.PlanName_sl.AppearanceCell.Options.UseFont = true;
            this.PlanName_sl.AppearanceCell.Options.UseTextOptions = true;
            this.PlanName_sl.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.PlanName_sl.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.PlanName_sl.AppearanceHeader.Options.UseFont = true;
            this.PlanName_sl.AppearanceHeader.Options.UseTextOptions = true;
            this.PlanName_sl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PlanName_sl.Caption = "推广计划";
            this.PlanName_sl.FieldName = "PlanName";
            this.PlanName_sl.Name = "PlanName_sl";
            this.PlanName_sl.OptionsColumn.AllowEdit = false;
            this.PlanName_sl.OptionsColumn.AllowMove = false;
            this.PlanName_sl.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.PlanName_sl.Visible = true;
            this.PlanName_sl.VisibleIndex = 2;
            this.PlanName_sl.Width = 92;
            // 
            // UnitName_sl
            // 
            this.UnitName_sl.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.UnitName_sl.AppearanceCell.Options.UseFont = true;
            this.UnitName_sl.AppearanceCell.Options.UseTextOptions = true;
            this.UnitName_sl.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.UnitName_sl.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.UnitName_sl.AppearanceHeader.Options.UseFont = true;
            this.UnitName_sl.AppearanceHeader.Options.UseTextOptions = true;
            this.UnitName_sl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UnitName_sl.Caption = "推广单元";
            this.UnitName_sl.FieldName = "UnitName";
            this.UnitName_sl.Name = "UnitName_sl";
            this.UnitName_sl.OptionsColumn.AllowEdit = false;
            this.UnitName_sl.OptionsColumn.AllowMove = false;
            this.UnitName_sl.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.UnitName_sl.Visible = true;
            this.UnitName_sl.VisibleIndex = 3;
            this.UnitName_sl.Width = 92;
            // 
            // Subdes
            // 
            this.Subdes.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Subdes.AppearanceCell.Options.UseFont = true;
            this.Subdes.AppearanceCell.Options.UseTextOptions = true;
            this.Subdes.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Subdes.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Subdes.AppearanceHeader.Options.UseFont = true;
            this.Subdes.AppearanceHeader.Options.UseTextOptions = true;
            this.Subdes.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Subdes.Caption = "子链文字";
            this.Subdes.FieldName = "Subdes1";
            this.Subdes.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.Subdes.Name = "Subdes";
            this.Subdes.OptionsColumn.AllowEdit = false;
            this.Subdes.OptionsColumn.AllowMove = false;
            this.Subdes.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.Subdes.Visible = true;
            this.Subdes.VisibleIndex = 4;
            this.Subdes.Width = 92;
            // 
            // Sublink
            // 
            this.Sublink.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Sublink.AppearanceCell.Options.UseFont = true;
            this.Sublink.AppearanceCell.Options.UseTextOptions = true;
            this.Sublink.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Sublink.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Sublink.AppearanceHeader.Options.UseFont = true;
            this.Sublink.AppearanceHeader.Options.UseTextOptions = true;
            this.Sublink.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Sublink.Caption = "链接网址";
            this.Sublink.FieldName = "Sublink1";
            this.Sublink.Name = "Sublink";
            this.Sublink.OptionsColumn.AllowEdit = false;
            this.Sublink.OptionsColumn.AllowMove = false;
            this.Sublink.Visible = true;
            this.Sublink.VisibleIndex = 5;
            this.Sublink.Width = 92;
            // 
            // Device
            // 
            this.Device.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Device.AppearanceCell.Options.UseFont = true;
            this.Device.AppearanceCell.Options.UseTextOptions = true;
            this.Device.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Device.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Device.AppearanceHeader.Options.UseFont = true;
            this.Device.AppearanceHeader.Options.UseTextOptions = true;
            this.Device.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Device.Caption = "投放设备";
            this.Device.ColumnEdit = this.repositoryItemImageComboBox1;
            this.Device.FieldName = "Device";
            this.Device.Name = "Device";
            this.Device.OptionsColumn.AllowEdit = false;
            this.Device.OptionsColumn.AllowMove = false;
            this.Device.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.Device.Visible = true;
            this.Device.VisibleIndex = 6;
            this.Device.Width = 120;
            // 
            // Status_sl
            // 
            this.Status_sl.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Status_sl.AppearanceCell.Options.UseFont = true;
            this.Status_sl.AppearanceCell.Options.UseTextOptions = true;
            this.Status_sl.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Status_sl.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Status_sl.AppearanceHeader.Options.UseFont = true;
            this.Status_sl.AppearanceHeader.Options.UseTextOptions = true;
            this.Status_sl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Status_sl.Caption = "状态";
            this.Status_sl.FieldName = "Status";
            this.Status_sl.Name = "Status_sl";
            this.Status_sl.OptionsColumn.AllowEdit = false;
            this.Status_sl.OptionsColumn.AllowMove = false;
            this.Status_sl.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.Status_sl.Visible = true;
            this.Status_sl.VisibleIndex = 7;
            this.Status_sl.Width = 92;
            // 
            // result
            // 
            this.result.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.result.AppearanceCell.Options.UseFont = true;
            this.result.AppearanceCell.Options.UseTextOptions = true;
            this.result.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.result.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.result.AppearanceHeader.Options.UseFont = true;
            this.result.AppearanceHeader.Options.UseTextOptions = true;
            this.result.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.result.Caption = "执行结果";
            this.result.FieldName = "IsRefreshSuccess";
            this.result.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.result.Name = "result";
            this.result.OptionsColumn.AllowEdit = false;
            this.result.OptionsColumn.AllowMove = false;
            this.result.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.result.Visible = true;
            this.result.VisibleIndex = 8;
            this.result.Width = 92;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl_sl;
            this.gridView2.Name = "gridView2";
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("计算机端", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("移动端", 1, -1)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // RecordTrackingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tc_tracking);
            this.Name = "RecordTrackingControl";
            this.Size = new System.Drawing.Size(831, 423);
            ((System.ComponentModel.ISupportInitialize)(this.tc_tracking)).EndInit();
            this.tc_tracking.ResumeLayout(false);
            this.tab_kwtrack_editor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txt_kw.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_kw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTracking_kw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.tab_sltrack_editor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txt_sl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_sl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTracking_sl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTab.XtraTabControl tc_tracking;
        private DevExpress.XtraTab.XtraTabPage tab_kwtrack_editor;
        private JaldaTix.Controls.BaseControls.RecordTimeComboBoxEdit trackRTimeCbe_kw;
        private DevExpress.XtraEditors.TextEdit txt_kw;
        private DevExpress.XtraEditors.SimpleButton btn_trackingExport_kw;
        private DevExpress.XtraEditors.SimpleButton btn_kw_search;
        private DevExpress.XtraGrid.GridControl gridControl_kw;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTracking_kw;
        private DevExpress.XtraGrid.Columns.GridColumn RefreshTime;
        private DevExpress.XtraGrid.Columns.GridColumn AccName;
        private DevExpress.XtraGrid.Columns.GridColumn PlanName;
        private DevExpress.XtraGrid.Columns.GridColumn UnitName;
        private DevExpress.XtraGrid.Columns.GridColumn KeyWordName;
        private DevExpress.XtraGrid.Columns.GridColumn MatchType;
        private DevExpress.XtraGrid.Columns.GridColumn Price_num;
        private DevExpress.XtraGrid.Columns.GridColumn URL;
        private DevExpress.XtraGrid.Columns.GridColumn MobileDestinationUrl;
        private DevExpress.XtraGrid.Columns.GridColumn Status;
        private DevExpress.XtraGrid.Columns.GridColumn IsRefreshSuccess;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabPage tab_sltrack_editor;
        private JaldaTix.Controls.BaseControls.RecordTimeComboBoxEdit trackRTimeCbe_sl;
        private DevExpress.XtraEditors.TextEdit txt_sl;
        private DevExpress.XtraEditors.SimpleButton btn_trackingExport_sl;
        private DevExpress.XtraEditors.SimpleButton btn_sl_search;
        private DevExpress.XtraGrid.GridControl gridControl_sl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTracking_sl;
        private DevExpress.XtraGrid.Columns.GridColumn RefreshTime_sl;
        private DevExpress.XtraGrid.Columns.GridColumn AccName_sl;
        private DevExpress.XtraGrid.Columns.GridColumn PlanName_sl;
        private DevExpress.XtraGrid.Columns.GridColumn UnitName_sl;
        private DevExpress.XtraGrid.Columns.GridColumn Subdes;
        private DevExpress.XtraGrid.Columns.GridColumn Sublink;
        private DevExpress.XtraGrid.Columns.GridColumn Device;
        private DevExpress.XtraGrid.Columns.GridColumn Status_sl;
        private DevExpress.XtraGrid.Columns.GridColumn result;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
    }
}
