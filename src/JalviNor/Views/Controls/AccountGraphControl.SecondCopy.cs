/*
 * Charts daily cost data as one line series and shows totals for clicks, views, cost, click rate
 * and average click price. Changing the metric in cmbOption starts a worker thread that runs
 * ConstructChart. ConstructChart resets the chart on the UI thread, then reads the shared
 * CostDataUtil table. It pads the days in the FromDate–ToDate range that have no row with zero
 * rows, gives each day a consecutive x position, and builds the points and axis labels, which it
 * hands back to the UI thread through Invoke. FromDate and ToDate must be set before a load,
 * because the range filter, the padding and the label interval all read them.
 */
using JalviNor.Dao;
using NorraTor.Function;
using DevExpress.XtraCharts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
namespace JalviNor.Views.Controls
{
    public partial class AccountGraphControl : UserControl
    {
        #region 列名常量
        /// <summary>
        /// 账户点击数
        /// </summary>
        string col_click = "clicks";
        /// <summary>
        /// 账户消费金额
        /// </summary>
        string col_consume = "totalcost";
        /// <summary>
        /// 账户展示数
        /// </summary>
        string col_display = "views";
        /// <summary>
        /// 账户日期
        /// </summary>
        string col_date = "date";
        /// <summary>
        /// Built on the worker thread by constructChatDatasource and read only inside the Invoke in
        /// ConstructChart; each load replaces both lists with new ones.
        /// </summary>
        List<SeriesPoint> pointList = null;
        List<CustomAxisLabel> labelList = null;
        #endregion

        /// <summary>
        /// Only stored by AccountName; initChart runs from the constructor before any caller can
        /// set it, so the series name is null at that point.
        /// </summary>
        string accountName = null;
        /// <summary>
        /// Holds the most recent worker started by a metric change; a new change starts another
        /// thread without waiting for this one.
        /// </summary>
        Thread loadThread = null;
        #region 成员变量
        /// <summary>
        /// 大客户列表
        /// </summary>
        System.Data.DataTable accountTable = null;
        #endregion
        public String AccountName
        {
            get { return accountName; }
            set { accountName = value; }
        }

