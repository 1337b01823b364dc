/*
 * Builds and shows an account's cost figures for a date range. It has a line chart of one metric
 * per day, picked in cmbOption, and a one-row summary grid. ConstructChart runs on a worker
 * thread: it resets the chart through Invoke and fills agc, then constructChatDatasource loads the
 * table for fromDate..toDate. That step orders rows by day, pads missing days with zero rows, and
 * turns each day into a point whose x is its position, plus an axis label. Back on the UI thread
 * the grid is bound, the Y range is fixed from the largest point, and the points and labels are
 * added; accountTable, pointList, labelList and _innerXAisDic are rebuilt on each run.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using System.Data.SQLite;
using System.Data;
using System.Threading;
using NorraTor.Function;
using TeltaLix.Editor;
using JaldaTix.Interface;

namespace JalviNor.Views.Controls
{
    using OnLockedEventHandler = JaldaTix.AGEvents.OnLockedEventHandler;

    public class AccountGraphControl : UserControl, IAccountGraphControl
    {
        /// <summary>
        /// Column names in the cost table that agc returns; every row read here needs these four.
        /// The summary grid uses its own column names, taken from GetGridTableTemplate.
        /// </summary>
        private string col_click = "clicks";
        private string col_consume = "totalcost";
        private string col_display = "views";
        private string col_date = "date";

        /// <summary>
        /// Both lists are null until the first build and are replaced by new lists, not cleared, on
        /// each constructChatDatasource call. The UI-thread part of ConstructChart reads them only
        /// after the worker has filled them.
        /// </summary>
        private List<SeriesPoint> pointList = null;
        private List<CustomAxisLabel> labelList = null;



        /// <summary>
        /// Passed by ref to agc.LoadAccountLatestCostTable along with toDate, so a load can rewrite
        /// the range without going through the setters and without raising bReGetAccounInfo.
        /// </summary>
        private DateTime fromDate;

        public DateTime FromDate
        {
            get { return fromDate; }
            // Any date change marks the data as needing a reload, reported through
            // ReGetAccounInfo.
            set
            {
                fromDate = value;
                bReGetAccounInfo = true;
                // Keeps agc on the same start date; the ToDate setter does the same for the end
                // date.
                this.agc.FromDate = fromDate;
            }
        }

        private DateTime toDate;

        public DateTime ToDate
        {
            get { return toDate; }
            set
            {
                toDate = value;
                bReGetAccounInfo = true;
                this.agc.ToDate = toDate;
            }
        }
        /// <summary>
        /// Read only by initChart in the constructor, where it is still null; ResetChart later
        /// names the series from the clock instead.
        /// </summary>
        private string accountName = null;
        public string AccountName
        {
            get { return accountName; }
            set { accountName = value; }
        }

        /// <summary>
        /// Holds only the most recent load thread; each option change overwrites it without waiting
        /// for the previous one.
        /// </summary>
        private Thread loadThread = null;


        public AccountGraphControl()
        {
            InitializeComponent();
            initChart();
            iniCmbOption();
        }

        #region 重置图表设置(重置chart_account)
        public void ResetChart()
        {
            // Each reset names the series with the current time text; initChart hides the legend,
            // which is where series names are listed.
            chart_account.Series[0].Name = DateTime.Now.ToString();
            this.chart_account.Series[0].Points.Clear();

            XYDiagram xyd = this.chart_account.Diagram as XYDiagram;
            xyd.AxisX.CustomLabels.Clear();
            xyd.AxisY.CustomLabels.Clear();

            // Drops the x positions from the last build; constructChatDatasource numbers days from
            // 0 again and would hit keys that already exist without this fresh dictionary.
            _innerXAisDic = new Dictionary<string, double>();
        }
        #endregion

        #region 重置账户数据 ResetDatas
        /// <summary>
        /// Clears the info panel and the chart only; the grid binding, accountTable and the date
        /// range stay as they were.
        /// </summary>
        public void ResetDatas()
        {
            accountInfoControl1.Reset();
            ResetChart();
        }
        #endregion

        private DataTable accountTable = null;

        private Dictionary<string, double> _innerXAisDic = null;

        #region 构造图表(数据线程) 构造图表(push数据到图表中,再构造其他属性)
        /// <summary>
        /// Runs on a worker thread. Every control access goes through Invoke, which blocks until
        /// the UI thread has done it.
        /// </summary>
        public void ConstructChart()
        {
            try
            {

                // ResetChart must run first: it starts a new day-to-x dictionary, and
                // constructChatDatasource adds to it.
                this.Invoke(new MethodInvoker(() =>
                {
                    this.ResetChart();
                    cmbOption.Enabled = false;
                }));

                // Order matters. The controller is filled first, the data table and point list are
                // built from it, and only then are the UI objects made.
                agc.SetAccountInfoToVaribles();
                constructChatDatasource();
                calcCustomData();

                this.Invoke(new MethodInvoker(() =>
                {
                    // This lambda already runs on the UI thread, so the Invoke inside
                    // ConstructGrid runs its binding at once on that same thread.
                    ConstructGrid();
                    XYDiagram xyd = this.chart_account.Diagram as XYDiagram;
                    // The Y range is fixed before the points are added. The top comes from
                    // getMaxValue, so it sits above the highest point.
                    double maxY = getMaxValue(pointList);
                    // getMaxValue returns at least 1, so here the axis is fixed to run from 0 up
                    // to maxY.
                    if (maxY > 0)
                    {
                        xyd.AxisY.Range.Auto = false;
                        xyd.AxisY.Range.MinValue = 0;
                        xyd.AxisY.Range.MaxValue = maxY;
                    }
                    else
                    {
                        xyd.AxisY.Range.Auto = true;
                    }
                    // The points carry day positions as arguments, and initChart sorts the series
                    // ascending, so the line runs left to right by date; the labelled days sit at
                    // the same positions.
                    chart_account.Series[0].Points.AddRange(pointList.ToArray());
                    xyd.AxisX.CustomLabels.AddRange(labelList.ToArray());
                }));

            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
            finally
            {
                // Re-enabled even when the build threw, so the user can pick another option.
                this.Invoke(new MethodInvoker(() =>
                {
                    cmbOption.Enabled = true;
                }));
            }
        }
        #endregion

        #region 显示账户数据 ShowAccountDatas ShowAccountDatas_Synch
        /// <summary>
        /// Only the synchronous path rebuilds data and clears the re-fetch flag. The other path
        /// only redraws the info panel and period text.
        /// </summary>
        public void ShowAccountDatas(bool synchronous)
        {
            if (synchronous)
            {
                this.ShowAccountDatas_Synch();
                this.bReGetAccounInfo = false;
            }
            else
            {
                MethodInvoker mi = new MethodInvoker(() =>
                {
                    this.ShowAccountInfo();
                });
                this.Invoke(mi);
            }
        }
        /// <summary>
        /// Everything here runs on the caller's thread, including the data load inside
        /// ConstructChart; controls are reached only through Invoke. ConstructGrid then builds and
        /// binds the summary table again from the table ConstructChart loaded.
        /// </summary>
        public void ShowAccountDatas_Synch()
        {
            this.ConstructChart();
            this.ConstructGrid();
            this.Invoke(new MethodInvoker(() =>
            {
                this.ShowAccountInfo();
            }));
        }
        /// <summary>
        /// Unbinds the grid and chart data sources only; points and axis labels added by
        /// ConstructChart stay until ResetChart.
        /// </summary>
        public void Clear()
        {
            grid_accountCost.DataSource = null;
            chart_account.DataSource = null;
        }
        #endregion

        #region 获取账户上的统计时间段 SetStatisticsPeriodTitle
        public void SetStatisticsPeriodTitle(string spt)
        {
            // A null title leaves the current text in place.
            if (spt != null)
            {
                timePeriodLblValue.Text = spt;
            }


        }
        #endregion

        #region 绘制账户图表信息 ShowAccountInfo
        /// <summary>
        /// Runs on the UI thread in both ShowAccountDatas paths. The period text comes from agc and
        /// replaces whatever SetStatisticsPeriodTitle last set.
        /// </summary>
        public void ShowAccountInfo()
        {
            accountInfoControl1.DrawAccountInfoControl();
            timePeriodLblValue.Text = agc.GetTimeInternalValueDes();
        }
        #endregion

        #region 初始化曲线图表的配置 initChart
        /// <summary>
        /// Runs in the constructor after InitializeComponent, which leaves AxisX on a fixed manual
        /// range. Turning AxisX.Range.Auto on below lets the axis fit however many days a build
        /// plots.
        /// </summary>
        private void initChart()
        {
            chart_account.Series[0].Name = accountName;
            XYDiagram diagram = chart_account.Diagram as XYDiagram;

            diagram.AxisX.GridLines.Visible = true;
            diagram.AxisX.Interlaced = true;
            diagram.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            diagram.AxisX.Range.SideMarginsEnabled = true;
            diagram.AxisX.Title.Text = string.Empty;
            diagram.AxisX.VisibleInPanesSerializable = "-1";

            diagram.AxisY.Range.AlwaysShowZeroLevel = false;
            diagram.AxisY.Range.ScrollingRange.SideMarginsEnabled = false;
            diagram.AxisY.Range.SideMarginsEnabled = true;
            diagram.AxisY.Title.Text = string.Empty;
            diagram.AxisY.Title.Visible = true;
            diagram.AxisY.VisibleInPanesSerializable = "-1";

            // These repeat settings made above, and the later values win. The Y axis keeps zero
            // and has no side margins.
            diagram.AxisX.Range.Auto = true;
            diagram.AxisY.Range.SideMarginsEnabled = false;
            diagram.AxisY.Range.AlwaysShowZeroLevel = true;
            this.chart_account.Series[0].SeriesPointsSorting = SortingMode.Ascending;

            (this.chart_account.Series[0].View as LineSeriesView).MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;

            this.chart_account.Legend.Visible = false;

        }
        #endregion

        #region 初始化下拉框选项 iniCmbOption
        /// <summary>
        /// The item values 1 to 5 are what getPointValue reads back through EditValue, so adding,
        /// removing or renumbering items needs a matching case there.
        /// </summary>
        private void iniCmbOption()
        {
            cmbOption.Properties.Items.Clear();
            cmbOption.Properties.Items.Add(new ImageComboBoxItem("点击", 1));
            cmbOption.Properties.Items.Add(new ImageComboBoxItem("消费", 2));
            cmbOption.Properties.Items.Add(new ImageComboBoxItem("展示", 3));
            cmbOption.Properties.Items.Add(new ImageComboBoxItem("点击率", 4));
            cmbOption.Properties.Items.Add(new ImageComboBoxItem("平均点击价格", 5));
            cmbOption.SelectedIndex = 0;
            // Subscribed after SelectedIndex is set, so the initial selection doesn't start a load
            // thread.
            cmbOption.SelectedValueChanged += new EventHandler(cmbOption_SelectedValueChanged);
        }
        #endregion

        #region 曲线图的数值计算和展示 getPointValue
        /// <summary>
        /// Value for one day under the selected option, 1 to 5 as listed in iniCmbOption. A cell
        /// that doesn't parse counts as 0.
        /// </summary>
        private double getPointValue(DataRow dr)
        {
            double value = 0;

            double clicks = 0;
            double.TryParse(dr[col_click].ToString(), out clicks);
            double totalCost = 0;
            double.TryParse(dr[col_consume].ToString(), out totalCost);
            double views = 0;
            double.TryParse(dr[col_display].ToString(), out views);
            // EditValue holds the selected item's value. If it is null, Convert.ToInt32 gives 0,
            // which falls to the default branch: the option is logged and the point plots 0.
            int option = Convert.ToInt32(cmbOption.EditValue);
            switch (option)
            {
                case 1:
                    value = Math.Round(clicks, 2); break;
                case 2:
                    value = Math.Round(totalCost, 2); break;
                case 3:
                    value = Math.Round(views, 2); break;
                // Percent with two decimals. Example: 3 clicks and 70 views gives 0.042857,
                // rounded to 0.0429, shown as 4.29. Zero views gives 0.
                case 4:
                    value = views > 0 ? Math.Round(clicks / views, 4) * 100 : 0; break;
                // Zero clicks gives 0 here, but the grid total shows the cost instead.
                case 5:
                    value = clicks > 0 ? Math.Round(totalCost / clicks, 2) : 0; break;
                default:
                    NorraTor.Function.CLLog.Error(string.Format("getPointValue:出现异常,option={0}", option));
                    break;
            }
            return value;
        }
        #endregion

        #region 获取x轴的间隔时间 getInterval
        /// <summary>
        /// Steps between labelled days, based on the inclusive day count. 30 days gives 2, 60 gives
        /// 3, 90 gives 5, any other count of 40 or more gives 3, and anything else gives 1.
        /// </summary>
        private int getInterval()
        {
            int interval = 1;
            int days = this.toDate.Date.Subtract(this.fromDate.Date).Days + 1;
            if (days == 30)
                interval = 2;
            else if (days == 60)
                interval = 3;
            else if (days == 90)
                interval = 5;
            else if (days >= 40)
                interval = 3;
            return interval;
        }
        #endregion

        #region 切换统计选项后 cmbOption_SelectedValueChanged
        /// <summary>
        /// Each option change builds on a new thread. ConstructChart disables cmbOption while it
        /// works.
        /// </summary>
        private void cmbOption_SelectedValueChanged(object sender, EventArgs e)
        {
            // A Thread created this way is a foreground thread, so an unfinished build keeps the
            // process running until it ends.
            loadThread = new Thread(new ThreadStart(ConstructChart));
            loadThread.Start();
        }
        #endregion

        private DevExpress.XtraWaitForm.ProgressPanel waitPanel;

        public DevExpress.XtraWaitForm.ProgressPanel Wait_Panel
        {
            get { return waitPanel; }
            set { waitPanel = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 统计账户的汇总数据 SummerizeCost

        #region private void SummerizeCost(DataTable dt, DataRow dr)
        private void SummerizeCost(DataTable dt, DataRow dr)
        {
            double click = 0;
            double views = 0;
            double cost = 0;

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow drTemp in dt.Rows)
                {
                    // The time of day is dropped, so a row stamped late in the evening of toDate's
                    // day is still counted.
                    DateTime time = Convert.ToDateTime(drTemp["date"]).Date;
                    // Keeps only rows whose day lies in [fromDate.Date, toDate.Date], both ends
                    // included.
                    if (time.CompareTo(fromDate.Date) < 0 || time.CompareTo(toDate.Date) > 0) continue;

                    int tclick = Convert.ToInt32(drTemp[col_click]);
                    int tview = Convert.ToInt32(drTemp[col_display]);
                    double tcost = Convert.ToDouble(drTemp[col_consume]);

                    click += tclick;
                    views += tview;
                    cost += tcost;
                }
            }
            // Example: 3 clicks, 250 views and a cost of 12.5 give click "3" and view "250".
            // clickRate is 0.012, which P2 shows as 1.20 with the culture's percent sign. Cost and
            // the average of about 4.17 are shown as currency with two decimals.
            dr["click"] = click.ToString();
            dr["cost"] = cost.ToString("C2");
            dr["view"] = views.ToString();
            dr["clickRate"] = views == 0 ? "0%" : (click / views).ToString("P2");
            // With no clicks the column shows the total cost rather than an average.
            dr["averageClickPrice"] = click == 0 ? cost.ToString("C2") : (cost / click).ToString("C2");
        }
        #endregion

        #region 创建账户下表格的模板
        /// <summary>
        /// Every column is a string because SummerizeCost stores preformatted text. The names must
        /// match the FieldName of the grid columns set in InitializeComponent.
        /// </summary>
        private DataTable GetGridTableTemplate()
        {
            return new DataTable
            {
                Columns = {
                    {"type", typeof(string)},
                    {"click", typeof(string)},
                    {"view", typeof(string)},
                    {"cost", typeof(string)},
                    {"clickRate", typeof(string)},
                    {"averageClickPrice", typeof(string)}
                }
            };
        }
        #endregion
        #endregion

        #region 构造账户下的表格(数据线程) ConstructGrid
        /// <summary>
        /// Builds a new one-row table each time and binds it on the UI thread.
        /// </summary>
        private void ConstructGrid()
        {
            // The table is built on the calling thread from accountTable; only the binding goes
            // through Invoke.
            DataTable dtSource = this.GetGridTableTemplate();

            DataTable dtTemp = null;
            dtTemp = this.accountTable;
            DataRow dr1 = dtSource.NewRow();
            SummerizeCost(dtTemp, dr1);
            dtSource.Rows.Add(dr1);
            // Set after Rows.Add; the row already belongs to dtSource, so the value lands in the
            // bound table.
            dr1["type"] = "账户";

            this.Invoke(new MethodInvoker(() =>
            {
                this.grid_accountCost.DataSource = dtSource;
            }));
        }
        #endregion

        #region 获取曲线图中y值的最大值 getMaxValue
        /// <summary>
        /// Y-axis top for the current points. It is never below 1, and an empty list gives 1.
        /// </summary>
        private double getMaxValue(List<SeriesPoint> sList)
        {
            double maxValue = 0;
            foreach (SeriesPoint sp in sList)
            {
                if (sp.Values[0] > maxValue)
                    maxValue = sp.Values[0];
            }
            // Adds one unit of the leading digit's place. Example: 234 has 3 digits, so the unit
            // is 100 and the top is 334. Convert.ToInt32 rounds first, so 99.6 counts as 3 digits
            // and gives 199.6.
            if (maxValue > 10)
            {
                // A maximum above int.MaxValue makes Convert.ToInt32 throw OverflowException,
                // which ConstructChart catches and logs.
                int maxValueInt = Convert.ToInt32(maxValue);
                int maxValueIntLength = maxValueInt.ToString().Length;
                int decimalBase = 10;
                int indexLength = maxValueIntLength - 1;
                double paddingValue = Math.Pow(decimalBase, indexLength);
                double maxValueRatio = ((double)maxValue / paddingValue);
                maxValue = paddingValue * (maxValueRatio + 1);
            }
            else
            {
                // Maxima up to 10 snap to 1 or 10. Exactly 10 stays 10.
                if (maxValue < 1)
                    maxValue = 1;
                else if (maxValue < 10)
                    maxValue = 10;

            }
            return maxValue;
        }
        #endregion

        #region 设置账户数据到控制变量中(控制线程) SetAccountInfoToVaribles
        private void SetAccountInfoToVaribles()
        {
        }
        #endregion

        #region 计算账户的自定义数据 calcCustomData
        /// <summary>
        /// Sums all rows of accountTable with no date filter, unlike SummerizeCost; cells that do
        /// not parse count as 0. The rate is kept as a fraction, and the cost per click is taken
        /// only when there are clicks.
        /// </summary>
        private void calcCustomData()
        {
            double pTotalClick = 0;
            double pTotalViews = 0;
            double pTotalConsume = 0;
            double pAvgClickRate = 0;
            double pAvgClickPrice = 0;

            if (accountTable != null && accountTable.Rows.Count > 0)
            {
                foreach (DataRow drTemp in accountTable.Rows)
                {
                    {
                        double clicks = 0;
                        double.TryParse(drTemp[col_click].ToString(), out clicks);
                        pTotalClick += clicks;
                        double views = 0;
                        double.TryParse(drTemp[col_display].ToString(), out views);
                        pTotalViews += views;
                        double consume = 0;
                        double.TryParse(drTemp[col_consume].ToString(), out consume);
                        pTotalConsume += consume;
                    }
                }
            }

            if (pTotalViews > 0)
            {
                // Example: 30 clicks over 1200 views gives 0.025; zero views leaves the rate at 0.
                pAvgClickRate = (double)((double)(pTotalClick) / (double)(pTotalViews));
            }
            if (pTotalClick > 0)
            {
                // Example: a cost of 12.5 over 3 clicks gives about 4.1667; zero clicks leaves 0.
                pAvgClickPrice = (double)((double)(pTotalConsume) / (double)(pTotalClick));
            }
        }
        #endregion

        #region 面板控件面积改动后 panelControl1_SizeChanged
        private void panelControl1_SizeChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region 为chart_account获取数据并构造数据源和标签Item constructChatDatasource
        private void constructChatDatasource()
        {
            double xaisDicValue = 0;
            SeriesPoint sp = null;
            CustomAxisLabel absLabel = null;
            // Cleared before the load, so a load that throws leaves null rather than the previous
            // range's table; SummerizeCost and calcCustomData both accept a null table.
            accountTable = null;
            // The range is passed by ref and may be changed by the load. getInterval and the gap
            // filling run after it and use the returned range.
            agc.LoadAccountLatestCostTable(ref fromDate, ref toDate);
            accountTable = agc.GetAccountCostDataPC();

            int cnt = accountTable.Rows.Count;
            int interval = getInterval();
            pointList = new List<SeriesPoint>();
            labelList = new List<CustomAxisLabel>();
            // Ascending dates of the plotted rows, kept parallel to pointList by getInsertIndex.
            List<DateTime> realDateList = new List<DateTime>();

            // Rows come back with every day of the range present. Missing days are zero rows that
            // were never added to accountTable.
            List<DataRow> sortedList = this.sortTableByDate(accountTable);
            for (int i = 0; i < sortedList.Count; i++)
            {
                DataRow dr = sortedList[i];
                DateTime date = Convert.ToDateTime(dr[col_date]);

                // Days truncates toward zero, so a date up to one day short of either bound still
                // counts. Example: 12 hours before fromDate gives Days 0 and is kept.
                if (date.Subtract(fromDate).Days >= 0 && toDate.Subtract(date).Days >= 0)//数据时间由精确到 天
                {
                    double value = getPointValue(dr);
                    // X values are 0,1,2,… in sorted order, keyed by day. A second row for the
                    // same day makes Add throw ArgumentException, which stops the build and is
                    // logged by ConstructChart.
                    _innerXAisDic.Add(date.ToString("yyyyMMdd"), xaisDicValue++);
                    // Reads back the value just stored, which is xaisDicValue before the
                    // increment, so the first kept day sits at x 0.
                    sp = new SeriesPoint(_innerXAisDic[date.ToString("yyyyMMdd")], new object[] { value });
                    // This call fills realDateList as a side effect. The label loop below depends
                    // on it, so it must run once for every point.
                    int index = getInsertIndex(realDateList, date);
                    // Inserting at the index realDateList just used keeps pointList in the same
                    // order as realDateList.
                    pointList.Insert(index, sp);
                }
            }
            int realCnt = realDateList.Count;
            for (int j = 0; j < realCnt; j++)
            {
                DateTime date = realDateList[j];
                // Only every interval-th day gets "MM/dd" text, so long ranges don't crowd the
                // axis.
                var isShow = j % interval == 0 ? true : false;
                if (isShow)
                    absLabel = new CustomAxisLabel(date.ToString("MM/dd"), this._innerXAisDic[date.ToString("yyyyMMdd")]);
                else
                    absLabel = new CustomAxisLabel(String.Empty, date.ToString("yyyyMMdd"));
                labelList.Add(absLabel);
            }
        }
        #endregion

        #region 为数据按时间排序 List<DataRow> sortTableByDate
        /// <summary>
        /// bulletList mirrors the dates of sortedList, so each row goes in at the index its date
        /// took. Example: rows for the 3rd, 1st and 2nd get indexes 0, 0 and 1, giving the order
        /// 1st, 2nd, 3rd.
        /// </summary>
        private List<DataRow> sortTableByDate(DataTable dataTable)
        {
            List<DataRow> sortedList = new List<DataRow>();
            List<DateTime> bulletList = new List<DateTime>();
            foreach (DataRow drReturn in dataTable.Rows)
            {
                DateTime time = Convert.ToDateTime(drReturn[col_date]);
                sortedList.Insert(getInsertIndex(bulletList, time), drReturn);
            }
            // By this point bulletList holds every row's date in order, so the gaps are found
            // against the loaded rows only, before any padding.
            List<DateTime> lackDateList = getLackDateList(bulletList);
            this.paddingDate(sortedList, lackDateList);
            return sortedList;
        }
        #endregion

        #region 帮助日期缺失数据 paddingDate
        /// <summary>
        /// Appends a zero row for each missing day, then re-sorts. NewRow does not add the row to
        /// accountTable, so these rows never reach the grid totals.
        /// </summary>
        private void paddingDate(List<DataRow> sortedList, List<DateTime> lackDateList)
        {
            foreach (DateTime time in lackDateList)
            {
                DataRow dr = accountTable.NewRow();
                // Stored as text in the current culture. It is read back with Convert.ToDateTime
                // in that same culture.
                dr[col_date] = time.ToString();
                dr[col_click] = 0;
                dr[col_consume] = 0;
                dr[col_display] = 0;
                sortedList.Add(dr);
            }
            sortedList.Sort(new DataRowCompare());
        }
        #endregion

        #region 获取缺失日期列表 getLackDateList
        /// <summary>
        /// Every day from fromDate.Date to toDate.Date, inclusive, with no matching entry in
        /// dateList. Example: the 1st to the 7th is 7 days. The result is empty when toDate is
        /// before fromDate.
        /// </summary>
        private List<DateTime> getLackDateList(List<DateTime> dateList)
        {
            int days = this.toDate.Date.Subtract(this.fromDate.Date).Days + 1;
            List<DateTime> intervalDateList = new List<DateTime>();
            List<DateTime> lackDateList = new List<DateTime>();
            for (int i = 0; i < days; i++)
            {
                intervalDateList.Add(this.fromDate.Date.AddDays(i));
            }
            foreach (DateTime dateInterval in intervalDateList)
            {
                bool exsit = false;
                foreach (DateTime date in dateList)
                {
                    if (dateInterval.Date.Subtract(date).Days == 0)
                    {
                        exsit = true;
                        break;
                    }
                }
                if (!exsit)
                    lackDateList.Add(dateInterval);
            }
            return lackDateList;
        }
        #endregion

        #region 获取数据列中的插入点(不同于Sort的插入点) getInsertIndex
        /// <summary>
        /// Returns where date belongs in the ascending dateList and also inserts it there, so the
        /// caller can insert its own item at the same index and keep a parallel list aligned. Only
        /// the day part is compared. An equal date goes after the existing equal ones, so equal
        /// dates keep arrival order. Example: [1,2,2,3] plus 2 gives index 3.
        /// </summary>
        private int getInsertIndex(List<DateTime> dateList, DateTime date)
        {
            int cnt = dateList.Count;
            int index = cnt;
            for (int i = cnt - 1; i >= 0; i--)
            {
                int compareResult = 0;
                var dt = date.Date;
                compareResult = dt.CompareTo(dateList[i].Date);
                if (compareResult < 0)
                    index--;
                else if (compareResult > 0)
                {
                    break;
                }
            }
            dateList.Insert(index, date);
            return index;
        }
        #endregion

        #region 加载账户数据 loadAccountTable
        /// <summary>
        /// Clamps both dates to today's midnight. The comparison uses the full time, so a fromDate
        /// of today at 09:00 also becomes today at 00:00. A null accountTable is replaced by an
        /// empty one so row loops see zero rows.
        /// </summary>
        private void loadAccountTable()
        {
            if (this.fromDate.CompareTo(DateTime.Now.Date) > 0)
            {
                this.fromDate = DateTime.Now.Date;
            }
            if (this.toDate.CompareTo(DateTime.Now.Date) > 0)
            {
                this.toDate = DateTime.Now.Date;
            }
            CLLog.Error(string.Format("开始日期：{0},结束日期：{1}", fromDate.ToString("yyyy/MM/dd"), toDate.ToString("yyyy/MM/dd")));

            if (this.accountTable == null)
            {
                NorraTor.Function.CLLog.Error("this.accountTable==null");
                this.accountTable = new System.Data.DataTable();
            }

        }
        #endregion

        private void chart_account_ObjectHotTracked(object sender, HotTrackEventArgs e)
        {


        }


        /// <summary>
        /// Starts true, is set by either date setter, and is cleared only by
        /// ShowAccountDatas(true); ReGetAccounInfo exposes it read-only.
        /// </summary>
        private bool bReGetAccounInfo = true;

        public bool ReGetAccounInfo
        {
            get { return bReGetAccounInfo; }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so agc already exists when
        /// InitializeComponent passes it to AccountInfoControl.
        /// </summary>
        private AccountGraphController agc = new AccountGraphController();
        public event OnLockedEventHandler ControlLocked;

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbOption;
        private DevExpress.XtraWaitForm.ProgressPanel waitPnl;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private AccountInfoControl accountInfoControl1;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraCharts.ChartControl chart_account;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl timePeriodLbl;
        private DevExpress.XtraEditors.LabelControl customDataLbl;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.GridControl grid_accountCost;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewHistoryPC;
        private DevExpress.XtraGrid.Columns.GridColumn dateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn accColumn;
        private DevExpress.XtraGrid.Columns.GridColumn planColumn;
        private DevExpress.XtraGrid.Columns.GridColumn unitColumn;
        private DevExpress.XtraGrid.Columns.GridColumn keywordColumn;
        private DevExpress.XtraGrid.Columns.GridColumn regionColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        /// <summary>
        /// timePeriodLbl is the fixed caption; this label beside it takes the period text from
        /// ShowAccountInfo and SetStatisticsPeriodTitle.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl timePeriodLblValue;

        /// <summary>
        /// The three visible bands stack to the control's 564 px height: the info panel takes 160,
        /// the summary header and grid 95, and the option box and chart 309.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.waitPnl = new DevExpress.XtraWaitForm.ProgressPanel();
            this.cmbOption = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.chart_account = new DevExpress.XtraCharts.ChartControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.accountInfoControl1 = new AccountInfoControl(agc);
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
            this.timePeriodLblValue = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.timePeriodLbl = new DevExpress.XtraEditors.LabelControl();
            this.customDataLbl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_account)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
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
            this.waitPnl.Location = new System.Drawing.Point(266, -36);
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
            this.panelControl6.Location = new System.Drawing.Point(0, 255);
            this.panelControl6.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl6.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(726, 309);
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
            this.chart_account.Legend.Visible = false;
            this.chart_account.Location = new System.Drawing.Point(7, 32);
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
            this.chart_account.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1};
            pointSeriesLabel2.LineVisible = true;
            this.chart_account.SeriesTemplate.Label = pointSeriesLabel2;
            this.chart_account.SeriesTemplate.View = lineSeriesView2;
            this.chart_account.Size = new System.Drawing.Size(712, 270);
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
            this.panelControl4.Size = new System.Drawing.Size(726, 160);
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
            this.accountInfoControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.accountInfoControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.accountInfoControl1.Name = "accountInfoControl1";
            this.accountInfoControl1.Size = new System.Drawing.Size(726, 160);
            this.accountInfoControl1.TabIndex = 0;
            // 
            // panelControl5
            // 
            this.panelControl5.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl5.Appearance.Options.UseBackColor = true;
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.grid_accountCost);
            this.panelControl5.Controls.Add(this.panelControl3);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl5.Location = new System.Drawing.Point(0, 160);
            this.panelControl5.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(726, 95);
            this.panelControl5.TabIndex = 4;
            // 
            // grid_accountCost
            // 
            this.grid_accountCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grid_accountCost.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.grid_accountCost.Location = new System.Drawing.Point(7, 36);
            this.grid_accountCost.MainView = this.gridViewHistoryPC;
            this.grid_accountCost.Name = "grid_accountCost";
            this.grid_accountCost.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.grid_accountCost.Size = new System.Drawing.Size(712, 51);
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
            this.panelControl3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.waitPnl);
            this.panelControl3.Controls.Add(this.timePeriodLblValue);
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
            // timePeriodLblValue
            // 
            this.timePeriodLblValue.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.timePeriodLblValue.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.timePeriodLblValue.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(102)))), ((int)(((byte)(186)))));
            this.timePeriodLblValue.Location = new System.Drawing.Point(534, 6);
            this.timePeriodLblValue.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.timePeriodLblValue.Name = "timePeriodLblValue";
            this.timePeriodLblValue.Size = new System.Drawing.Size(0, 19);
            this.timePeriodLblValue.TabIndex = 21;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl1.Location = new System.Drawing.Point(90, 7);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(234, 19);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "您可以通过”下载消费“下载缺失的数据";
            // 
            // timePeriodLbl
            // 
            this.timePeriodLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.timePeriodLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.timePeriodLbl.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.timePeriodLbl.Location = new System.Drawing.Point(478, 6);
            this.timePeriodLbl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.timePeriodLbl.Name = "timePeriodLbl";
            this.timePeriodLbl.Size = new System.Drawing.Size(39, 19);
            this.timePeriodLbl.TabIndex = 10;
            this.timePeriodLbl.Text = "时间段";
            // 
            // customDataLbl
            // 
            this.customDataLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.customDataLbl.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.customDataLbl.Location = new System.Drawing.Point(4, 6);
            this.customDataLbl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.customDataLbl.Name = "customDataLbl";
            this.customDataLbl.Size = new System.Drawing.Size(52, 19);
            this.customDataLbl.TabIndex = 10;
            this.customDataLbl.Text = "消费数据";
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
            ((System.ComponentModel.ISupportInitialize)(this.chart_account)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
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
    }
}
