namespace AGEditor.Views.Controls
{
    partial class AccountGraphControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel3 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView3 = new DevExpress.XtraCharts.LineSeriesView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.cmbOption = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.chart_account = new DevExpress.XtraCharts.ChartControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.link_modifyRegion = new System.Windows.Forms.LinkLabel();
            this.link_modifyExcludeIP = new System.Windows.Forms.LinkLabel();
            this.link_modifyBudget = new System.Windows.Forms.LinkLabel();
            this.lb_region = new DevExpress.XtraEditors.LabelControl();
            this.lb_excludeIP = new DevExpress.XtraEditors.LabelControl();
            this.lb_dailyBudget = new DevExpress.XtraEditors.LabelControl();
            this.lb_balance = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.lb_budgetTitle = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.lb_alert = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lb_lastSynchAccount = new DevExpress.XtraEditors.LabelControl();
            this.lb_accountStatus = new DevExpress.XtraEditors.LabelControl();
            this.lb_accountName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.grid_accountCost = new DevExpress.XtraGrid.GridControl();
            this.gridViewHistoryPC = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.accColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.planColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.unitColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.keywordColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.regionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.lb_timeInternalValue = new DevExpress.XtraEditors.LabelControl();
            this.lb_timeInternal = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_account)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_accountCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHistoryPC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(726, 564);
            this.panelControl2.TabIndex = 2;
            // 
            // cmbOption
            // 
            this.cmbOption.Location = new System.Drawing.Point(7, 6);
            this.cmbOption.Name = "cmbOption";
            this.cmbOption.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 8F);
            this.cmbOption.Properties.Appearance.Options.UseFont = true;
            this.cmbOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbOption.Size = new System.Drawing.Size(111, 22);
            this.cmbOption.TabIndex = 2;
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.cmbOption);
            this.panelControl6.Controls.Add(this.chart_account);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(0, 266);
            this.panelControl6.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl6.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(726, 298);
            this.panelControl6.TabIndex = 4;
            // 
            // chart_account
            // 
            this.chart_account.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chart_account.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            this.chart_account.CrosshairOptions.GroupHeaderPattern = " ";
            this.chart_account.CrosshairOptions.HighlightPoints = false;
            xyDiagram1.AxisX.Range.Auto = false;
            xyDiagram1.AxisX.Range.MaxValueSerializable = "4.26666666666667";
            xyDiagram1.AxisX.Range.MinValueSerializable = "-0.3";
            xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Title.Text = "";
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            this.chart_account.Diagram = xyDiagram1;
            this.chart_account.Legend.Border.Visible = false;
            this.chart_account.Legend.Direction = DevExpress.XtraCharts.LegendDirection.BottomToTop;
            this.chart_account.Location = new System.Drawing.Point(5, 35);
            this.chart_account.Name = "chart_account";
            this.chart_account.RuntimeSeriesSelectionMode = DevExpress.XtraCharts.SeriesSelectionMode.Point;
            series1.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.True;
            series1.CrosshairHighlightPoints = DevExpress.Utils.DefaultBoolean.True;
            series1.CrosshairLabelPattern = "{V}";
            series1.CrosshairLabelVisibility = DevExpress.Utils.DefaultBoolean.True;
            pointSeriesLabel1.Angle = 90;
            pointSeriesLabel1.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pointSeriesLabel1.LineVisible = false;
            series1.Label = pointSeriesLabel1;
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series1.Name = "Series 1";
            series1.View = lineSeriesView1;
            series2.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.True;
            series2.CrosshairHighlightPoints = DevExpress.Utils.DefaultBoolean.True;
            series2.CrosshairLabelPattern = "{V}";
            series2.CrosshairLabelVisibility = DevExpress.Utils.DefaultBoolean.True;
            pointSeriesLabel2.LineVisible = true;
            series2.Label = pointSeriesLabel2;
            series2.Name = "Series 2";
            series2.View = lineSeriesView2;
            this.chart_account.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1,
            series2};
            pointSeriesLabel3.LineVisible = true;
            this.chart_account.SeriesTemplate.Label = pointSeriesLabel3;
            this.chart_account.SeriesTemplate.View = lineSeriesView3;
            this.chart_account.Size = new System.Drawing.Size(712, 259);
            this.chart_account.TabIndex = 2;
            this.chart_account.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.chart_account_ObjectHotTracked);
            // 
            // panelControl4
            // 
            this.panelControl4.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl4.Appearance.Options.UseBackColor = true;
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.link_modifyRegion);
            this.panelControl4.Controls.Add(this.link_modifyExcludeIP);
            this.panelControl4.Controls.Add(this.link_modifyBudget);
            this.panelControl4.Controls.Add(this.lb_region);
            this.panelControl4.Controls.Add(this.lb_excludeIP);
            this.panelControl4.Controls.Add(this.lb_dailyBudget);
            this.panelControl4.Controls.Add(this.lb_balance);
            this.panelControl4.Controls.Add(this.labelControl10);
            this.panelControl4.Controls.Add(this.labelControl9);
            this.panelControl4.Controls.Add(this.lb_budgetTitle);
            this.panelControl4.Controls.Add(this.labelControl7);
            this.panelControl4.Controls.Add(this.lb_alert);
            this.panelControl4.Controls.Add(this.panelControl1);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(726, 147);
            this.panelControl4.TabIndex = 3;
            // 
            // link_modifyRegion
            // 
            this.link_modifyRegion.AutoSize = true;
            this.link_modifyRegion.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.link_modifyRegion.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(102)))), ((int)(((byte)(186)))));
            this.link_modifyRegion.Location = new System.Drawing.Point(274, 121);
            this.link_modifyRegion.Name = "link_modifyRegion";
            this.link_modifyRegion.Size = new System.Drawing.Size(35, 19);
            this.link_modifyRegion.TabIndex = 33;
            this.link_modifyRegion.TabStop = true;
            this.link_modifyRegion.Text = "修改";
            this.link_modifyRegion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_modifyRegion_LinkClicked);
            // 
            // link_modifyExcludeIP
            // 
            this.link_modifyExcludeIP.AutoSize = true;
            this.link_modifyExcludeIP.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.link_modifyExcludeIP.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(102)))), ((int)(((byte)(186)))));
            this.link_modifyExcludeIP.Location = new System.Drawing.Point(274, 97);
            this.link_modifyExcludeIP.Name = "link_modifyExcludeIP";
            this.link_modifyExcludeIP.Size = new System.Drawing.Size(35, 19);
            this.link_modifyExcludeIP.TabIndex = 32;
            this.link_modifyExcludeIP.TabStop = true;
            this.link_modifyExcludeIP.Text = "修改";
            this.link_modifyExcludeIP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_modifyExcludeIP_LinkClicked);
            // 
            // link_modifyBudget
            // 
            this.link_modifyBudget.AutoSize = true;
            this.link_modifyBudget.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.link_modifyBudget.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(102)))), ((int)(((byte)(186)))));
            this.link_modifyBudget.Location = new System.Drawing.Point(274, 73);
            this.link_modifyBudget.Name = "link_modifyBudget";
            this.link_modifyBudget.Size = new System.Drawing.Size(35, 19);
            this.link_modifyBudget.TabIndex = 31;
            this.link_modifyBudget.TabStop = true;
            this.link_modifyBudget.Text = "修改";
            this.link_modifyBudget.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_modifyBudget_LinkClicked);
            // 
            // lb_region
            // 
            this.lb_region.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_region.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lb_region.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(102)))), ((int)(((byte)(186)))));
            this.lb_region.Location = new System.Drawing.Point(108, 121);
            this.lb_region.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lb_region.Name = "lb_region";
            this.lb_region.Size = new System.Drawing.Size(0, 19);
            this.lb_region.TabIndex = 30;
            // 
            // lb_excludeIP
            // 
            this.lb_excludeIP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_excludeIP.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lb_excludeIP.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(102)))), ((int)(((byte)(186)))));
            this.lb_excludeIP.Location = new System.Drawing.Point(108, 97);
            this.lb_excludeIP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lb_excludeIP.Name = "lb_excludeIP";
            this.lb_excludeIP.Size = new System.Drawing.Size(0, 19);
            this.lb_excludeIP.TabIndex = 29;
            // 
            // lb_dailyBudget
            // 
            this.lb_dailyBudget.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_dailyBudget.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lb_dailyBudget.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(102)))), ((int)(((byte)(186)))));
            this.lb_dailyBudget.Location = new System.Drawing.Point(108, 73);
            this.lb_dailyBudget.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lb_dailyBudget.Name = "lb_dailyBudget";
            this.lb_dailyBudget.Size = new System.Drawing.Size(0, 19);
            this.lb_dailyBudget.TabIndex = 28;
            // 
            // lb_balance
            // 
            this.lb_balance.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_balance.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lb_balance.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(102)))), ((int)(((byte)(186)))));
            this.lb_balance.Location = new System.Drawing.Point(108, 49);
            this.lb_balance.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lb_balance.Name = "lb_balance";
            this.lb_balance.Size = new System.Drawing.Size(0, 19);
            this.lb_balance.TabIndex = 27;
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelControl10.Location = new System.Drawing.Point(7, 121);
            this.labelControl10.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(65, 19);
            this.labelControl10.TabIndex = 26;
            this.labelControl10.Text = "推广地域：";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelControl9.Location = new System.Drawing.Point(7, 97);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(51, 19);
            this.labelControl9.TabIndex = 24;
            this.labelControl9.Text = "IP排除：";
            // 
            // lb_budgetTitle
            // 
            this.lb_budgetTitle.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lb_budgetTitle.Location = new System.Drawing.Point(7, 73);
            this.lb_budgetTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lb_budgetTitle.Name = "lb_budgetTitle";
            this.lb_budgetTitle.Size = new System.Drawing.Size(52, 19);
            this.lb_budgetTitle.TabIndex = 22;
            this.lb_budgetTitle.Text = "日预算：";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelControl7.Location = new System.Drawing.Point(7, 49);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(65, 19);
            this.labelControl7.TabIndex = 20;
            this.labelControl7.Text = "账户余额：";
            // 
            // lb_alert
            // 
            this.lb_alert.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_alert.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lb_alert.Location = new System.Drawing.Point(7, 29);
            this.lb_alert.Name = "lb_alert";
            this.lb_alert.Size = new System.Drawing.Size(516, 17);
            this.lb_alert.TabIndex = 1;
            this.lb_alert.Text = "您已经有一段时间没有同步过账户了，建议您立即【下载账户】或【上传更新】再进行其他操作！";
            this.lb_alert.Visible = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lb_lastSynchAccount);
            this.panelControl1.Controls.Add(this.lb_accountStatus);
            this.panelControl1.Controls.Add(this.lb_accountName);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(726, 25);
            this.panelControl1.TabIndex = 0;
            // 
            // lb_lastSynchAccount
            // 
            this.lb_lastSynchAccount.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lb_lastSynchAccount.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lb_lastSynchAccount.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(102)))), ((int)(((byte)(186)))));
            this.lb_lastSynchAccount.Location = new System.Drawing.Point(530, 4);
            this.lb_lastSynchAccount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lb_lastSynchAccount.Name = "lb_lastSynchAccount";
            this.lb_lastSynchAccount.Size = new System.Drawing.Size(78, 19);
            this.lb_lastSynchAccount.TabIndex = 20;
            this.lb_lastSynchAccount.Text = "未同步过账户";
            // 
            // lb_accountStatus
            // 
            this.lb_accountStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_accountStatus.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lb_accountStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(102)))), ((int)(((byte)(186)))));
            this.lb_accountStatus.Location = new System.Drawing.Point(314, 4);
            this.lb_accountStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lb_accountStatus.Name = "lb_accountStatus";
            this.lb_accountStatus.Size = new System.Drawing.Size(26, 19);
            this.lb_accountStatus.TabIndex = 19;
            this.lb_accountStatus.Text = "状态";
            // 
            // lb_accountName
            // 
            this.lb_accountName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_accountName.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lb_accountName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(102)))), ((int)(((byte)(186)))));
            this.lb_accountName.Location = new System.Drawing.Point(78, 4);
            this.lb_accountName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lb_accountName.Name = "lb_accountName";
            this.lb_accountName.Size = new System.Drawing.Size(52, 19);
            this.lb_accountName.TabIndex = 18;
            this.lb_accountName.Text = "账户名称";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl3.Location = new System.Drawing.Point(433, 4);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(91, 19);
            this.labelControl3.TabIndex = 17;
            this.labelControl3.Text = "上次同步账户：";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl1.Location = new System.Drawing.Point(269, 4);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(39, 19);
            this.labelControl1.TabIndex = 16;
            this.labelControl1.Text = "状态：";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl2.Location = new System.Drawing.Point(7, 4);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(65, 19);
            this.labelControl2.TabIndex = 15;
            this.labelControl2.Text = "账户名称：";
            // 
            // panelControl5
            // 
            this.panelControl5.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl5.Appearance.Options.UseBackColor = true;
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.grid_accountCost);
            this.panelControl5.Controls.Add(this.panelControl3);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl5.Location = new System.Drawing.Point(0, 147);
            this.panelControl5.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(726, 119);
            this.panelControl5.TabIndex = 4;
            // 
            // grid_accountCost
            // 
            this.grid_accountCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grid_accountCost.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.grid_accountCost.Location = new System.Drawing.Point(7, 32);
            this.grid_accountCost.MainView = this.gridViewHistoryPC;
            this.grid_accountCost.Name = "grid_accountCost";
            this.grid_accountCost.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.grid_accountCost.Size = new System.Drawing.Size(712, 80);
            this.grid_accountCost.TabIndex = 141;
            this.grid_accountCost.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewHistoryPC,
            this.gridView3});
            // 
            // gridViewHistoryPC
            // 
            this.gridViewHistoryPC.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.gridViewHistoryPC.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.gridViewHistoryPC.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewHistoryPC.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewHistoryPC.Appearance.FocusedCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.gridViewHistoryPC.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewHistoryPC.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewHistoryPC.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewHistoryPC.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewHistoryPC.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.gridViewHistoryPC.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewHistoryPC.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gridViewHistoryPC.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewHistoryPC.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.gridViewHistoryPC.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewHistoryPC.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewHistoryPC.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridViewHistoryPC.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewHistoryPC.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.gridViewHistoryPC.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewHistoryPC.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewHistoryPC.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.gridViewHistoryPC.Appearance.Row.Options.UseFont = true;
            this.gridViewHistoryPC.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewHistoryPC.Appearance.SelectedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.gridViewHistoryPC.Appearance.SelectedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.gridViewHistoryPC.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewHistoryPC.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gridViewHistoryPC.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewHistoryPC.ColumnPanelRowHeight = 25;
            this.gridViewHistoryPC.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.dateColumn,
            this.accColumn,
            this.planColumn,
            this.unitColumn,
            this.keywordColumn,
            this.regionColumn});
            this.gridViewHistoryPC.CustomizationFormBounds = new System.Drawing.Rectangle(996, 541, 216, 187);
            this.gridViewHistoryPC.GridControl = this.grid_accountCost;
            this.gridViewHistoryPC.Name = "gridViewHistoryPC";
            this.gridViewHistoryPC.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewHistoryPC.OptionsPrint.AutoWidth = false;
            this.gridViewHistoryPC.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewHistoryPC.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewHistoryPC.OptionsView.ShowGroupPanel = false;
            this.gridViewHistoryPC.OptionsView.ShowIndicator = false;
            this.gridViewHistoryPC.PaintStyleName = "Skin";
            // 
            // dateColumn
            // 
            this.dateColumn.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dateColumn.AppearanceCell.Options.UseFont = true;
            this.dateColumn.AppearanceCell.Options.UseTextOptions = true;
            this.dateColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dateColumn.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dateColumn.AppearanceHeader.ForeColor = System.Drawing.Color.Black;
            this.dateColumn.AppearanceHeader.Options.UseFont = true;
            this.dateColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dateColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dateColumn.Caption = " ";
            this.dateColumn.FieldName = "type";
            this.dateColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.dateColumn.Name = "dateColumn";
            this.dateColumn.OptionsColumn.AllowEdit = false;
            this.dateColumn.OptionsColumn.AllowFocus = false;
            this.dateColumn.OptionsColumn.AllowMove = false;
            this.dateColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.dateColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.dateColumn.Visible = true;
            this.dateColumn.VisibleIndex = 0;
            this.dateColumn.Width = 147;
            // 
            // accColumn
            // 
            this.accColumn.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.accColumn.AppearanceCell.Options.UseFont = true;
            this.accColumn.AppearanceCell.Options.UseTextOptions = true;
            this.accColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.accColumn.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.accColumn.AppearanceHeader.Options.UseFont = true;
            this.accColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.accColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.accColumn.Caption = "点击";
            this.accColumn.FieldName = "click";
            this.accColumn.MinWidth = 30;
            this.accColumn.Name = "accColumn";
            this.accColumn.OptionsColumn.AllowEdit = false;
            this.accColumn.OptionsColumn.AllowMove = false;
            this.accColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.accColumn.Visible = true;
            this.accColumn.VisibleIndex = 1;
            this.accColumn.Width = 102;
            // 
            // planColumn
            // 
            this.planColumn.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.planColumn.AppearanceCell.Options.UseFont = true;
            this.planColumn.AppearanceCell.Options.UseTextOptions = true;
            this.planColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.planColumn.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.planColumn.AppearanceHeader.Options.UseFont = true;
            this.planColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.planColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.planColumn.Caption = "展示";
            this.planColumn.FieldName = "view";
            this.planColumn.MinWidth = 30;
            this.planColumn.Name = "planColumn";
            this.planColumn.OptionsColumn.AllowEdit = false;
            this.planColumn.OptionsColumn.AllowMove = false;
            this.planColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.planColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.planColumn.Visible = true;
            this.planColumn.VisibleIndex = 2;
            this.planColumn.Width = 118;
            // 
            // unitColumn
            // 
            this.unitColumn.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.unitColumn.AppearanceCell.Options.UseFont = true;
            this.unitColumn.AppearanceCell.Options.UseTextOptions = true;
            this.unitColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.unitColumn.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.unitColumn.AppearanceHeader.Options.UseFont = true;
            this.unitColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.unitColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.unitColumn.Caption = "消费";
            this.unitColumn.FieldName = "cost";
            this.unitColumn.MinWidth = 30;
            this.unitColumn.Name = "unitColumn";
            this.unitColumn.OptionsColumn.AllowEdit = false;
            this.unitColumn.OptionsColumn.AllowMove = false;
            this.unitColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.unitColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.unitColumn.Visible = true;
            this.unitColumn.VisibleIndex = 3;
            this.unitColumn.Width = 101;
            // 
            // keywordColumn
            // 
            this.keywordColumn.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.keywordColumn.AppearanceCell.Options.UseFont = true;
            this.keywordColumn.AppearanceCell.Options.UseTextOptions = true;
            this.keywordColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.keywordColumn.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.keywordColumn.AppearanceHeader.Options.UseFont = true;
            this.keywordColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.keywordColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.keywordColumn.Caption = "点击率";
            this.keywordColumn.FieldName = "clickRate";
            this.keywordColumn.MinWidth = 30;
            this.keywordColumn.Name = "keywordColumn";
            this.keywordColumn.OptionsColumn.AllowEdit = false;
            this.keywordColumn.OptionsColumn.AllowMove = false;
            this.keywordColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.keywordColumn.Visible = true;
            this.keywordColumn.VisibleIndex = 4;
            this.keywordColumn.Width = 115;
            // 
            // regionColumn
            // 
            this.regionColumn.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.regionColumn.AppearanceCell.Options.UseFont = true;
            this.regionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.regionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.regionColumn.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.regionColumn.AppearanceHeader.Options.UseFont = true;
            this.regionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.regionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.regionColumn.Caption = "平均点击价格";
            this.regionColumn.FieldName = "averageClickPrice";
            this.regionColumn.Name = "regionColumn";
            this.regionColumn.OptionsColumn.AllowEdit = false;
            this.regionColumn.OptionsColumn.AllowMove = false;
            this.regionColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.regionColumn.Visible = true;
            this.regionColumn.VisibleIndex = 5;
            this.regionColumn.Width = 123;
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.grid_accountCost;
            this.gridView3.Name = "gridView3";
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.lb_timeInternalValue);
            this.panelControl3.Controls.Add(this.lb_timeInternal);
            this.panelControl3.Controls.Add(this.labelControl5);
            this.panelControl3.Controls.Add(this.labelControl4);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(726, 25);
            this.panelControl3.TabIndex = 1;
            // 
            // lb_timeInternalValue
            // 
            this.lb_timeInternalValue.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lb_timeInternalValue.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lb_timeInternalValue.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(102)))), ((int)(((byte)(186)))));
            this.lb_timeInternalValue.Location = new System.Drawing.Point(505, 3);
            this.lb_timeInternalValue.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lb_timeInternalValue.Name = "lb_timeInternalValue";
            this.lb_timeInternalValue.Size = new System.Drawing.Size(0, 19);
            this.lb_timeInternalValue.TabIndex = 21;
            // 
            // lb_timeInternal
            // 
            this.lb_timeInternal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lb_timeInternal.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lb_timeInternal.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lb_timeInternal.Location = new System.Drawing.Point(453, 2);
            this.lb_timeInternal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lb_timeInternal.Name = "lb_timeInternal";
            this.lb_timeInternal.Size = new System.Drawing.Size(39, 19);
            this.lb_timeInternal.TabIndex = 18;
            this.lb_timeInternal.Text = "时间段";
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControl5.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl5.Location = new System.Drawing.Point(78, 3);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(234, 19);
            this.labelControl5.TabIndex = 17;
            this.labelControl5.Text = "您可以通过“下载消费”下载缺失的数据";
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControl4.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl4.Location = new System.Drawing.Point(7, 3);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(52, 19);
            this.labelControl4.TabIndex = 16;
            this.labelControl4.Text = "消费数据";
            // 
            // AccountGraphControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelControl6);
            this.Controls.Add(this.panelControl5);
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.panelControl2);
            this.DoubleBuffered = true;
            this.Name = "AccountGraphControl";
            this.Size = new System.Drawing.Size(726, 564);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_account)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_accountCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHistoryPC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbOption;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraCharts.ChartControl chart_account;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraGrid.GridControl grid_accountCost;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewHistoryPC;
        private DevExpress.XtraGrid.Columns.GridColumn dateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn accColumn;
        private DevExpress.XtraGrid.Columns.GridColumn planColumn;
        private DevExpress.XtraGrid.Columns.GridColumn unitColumn;
        private DevExpress.XtraGrid.Columns.GridColumn keywordColumn;
        private DevExpress.XtraGrid.Columns.GridColumn regionColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl lb_lastSynchAccount;
        private DevExpress.XtraEditors.LabelControl lb_accountStatus;
        private DevExpress.XtraEditors.LabelControl lb_accountName;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl lb_timeInternal;
        private DevExpress.XtraEditors.LabelControl lb_alert;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl lb_budgetTitle;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl lb_dailyBudget;
        private DevExpress.XtraEditors.LabelControl lb_balance;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl lb_region;
        private DevExpress.XtraEditors.LabelControl lb_excludeIP;
        private System.Windows.Forms.LinkLabel link_modifyRegion;
        private System.Windows.Forms.LinkLabel link_modifyExcludeIP;
        private System.Windows.Forms.LinkLabel link_modifyBudget;
        private DevExpress.XtraEditors.LabelControl lb_timeInternalValue;
    }
}