        /// <summary>
        /// A separate field from the designer's waitPnl; this property neither reads nor updates
        /// waitPnl.
        /// </summary>
        private DevExpress.XtraWaitForm.ProgressPanel waitPanel;
        public DevExpress.XtraWaitForm.ProgressPanel Wait_Panel
        {
            get { return this.waitPanel; }
            set { this.waitPanel = value; }
        }
        /// <summary>
        /// The inclusive day range for the chart; getInterval, getLackDateList and the filter in
        /// constructChatDatasource all read it directly.
        /// </summary>
        DateTime fromDate;
        DateTime toDate;
        /// <summary>
        /// Maps a day written as yyyyMMdd to its x position (0, 1, 2, …). It stays null until
        /// ResetChart replaces it with an empty dictionary, so ResetChart must run before
        /// constructChatDatasource adds keys.
        /// </summary>
        private Dictionary<string, double> _innerXAisDic = null;
        public DateTime FromDate
        {
            get { return fromDate; }
            set { fromDate = value; }
        }
        public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; }
        }
        /// <summary>
        /// InitializeComponent must run first, because initChart and iniCmbOption configure
        /// controls it creates.
        /// </summary>
        public AccountGraphControl()
        {
            InitializeComponent();

            initChart();
            iniCmbOption();
        }
        private void initChart()
        {
            // Later assignments in this method override earlier ones. The Y axis ends up with side
            // margins off and the zero level shown, and the X range is automatic.
            this.chart_account.Series[0].Name = accountName;
            XYDiagram diagram = this.chart_account.Diagram as XYDiagram;
            /*
            * /底部x轴每一行都画出来
            */
            diagram.AxisX.GridLines.Visible = true;
            diagram.AxisX.Interlaced = true;
            diagram.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;//默认true，表示顶点靠两端
            diagram.AxisX.Range.SideMarginsEnabled = true;
            /*
            * 设置x轴标题为空
            */
            diagram.AxisX.Title.Text = string.Empty;
            diagram.AxisX.VisibleInPanesSerializable = "-1";

            /*
            * 设置y轴起始点不为0
            */
            diagram.AxisY.Range.AlwaysShowZeroLevel = false;
            diagram.AxisY.Range.ScrollingRange.SideMarginsEnabled = false;
            diagram.AxisY.Range.SideMarginsEnabled = true;
            diagram.AxisY.Title.Text = string.Empty;
            diagram.AxisY.Title.Visible = true;
            diagram.AxisY.VisibleInPanesSerializable = "-1";

            diagram.AxisX.Range.Auto = true;
            diagram.AxisY.Range.SideMarginsEnabled = false;
            diagram.AxisY.Range.AlwaysShowZeroLevel = true;

            // Ascending sort keeps the line drawn in x order, whatever order the points are added
            // in.
            chart_account.Series[0].SeriesPointsSorting = SortingMode.Ascending;
            (this.chart_account.Series[0].View as DevExpress.XtraCharts.LineSeriesView).MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;
            chart_account.Legend.Visible = true;
        }
        /// <summary>
        /// 清空图表显示数据
        /// </summary>
        public void ResetChart()
        {
            //重置当前选择大客户的名称
            chart_account.Series[0].Name = GlobalSetting.GetInstance().QihooAccName;
            //清空其中点点击量
            chart_account.Series[0].Points.Clear();
            // Everything reset here belongs to controls, so this must run on the UI thread;
            // ConstructChart calls it through Invoke for that reason.
            XYDiagram diagram = this.chart_account.Diagram as XYDiagram;
            //清空x的dot数据
            diagram.AxisX.CustomLabels.Clear();
            //清空Y的text数据
            diagram.AxisY.CustomLabels.Clear();
            //清空X轴点坐标
            _innerXAisDic = new Dictionary<string, double>();
        }

        /// <summary>
        /// The item values 1 to 5 are the cases getPointValue switches on. The handler is attached
        /// after SelectedIndex is set, so the initial selection does not start a load.
        /// </summary>
        private void iniCmbOption()
        {
            this.cmbOption.Properties.Items.Clear();
            this.cmbOption.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("点击", 1));
            this.cmbOption.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("消费", 2));
            this.cmbOption.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("展示", 3));
            this.cmbOption.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("点击率", 4));
            this.cmbOption.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("平均点击价格", 5));
            this.cmbOption.SelectedIndex = 0;
            this.cmbOption.SelectedValueChanged += new EventHandler(this.cmbOption_SelectedValueChanged);
        }

        private void chart_account_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Cells that fail to parse count as 0, because TryParse sets its out value to 0 on
        /// failure. For click rate, 3 clicks over 400 views gives 0.0075, which is rounded to 4
        /// places and then multiplied by 100 to give 0.75. For average price, 25.5 cost over 10
        /// clicks gives 2.55. A zero divisor gives 0, and an option outside 1 to 5 is logged and
        /// also gives 0.
        /// </summary>
        private double getPointValue(DataRow dr)
        {
            double result = 0d;
            double clicks = 0d;
            double consumption = 0d;
            double displays = 0d;
            double.TryParse(dr[col_click].ToString(), out clicks);
            double.TryParse(dr[col_consume].ToString(), out consumption);
            double.TryParse(dr[col_display].ToString(), out displays);
            int option = Convert.ToInt32(this.cmbOption.EditValue);
            switch (option)
            {
                case 1://点击
                    result = Math.Round(clicks, 2);
                    break;
                case 2://消费
                    result = Math.Round(consumption, 2);
                    break;
                case 3://展示
                    result = Math.Round(displays, 2);
                    break;
                case 4://点击率
                    result = displays > 0 ? Math.Round((double)(clicks / displays), 4) * 100 : 0;
                    break;
                case 5://平均点击价格
                    result = clicks > 0 ? Math.Round((double)(consumption / clicks), 2) : 0;
                    break;
                default:
                    CLLog.Error(string.Format("getPointValue:出现异常,option={0}", option));
                    break;
            }
            return result;
        }
        /// <summary>
        /// 获取折点显示间隔
        /// </summary>
        /// <returns></returns>
        private int getInterval()
        {
            int inter = 1;
            // The day count is inclusive: a range from the 1st to the 7th is 7 days, which gives
            // an interval of 1. Exactly 30 days gives 2, 60 gives 3 and 90 gives 5. Any other
            // count of 40 or more gives 3, while 31 to 39 days still gives 1.
            int days = this.toDate.Date.Subtract(this.fromDate.Date).Days + 1;
            if (days == 30)
                inter = 2;
            else if (days == 60)
                inter = 3;
            else if (days == 90)
                inter = 5;
            else if (days >= 40)
                inter = 3;
            return inter;
        }
        private void cmbOption_SelectedValueChanged(object sender, EventArgs e)
        {
            // Each change starts a new thread; ConstructChart disables cmbOption while it loads
            // and enables it again in its finally block.
            loadThread = new Thread(ConstructChart);
            loadThread.Start();
        }

        /// <summary>
        /// Runs off the UI thread, and every control access goes through Invoke, which blocks until
        /// the UI thread has run the delegate. Any exception, including a duplicate-day key, is
        /// logged, and the chart is left as ResetChart cleared it. The finally block always
        /// re-enables cmbOption.
        /// </summary>
        public void ConstructChart()
        {
            try
            {


                this.Invoke(new MethodInvoker(() =>
                    {
                        ResetChart();
                        this.cmbOption.Enabled = false;
                    }));

                // calcCustomData runs after constructChatDatasource because it sums the
                // accountTable that constructChatDatasource has just loaded.
                accountInfoControl1.DrawAccountInfoControl();
                constructChatDatasource();
                calcCustomData();

                this.Invoke(new MethodInvoker(() =>
                {
                    XYDiagram diagram = this.chart_account.Diagram as XYDiagram;
                    // getMaxValue never returns less than 1, so in practice this fixes the Y axis
                    // from 0 to that value.
                    double maxValue = getMaxValue(pointList);
                    if (maxValue > 0)
                    {
                        diagram.AxisY.Range.Auto = false;
                        diagram.AxisY.Range.MinValue = 0;
                        diagram.AxisY.Range.MaxValue = maxValue;
                    }
                    else
                    {
                        diagram.AxisY.Range.Auto = true;
                    }
                    chart_account.Series[0].Points.AddRange(pointList.ToArray());
                    diagram.AxisX.CustomLabels.AddRange(labelList.ToArray());

                }));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.cmbOption.Enabled = true;
                }));
            }


        }

        /// <summary>
        /// 根据数据源获取最大消费值，根据10的倍数向上进位
        /// </summary>
        /// <param name="sList"></param>
        /// <returns></returns>
        private double getMaxValue(List<SeriesPoint> sList)
        {
            // Only the first value of each point is scanned. The result for an empty list is
            // therefore 0 before the rounding below.
            double maxValue = 0d;
            foreach (SeriesPoint s in sList)
            {
                if (s.Values[0] > maxValue)
                    maxValue = s.Values[0];
            }
            if (maxValue > 10)
            {
                // Adds one power of ten at the leading digit. For 347, the string length is 3 and
                // jmax is 100, so times is 3.47 and the result is 447. For 99.6, temp rounds to
                // 100, so jmax is 100 and the result is 199.6. Values above Int32.MaxValue make
                // Convert.ToInt32 throw OverflowException, which ConstructChart logs.
                int temp = Convert.ToInt32(maxValue);
                int length = temp.ToString().Length;
                int i = 10;
                int count = length - 1;
                double jmax = Math.Pow(i, count);
                double times = maxValue / jmax;
                maxValue = jmax * (times + 1);
            }
            else
            {
                // At or below 10 the value is snapped: below 1 becomes 1 (so an all-zero series
                // shows 0 to 1), 1 to under 10 becomes 10, and exactly 10 stays 10.
                if (maxValue < 1)
                    maxValue = 1;
                else if (maxValue < 10)
                    maxValue = 10;
            }
            return maxValue;
        }
        /// <summary>
        /// 计算总点击信息
        /// </summary>
        private void calcCustomData()
        {
            double clickValue = 0d;
            double displayValue = 0d;
            double consumeValue = 0d;
            double clickRate = 0d;
            double aveClickPrice = 0d;
            // Sums every row of accountTable, without the date filter that constructChatDatasource
            // applies. The zero rows from paddingDate are created with NewRow but never added to
            // the table, so they are not counted.
            if (accountTable != null && accountTable.Rows.Count > 0)
            {
                double temp = 0d;
                foreach (DataRow dr in accountTable.Rows)
                {
                    temp = 0;
                    double.TryParse(dr[col_click].ToString(), out temp);
                    clickValue += temp;

                    temp = 0;
                    double.TryParse(dr[col_display].ToString(), out temp);
                    displayValue += temp;

                    temp = 0;
                    double.TryParse(dr[col_consume].ToString(), out temp);
                    consumeValue += temp;
                }
            }
            if (displayValue > 0)
            {
                clickRate = clickValue / displayValue;
            }
            if (clickValue > 0)
            {
                aveClickPrice = consumeValue / clickValue;
            }
            this.Invoke(new MethodInvoker(() =>
            {
                this.labClickValue.Text = clickValue.ToString("N0");
                this.labDis.Text = displayValue.ToString("N0");
                this.labCus.Text = consumeValue.ToString("C2");
                // The p format multiplies by 100: 30 clicks over 1200 views gives 0.025, which is
                // shown as 2.50 with the culture's percent sign. C2 uses the current culture's
                // currency symbol.
                this.labClickRate.Text = clickRate.ToString("p2");
                this.labAveClickPrice.Text = aveClickPrice.ToString("C2");
            }));
        }

        private void panelControl1_Paint(object sender, PaintEventArgs e)
        {
            CLLog.Error("Paint " + labCusTitle.Location.X);
        }

        private void panelControl1_Layout(object sender, LayoutEventArgs e)
        {
            CLLog.Error("Layout " + labCusTitle.Location.X);
        }

        private void labCusTitle_Paint(object sender, PaintEventArgs e)
        {
            CLLog.Error("labCusTitle Layout " + labCusTitle.Location.X);
        }

        /// <summary>
        /// Splits the panel width into five equal columns. Each title and value pair is set at a
        /// column's left edge, and each divider goes 20 pixels left of columns two to five. For a
        /// width of 726, the step is 145, the columns start at 0, 145, 290, 435 and 580, and the
        /// dividers sit at 125, 270, 415 and 560.
        /// </summary>
        private void panelControl1_SizeChanged(object sender, EventArgs e)
        {
            int panel_width = this.panelControl1.Width;
            int step = panel_width / 5;

            panelControl1.SuspendLayout();
            labClickTitle.SuspendLayout();
            labClickValue.SuspendLayout();
            labDisTitle.SuspendLayout();
            labDis.SuspendLayout();
            labCusTitle.SuspendLayout();
            labCus.SuspendLayout();
            labClickRateTitle.SuspendLayout();
            labClickRate.SuspendLayout();
            labAveClickPriceTitle.SuspendLayout();
            labAveClickPrice.SuspendLayout();

            // The labels are hidden before they are moved and shown again after all positions are
            // set.
            labClickTitle.Visible = false;
            labClickValue.Visible = false;
            labDisTitle.Visible = false;
            labDis.Visible = false;
            labCusTitle.Visible = false;
            labCus.Visible = false;
            labClickRateTitle.Visible = false;
            labClickRate.Visible = false;
            labAveClickPriceTitle.Visible = false;
            labAveClickPrice.Visible = false;


            int width = 0;
            //20140609如果想先设置location，再设置visiable不好用，要注意顺序。或者是界面重绘造成的
            labClickTitle.Location = new Point(width, labClickTitle.Location.Y);
            labClickValue.Location = new Point(width, labClickValue.Location.Y);

            width += step;
            labDisTitle.Location = new Point(width, labDisTitle.Location.Y);
            labDis.Location = new Point(width, labDis.Location.Y);
            labVline1.Location = new Point(width - 20, labVline1.Location.Y);

            width += step;
            labCusTitle.Location = new Point(width, labCusTitle.Location.Y);
            labCus.Location = new Point(width, labCus.Location.Y);
            labVline2.Location = new Point(width - 20, labVline2.Location.Y);
            CLLog.Error("lllllll " + width);
            width += step;
            labClickRateTitle.Location = new Point(width, labClickRateTitle.Location.Y);
            labClickRate.Location = new Point(width, labClickRate.Location.Y);
            labVline3.Location = new Point(width - 20, labVline3.Location.Y);

            width += step;
            labAveClickPriceTitle.Location = new Point(width, labAveClickPriceTitle.Location.Y);
            labAveClickPrice.Location = new Point(width, labAveClickPrice.Location.Y);
            labVline4.Location = new Point(width - 20, labVline4.Location.Y);

            labClickTitle.Visible = true;
            labClickValue.Visible = true;
            labDisTitle.Visible = true;
            labDis.Visible = true;
            labCusTitle.Visible = true;
            labCus.Visible = true;
            labClickRateTitle.Visible = true;
            labClickRate.Visible = true;
            labAveClickPriceTitle.Visible = true;
            labAveClickPrice.Visible = true;

            labAveClickPrice.ResumeLayout();
            labAveClickPriceTitle.ResumeLayout();
            labClickRate.ResumeLayout();
            labClickRateTitle.ResumeLayout();
            labCus.ResumeLayout();
            labCusTitle.ResumeLayout();
            labDis.ResumeLayout();
            labDisTitle.ResumeLayout();
            labClickValue.ResumeLayout();
            labClickTitle.ResumeLayout();
            panelControl1.ResumeLayout();
        }

        private void AccountGraphControl_Load(object sender, EventArgs e)
        {

        }
        #region 构建chart数据源

        private void constructChatDatasource()
        {
            double xAixs = 0d;
            SeriesPoint sp = null;
            CustomAxisLabel customAxisLabel = null;

            //初始化dataTable
            accountTable = CostDataUtil.GetInstance().AccountCostData;
            //获取款的大小
            int dataLength = this.accountTable.Rows.Count;
            //获取间隔
            int interval = getInterval();

            pointList = new List<SeriesPoint>();
            labelList = new List<CustomAxisLabel>();

            List<DateTime> dateList = new List<DateTime>();
            List<DataRow> sortedList = sortTableByDate(accountTable);
            for (int i = 0; i < sortedList.Count; i++)
            {
                DataRow dr = sortedList[i];
                DateTime date = Convert.ToDateTime(dr[col_date]);
                // Keeps rows within the range using whole-day differences, which TimeSpan.Days
                // truncates toward zero.
                if (date.Subtract(fromDate).Days >= 0 && toDate.Subtract(date).Days >= 0)
                {
                    double res = getPointValue(dr);
                    // The key is the day, so a second row for the same day makes Dictionary.Add
                    // throw ArgumentException, which aborts the load. The x values count up from 0
                    // in the order rows arrive, and sortedList is ordered by date.
                    _innerXAisDic.Add(date.ToString("yyyyMMdd"), xAixs++);
                    sp = new SeriesPoint(_innerXAisDic[date.ToString("yyyyMMdd")], new object[] { res });
                    // getInsertIndex also adds the date to dateList, so dateList and pointList
                    // stay parallel and in date order for the label loop below.
                    int insertIndex = getInsertIndex(dateList, date);
                    pointList.Insert(insertIndex, sp);
                }
            }
            /*
            * 构造X轴标签
            */
            int _dateLen = dateList.Count;
            for (int i = 0; i < _dateLen; i++)
            {
                DateTime dt = dateList[i];
                bool showDot = false;
                // Only every interval-th day gets a visible MM/dd label at its x position; the
                // others get an empty label. With an interval of 3, the days at indexes 0, 3 and 6
                // are labelled.
                if (i % interval == 0)
                    showDot = true;
                else
                    showDot = false;

                if (showDot)
                    customAxisLabel = new CustomAxisLabel(dt.ToString("MM/dd"), _innerXAisDic[dt.ToString("yyyyMMdd")]);
                else
                    customAxisLabel = new CustomAxisLabel(string.Empty, dt.ToString("yyyyMMdd"));
                labelList.Add(customAxisLabel);
            }

        }
        /// <summary>
        /// An insertion sort: each row is placed at the index getInsertIndex finds in a parallel
        /// date list, which that call also extends. The days in the range that have no row are then
        /// padded with zero rows, and the list is re-sorted with DataRowCompare.
        /// </summary>
        private List<DataRow> sortTableByDate(DataTable dataTable)
        {
            List<DataRow> sortedList = new List<DataRow>();
            List<DateTime> sortedDateList = new List<DateTime>();
            foreach (DataRow dr in dataTable.Rows)
            {
                DateTime date = Convert.ToDateTime(dr[col_date]);
                sortedList.Insert(getInsertIndex(sortedDateList, date), dr);
            }
            //先补足时间差，把后续没有数据的日期设置为0
            List<DateTime> _lackDateList = getLackDateList(sortedDateList);
            paddingDate(sortedList, _lackDateList);
            return sortedList;
        }
        /// <summary>
        /// 把缺少的日期补足，使线条连贯
        /// </summary>
        /// <param name="sortedList"></param>
        /// <param name="lackDateList"></param>
        private void paddingDate(List<DataRow> sortedList, List<DateTime> lackDateList)
        {
            DataRow dr = null;
            foreach (DateTime date in lackDateList)
            {
                dr = accountTable.NewRow();
                // The date is written as a current-culture string, which the Convert.ToDateTime
                // calls in this class parse back with the same culture.
                dr[col_date] = date.ToString();
                dr[col_click] = 0;
                dr[col_consume] = 0;
                dr[col_display] = 0;
                // The row comes from NewRow but is never added to accountTable.Rows, so it exists
                // only in sortedList.
                sortedList.Add(dr);
            }
            //重新拍一次序
            sortedList.Sort(new DataRowCompare());
        }

        /// <summary>
        /// 获取缺少的日期
        /// </summary>
        /// <param name="dateList"></param>
        /// <returns></returns>
        private List<DateTime> getLackDateList(List<DateTime> dateList)
        {
            // Builds every calendar day from fromDate to toDate inclusive and keeps those with no
            // match in dateList. A match is a Days value of 0, meaning the two times are less than
            // 24 hours apart. The scan is quadratic in the number of days.
            int days = this.toDate.Date.Subtract(fromDate.Date).Days + 1;
            List<DateTime> fullDateList = new List<DateTime>();
            List<DateTime> lackDateList = new List<DateTime>();
            for (int i = 0; i < days; i++)
            {
                fullDateList.Add(fromDate.Date.AddDays(i));
            }
            bool contains = false;
            foreach (DateTime _date in fullDateList)
            {
                contains = false;
                foreach (DateTime r in dateList)
                {
                    if (_date.Date.Subtract(r).Days == 0)
                    {
                        contains = true;
                        break;
                    }
                }
                if (!contains)
                    lackDateList.Add(_date);
            }
            return lackDateList;
        }
        /// <summary>
        /// 获取将要实行插入的位置
        /// </summary>
        /// <param name="dateList">已排序好的list</param>
        /// <param name="date">将要插入的值</param>
        /// <returns></returns>
        private int getInsertIndex(List<DateTime> dateList, DateTime date)
        {
            int length = dateList.Count;
            int insertIndex = length;
            // The scan starts from the end. Each later date moves the index one step left, equal
            // dates are passed over, and the first earlier date stops the scan. For [1, 3, 5],
            // inserting 4 gives index 2, and inserting 3 gives index 2 as well, so it goes after
            // the existing 3. For a list already in ascending order this is always the end.
            for (int i = length - 1; i >= 0; i--)
            {
                int result = date.Date.CompareTo(dateList[i].Date);
                if (result < 0) //如果结果小于0，说明日期小于最前面的
                {
                    insertIndex--;
                }
                else if (result > 0)
                {
                    break;
                }
            }

            // Mutates the caller's list, so callers rely on this side effect to keep their date
            // list sorted.
            dateList.Insert(insertIndex, date);
            return insertIndex;
        }
        #endregion
        #region 加载数据
        private void loadAccountTable()
        {
            //为了保证fromtoTime不会出磕碜
            if (!(fromDate.CompareTo(DateTime.Now.Date) < 0))
                fromDate = DateTime.Now.Date;
            if (!(toDate.CompareTo(DateTime.Now.Date) < 0))
                toDate = DateTime.Now.Date;

            CLLog.Error(string.Format("开始日期：{0},结束日期：{1}", fromDate.ToString("yyyy/MM/dd"), toDate.ToString("yyyy/MM/dd")));
            CostDataUtil.GetInstance().GetCostData(this.fromDate, this.toDate);
            accountTable = CostDataUtil.GetInstance().AccountCostData;
            // A null result is replaced with an empty table; that table has no columns, so the
            // readers in this class would find no rows in it.
            if (accountTable == null)
            {
                CLLog.Error("this.accountTable==null");
                accountTable = new DataTable();
            }
        }
        #endregion
        public void SetStatisticsPeriodTitle(string spt)
        {
            // A null title leaves the current text unchanged.
            if (spt != null)
            {
                this.timePeriodLbl.Text = spt;
            }
        }

        private void chart_account_ObjectHotTracked(object sender, HotTrackEventArgs e)
        {

        }

        /// <summary>
        /// Touches controls directly, so it must be called on the UI thread.
        /// </summary>
        public void ResetDatas()
        {
            this.accountInfoControl1.Reset();
            this.ResetChart();
        }
    }
}
