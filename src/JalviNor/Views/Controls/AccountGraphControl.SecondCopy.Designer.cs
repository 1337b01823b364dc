namespace JalviNor.Views.Controls {
    partial class AccountGraphControl {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView view1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.waitPnl = new DevExpress.XtraWaitForm.ProgressPanel();
            this.cmbOption = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.chart_account = new DevExpress.XtraCharts.ChartControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.accountInfoControl1 = new JalviNor.Views.Controls.AccountInfoControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labVline4 = new DevExpress.XtraEditors.LabelControl();
            this.labVline3 = new DevExpress.XtraEditors.LabelControl();
            this.labVline2 = new DevExpress.XtraEditors.LabelControl();
            this.labVline1 = new DevExpress.XtraEditors.LabelControl();
            this.labAveClickPrice = new System.Windows.Forms.Label();
            this.labAveClickPriceTitle = new System.Windows.Forms.Label();
            this.labClickRate = new System.Windows.Forms.Label();
            this.labClickRateTitle = new System.Windows.Forms.Label();
            this.labCus = new System.Windows.Forms.Label();
            this.labCusTitle = new System.Windows.Forms.Label();
            this.labDis = new System.Windows.Forms.Label();
            this.labDisTitle = new System.Windows.Forms.Label();
            this.labClickValue = new System.Windows.Forms.Label();
            this.labClickTitle = new System.Windows.Forms.Label();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.timePeriodLbl = new DevExpress.XtraEditors.LabelControl();
            this.customDataLbl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_account)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(view1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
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
            // waitPnl
            // 
            this.waitPnl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.waitPnl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.waitPnl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.waitPnl.Appearance.Options.UseBackColor = true;
            this.waitPnl.Appearance.Options.UseFont = true;
            this.waitPnl.AppearanceCaption.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.waitPnl.AppearanceCaption.Options.UseFont = true;
            this.waitPnl.AppearanceDescription.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.waitPnl.AppearanceDescription.Options.UseFont = true;
            this.waitPnl.Caption = "请稍等";
            this.waitPnl.Description = "正在加载 ...";
            this.waitPnl.Location = new System.Drawing.Point(293, 123);
            this.waitPnl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.waitPnl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.waitPnl.Name = "waitPnl";
            this.waitPnl.Size = new System.Drawing.Size(116, 66);
            this.waitPnl.TabIndex = 3;
            this.waitPnl.Text = "progressPanel1";
            this.waitPnl.Visible = false;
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
            this.panelControl6.Location = new System.Drawing.Point(0, 201);
            this.panelControl6.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl6.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(726, 363);
            this.panelControl6.TabIndex = 4;
            // 
            // chart_account
            // 
            this.chart_account.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chart_account.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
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
            this.chart_account.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Center;
            this.chart_account.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.TopOutside;
            this.chart_account.Legend.Border.Visible = false;
            this.chart_account.Location = new System.Drawing.Point(7, 32);
            this.chart_account.Name = "chart_account";
            this.chart_account.RuntimeSeriesSelectionMode = DevExpress.XtraCharts.SeriesSelectionMode.Series;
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
            series1.View = view1;
            this.chart_account.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            pointSeriesLabel2.LineVisible = true;
            this.chart_account.SeriesTemplate.Label = pointSeriesLabel2;
            this.chart_account.SeriesTemplate.View = lineSeriesView2;
            this.chart_account.Size = new System.Drawing.Size(712, 324);
            this.chart_account.TabIndex = 2;
            this.chart_account.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.chart_account_ObjectHotTracked);
            // 
            // panelControl4
            // 
            this.panelControl4.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl4.Appearance.Options.UseBackColor = true;
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.accountInfoControl1);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(726, 106);
            this.panelControl4.TabIndex = 3;
            // 
            // accountInfoControl1
            // 
            this.accountInfoControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.accountInfoControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.accountInfoControl1.Appearance.Options.UseBackColor = true;
            this.accountInfoControl1.Appearance.Options.UseFont = true;
            this.accountInfoControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accountInfoControl1.Location = new System.Drawing.Point(0, 0);
            this.accountInfoControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.accountInfoControl1.Name = "accountInfoControl1";
            this.accountInfoControl1.Size = new System.Drawing.Size(726, 106);
            this.accountInfoControl1.TabIndex = 0;
            // 
            // panelControl5
            // 
            this.panelControl5.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl5.Appearance.Options.UseBackColor = true;
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.panelControl1);
            this.panelControl5.Controls.Add(this.panelControl3);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl5.Location = new System.Drawing.Point(0, 106);
            this.panelControl5.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(726, 95);
            this.panelControl5.TabIndex = 4;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labVline4);
            this.panelControl1.Controls.Add(this.labVline3);
            this.panelControl1.Controls.Add(this.labVline2);
            this.panelControl1.Controls.Add(this.labVline1);
            this.panelControl1.Controls.Add(this.labAveClickPrice);
            this.panelControl1.Controls.Add(this.labAveClickPriceTitle);
            this.panelControl1.Controls.Add(this.labClickRate);
            this.panelControl1.Controls.Add(this.labClickRateTitle);
            this.panelControl1.Controls.Add(this.labCus);
            this.panelControl1.Controls.Add(this.labCusTitle);
            this.panelControl1.Controls.Add(this.labDis);
            this.panelControl1.Controls.Add(this.labDisTitle);
            this.panelControl1.Controls.Add(this.labClickValue);
            this.panelControl1.Controls.Add(this.labClickTitle);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 30);
            this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(726, 65);
            this.panelControl1.TabIndex = 3;
            this.panelControl1.SizeChanged += new System.EventHandler(this.panelControl1_SizeChanged);
            // 
            // labVline4
            // 
            this.labVline4.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(208)))), ((int)(((byte)(225)))));
            this.labVline4.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(208)))), ((int)(((byte)(225)))));
            this.labVline4.Appearance.Font = new System.Drawing.Font("Tahoma", 30F);
            this.labVline4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(208)))), ((int)(((byte)(225)))));
            this.labVline4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labVline4.Location = new System.Drawing.Point(538, 12);
            this.labVline4.Name = "labVline4";
            this.labVline4.Size = new System.Drawing.Size(2, 48);
            this.labVline4.TabIndex = 18;
            // 
            // labVline3
            // 
            this.labVline3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(208)))), ((int)(((byte)(225)))));
            this.labVline3.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(208)))), ((int)(((byte)(225)))));
            this.labVline3.Appearance.Font = new System.Drawing.Font("Tahoma", 30F);
            this.labVline3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(208)))), ((int)(((byte)(225)))));
            this.labVline3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labVline3.Location = new System.Drawing.Point(403, 9);
            this.labVline3.Name = "labVline3";
            this.labVline3.Size = new System.Drawing.Size(2, 48);
            this.labVline3.TabIndex = 18;
            // 
            // labVline2
            // 
            this.labVline2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(208)))), ((int)(((byte)(225)))));
            this.labVline2.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(208)))), ((int)(((byte)(225)))));
            this.labVline2.Appearance.Font = new System.Drawing.Font("Tahoma", 30F);
            this.labVline2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(208)))), ((int)(((byte)(225)))));
            this.labVline2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labVline2.Location = new System.Drawing.Point(261, 9);
            this.labVline2.Name = "labVline2";
            this.labVline2.Size = new System.Drawing.Size(2, 48);
            this.labVline2.TabIndex = 18;
            // 
            // labVline1
            // 
            this.labVline1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(208)))), ((int)(((byte)(225)))));
            this.labVline1.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(208)))), ((int)(((byte)(225)))));
            this.labVline1.Appearance.Font = new System.Drawing.Font("Tahoma", 30F);
            this.labVline1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(208)))), ((int)(((byte)(225)))));
            this.labVline1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labVline1.Location = new System.Drawing.Point(90, 9);
            this.labVline1.Name = "labVline1";
            this.labVline1.Size = new System.Drawing.Size(2, 48);
            this.labVline1.TabIndex = 18;
            // 
            // labAveClickPrice
            // 
            this.labAveClickPrice.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labAveClickPrice.AutoSize = true;
            this.labAveClickPrice.Font = new System.Drawing.Font("微软雅黑", 14.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labAveClickPrice.Location = new System.Drawing.Point(565, 32);
            this.labAveClickPrice.Name = "labAveClickPrice";
            this.labAveClickPrice.Size = new System.Drawing.Size(24, 27);
            this.labAveClickPrice.TabIndex = 17;
            this.labAveClickPrice.Text = "0";
            // 
            // labAveClickPriceTitle
            // 
            this.labAveClickPriceTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labAveClickPriceTitle.AutoSize = true;
            this.labAveClickPriceTitle.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labAveClickPriceTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(98)))), ((int)(((byte)(186)))));
            this.labAveClickPriceTitle.Location = new System.Drawing.Point(567, 4);
            this.labAveClickPriceTitle.Name = "labAveClickPriceTitle";
            this.labAveClickPriceTitle.Size = new System.Drawing.Size(93, 20);
            this.labAveClickPriceTitle.TabIndex = 16;
            this.labAveClickPriceTitle.Text = "平均点击价格";
            // 
            // labClickRate
            // 
            this.labClickRate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labClickRate.AutoSize = true;
            this.labClickRate.Font = new System.Drawing.Font("微软雅黑", 14.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labClickRate.Location = new System.Drawing.Point(430, 32);
            this.labClickRate.Name = "labClickRate";
            this.labClickRate.Size = new System.Drawing.Size(42, 27);
            this.labClickRate.TabIndex = 15;
            this.labClickRate.Text = "0%";
            // 
            // labClickRateTitle
            // 
            this.labClickRateTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labClickRateTitle.AutoSize = true;
            this.labClickRateTitle.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labClickRateTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(98)))), ((int)(((byte)(186)))));
            this.labClickRateTitle.Location = new System.Drawing.Point(432, 4);
            this.labClickRateTitle.Name = "labClickRateTitle";
            this.labClickRateTitle.Size = new System.Drawing.Size(51, 20);
            this.labClickRateTitle.TabIndex = 14;
            this.labClickRateTitle.Text = "点击率";
            // 
            // labCus
            // 
            this.labCus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labCus.AutoSize = true;
            this.labCus.Font = new System.Drawing.Font("微软雅黑", 14.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCus.Location = new System.Drawing.Point(290, 32);
            this.labCus.Name = "labCus";
            this.labCus.Size = new System.Drawing.Size(24, 27);
            this.labCus.TabIndex = 13;
            this.labCus.Text = "0";
            // 
            // labCusTitle
            // 
            this.labCusTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labCusTitle.AutoSize = true;
            this.labCusTitle.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCusTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(98)))), ((int)(((byte)(186)))));
            this.labCusTitle.Location = new System.Drawing.Point(292, 4);
            this.labCusTitle.Name = "labCusTitle";
            this.labCusTitle.Size = new System.Drawing.Size(37, 20);
            this.labCusTitle.TabIndex = 12;
            this.labCusTitle.Text = "消费";
            // 
            // labDis
            // 
            this.labDis.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labDis.AutoSize = true;
            this.labDis.Font = new System.Drawing.Font("微软雅黑", 14.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labDis.Location = new System.Drawing.Point(154, 32);
            this.labDis.Name = "labDis";
            this.labDis.Size = new System.Drawing.Size(24, 27);
            this.labDis.TabIndex = 11;
            this.labDis.Text = "0";
            // 
            // labDisTitle
            // 
            this.labDisTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labDisTitle.AutoSize = true;
            this.labDisTitle.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labDisTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(98)))), ((int)(((byte)(186)))));
            this.labDisTitle.Location = new System.Drawing.Point(156, 4);
            this.labDisTitle.Name = "labDisTitle";
            this.labDisTitle.Size = new System.Drawing.Size(37, 20);
            this.labDisTitle.TabIndex = 10;
            this.labDisTitle.Text = "展示";
            // 
            // labClickValue
            // 
            this.labClickValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labClickValue.AutoSize = true;
            this.labClickValue.Font = new System.Drawing.Font("微软雅黑", 14.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labClickValue.Location = new System.Drawing.Point(18, 32);
            this.labClickValue.Name = "labClickValue";
            this.labClickValue.Size = new System.Drawing.Size(24, 27);
            this.labClickValue.TabIndex = 9;
            this.labClickValue.Text = "0";
            // 
            // labClickTitle
            // 
            this.labClickTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labClickTitle.AutoSize = true;
            this.labClickTitle.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labClickTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(98)))), ((int)(((byte)(186)))));
            this.labClickTitle.Location = new System.Drawing.Point(20, 4);
            this.labClickTitle.Name = "labClickTitle";
            this.labClickTitle.Size = new System.Drawing.Size(37, 20);
            this.labClickTitle.TabIndex = 8;
            this.labClickTitle.Text = "点击";
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.labelControl1);
            this.panelControl3.Controls.Add(this.timePeriodLbl);
            this.panelControl3.Controls.Add(this.customDataLbl);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(726, 30);
            this.panelControl3.TabIndex = 2;
            // 
            // timePeriodLbl
            // 
            this.timePeriodLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.timePeriodLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.timePeriodLbl.Location = new System.Drawing.Point(478, 6);
            this.timePeriodLbl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.timePeriodLbl.Name = "timePeriodLbl";
            this.timePeriodLbl.Size = new System.Drawing.Size(244, 19);
            this.timePeriodLbl.TabIndex = 10;
            this.timePeriodLbl.Text = "最近七天（2013/12/12 - 2013/12/19）";
            // 
            // customDataLbl
            // 
            this.customDataLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.customDataLbl.Location = new System.Drawing.Point(4, 6);
            this.customDataLbl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.customDataLbl.Name = "customDataLbl";
            this.customDataLbl.Size = new System.Drawing.Size(52, 19);
            this.customDataLbl.TabIndex = 10;
            this.customDataLbl.Text = "消费数据";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl1.Location = new System.Drawing.Point(90, 7);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(216, 17);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "您可以通过”下载消费“下载缺失的数据";
            // 
            // AccountGraphControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.waitPnl);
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
            ((System.ComponentModel.ISupportInitialize)(view1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_account)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbOption;
        private DevExpress.XtraWaitForm.ProgressPanel waitPnl;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private Views.Controls.AccountInfoControl accountInfoControl1;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraCharts.ChartControl chart_account;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labVline4;
        private DevExpress.XtraEditors.LabelControl labVline3;
        private DevExpress.XtraEditors.LabelControl labVline2;
        private DevExpress.XtraEditors.LabelControl labVline1;
        private System.Windows.Forms.Label labAveClickPrice;
        private System.Windows.Forms.Label labAveClickPriceTitle;
        private System.Windows.Forms.Label labClickRate;
        private System.Windows.Forms.Label labClickRateTitle;
        private System.Windows.Forms.Label labCus;
        private System.Windows.Forms.Label labCusTitle;
        private System.Windows.Forms.Label labDis;
        private System.Windows.Forms.Label labDisTitle;
        private System.Windows.Forms.Label labClickValue;
        private System.Windows.Forms.Label labClickTitle;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl timePeriodLbl;
        private DevExpress.XtraEditors.LabelControl customDataLbl;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
