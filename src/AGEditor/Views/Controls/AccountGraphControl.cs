/*
 * Shows one account in a single control: summary labels, a daily line chart with a PC series and a
 * mobile series, and a two-row totals grid, all for the range held in FromDate/ToDate. All figures
 * come from the AccountGraphController in agc, and agc is given the same dates whenever the
 * properties are set. A refresh runs on a background thread, started by ShowAccountDatas or by a
 * change in cmbOption, and hands every control update back to the UI thread with Invoke. A chart
 * build must run initXAisLabels first, because every point takes its X position from the
 * dictionary that method fills. The link labels open dialogs whose results are written back
 * through agc, after which the matching labels are re-read.
 */
using NorraTor.Entity;
using TeltaLix.Editor;
using DevExpress.XtraCharts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NorraTor.Function;
using JaldaTix.Forms.Tools;
using JaldaTix.AGEvents;
using JaldaTix.Interface;

namespace AGEditor.Views.Controls
{
    public partial class AccountGraphControl : UserControl, IAccountGraphControl
    {
        /// <summary>
        /// The designer layout comes first so that the two chart series and cmbOption exist before
        /// initChart configures them and iniCmbOption fills the option list.
        /// </summary>
        public AccountGraphControl()
        {
            InitializeComponent();
            initChart();
            iniCmbOption(); 
        }

        /// <summary>
        /// Column names expected in the cost tables that agc returns. The display count is read
        /// from "impression", while the grid template shows it under "view".
        /// </summary>
        private string col_click = "click";
        private string col_consume = "cost";
        private string col_display = "impression";
        private string col_date = "date";
        private string accountName = null;
        private Thread loadThread = null;
        private DataTable accountTable = null;
        /// <summary>
        /// Maps a day, keyed as yyyyMMdd, to its X position: 1 for fromDate up to the number of
        /// days in the range. ResetChart and initXAisLabels each replace it.
        /// </summary>
        private Dictionary<string, double> _innerXAisDic = null;
        /// <summary>
        /// Supplies every account figure and receives every edit. Its FromDate/ToDate are set from
        /// this control's date properties.
        /// </summary>
        private TeltaLix.Editor.AccountGraphController agc = new TeltaLix.Editor.AccountGraphController();

        private DateTime fromDate;
        public DateTime FromDate
        {
            get { return fromDate; }
            set
            {
                // The new start goes to agc as well, so its queries and this control's date
                // filters use the same range. It is then logged as yyyyMMdd.
                fromDate = value;
                agc.FromDate = fromDate;
                CLLog.Error(string.Format("开始时间：{0}", fromDate.ToString("yyyyMMdd")));
            }
        }

        private DateTime toDate;
        public DateTime ToDate
        {
            get { return toDate; }
            set
            {
                toDate = value;
                agc.ToDate = toDate;
                CLLog.Error(string.Format("结束时间：{0}", toDate.ToString("yyyyMMdd")));
            }
        }

        /// <summary>
        /// Starts true and only becomes false after ShowAccountDatas(true) has run a synchronous
        /// refresh.
        /// </summary>
        private bool bReGetAccounInfo = true;
        public bool ReGetAccounInfo { get { return bReGetAccounInfo; } }

        public string AccountName
        {
            get { return accountName; }
            set { accountName = value; }
        }

        #region Demension

        /// <summary>
        /// Rebuilt on each chart build, with one point per day in range, including days padded with
        /// zeros. labelList holds one X-axis label per day.
        /// </summary>
        private List<SeriesPoint> pointList_pc = null;
        private List<SeriesPoint> pointList_mobile = null;
        private List<CustomAxisLabel> labelList = null;
        #endregion
        /// <summary>
        /// 锁定控件时间
        /// </summary>
        public event OnLockedEventHandler ControlLocked;

        private DevExpress.XtraWaitForm.ProgressPanel waitPanel;

        public DevExpress.XtraWaitForm.ProgressPanel Wait_Panel
        {
            get { return waitPanel; }
            set { waitPanel = value; }
        }

        /// <summary>
        /// Detaches the grid and chart data sources only. Series points and custom labels added by
        /// ConstructChart stay until ResetChart runs.
        /// </summary>
        public void Clear()
        {
            grid_accountCost.DataSource = null;
            chart_account.DataSource = null;
        }

        public void ShowAccountDatas()
        {
            // Each call starts its own thread running RefreshAllDatas; nothing here waits for or
            // joins it.
            Thread thread = new Thread(RefreshAllDatas);
            thread.Start();
        }
        /// <summary>
        /// 同步刷新展现图表及账户信息
        /// </summary>
        public void ShowAccountDatas_Synch()
        {
            // Runs on the caller's thread. Only the label update is marshalled here, because
            // ConstructChart and ConstructGrid marshal their own control access.
            SetAccountInfoToVaribles();
            this.Invoke(new MethodInvoker(() =>
            {
                ShowAccountInfo();
            }));

            ConstructChart();
            ConstructGrid();
        }

        public void ShowAccountDatas(bool synchronous)
        {
            // When true, a full refresh runs and the flag is cleared. When false, only the labels
            // are updated, and they are touched directly, so this branch must be called on the UI
            // thread.
            if (synchronous)
            {
                ShowAccountDatas_Synch();
                bReGetAccounInfo = false;
            }
            else
            {
                ShowAccountInfo();
            }
        }

        public void ShowAccountInfo()
        {
            // Every text is read from agc. The refresh paths call SetAccountInfoToVaribles before
            // this method runs.
            lb_balance.Text = agc.GetBalanceDes();
            lb_dailyBudget.Text = agc.GetBudgetDes();
            lb_excludeIP.Text = agc.GetExcludeIpDes();
            lb_region.Text = agc.GetRegionDes();
            lb_accountName.Text = agc.GetAccountName();
            lb_accountStatus.Text = agc.GetAccountStatusDes();

            lb_alert.Visible = agc.IsNeedShowGetAccSyncInfo();

            lb_lastSynchAccount.Text = agc.GetLastSynchAccountText();
            // An empty sync text is replaced with the placeholder that the designer also starts
            // with.
            if (string.IsNullOrEmpty(lb_lastSynchAccount.Text))
                lb_lastSynchAccount.Text = "未同步过账户";

            // Text containing any of the three abort or failure phrases turns red; all other text
            // gets the same blue the designer uses.
            if (lb_lastSynchAccount.Text.Contains("用户中止") || lb_lastSynchAccount.Text.Contains("下载失败") || lb_lastSynchAccount.Text.Contains("上传失败"))
                lb_lastSynchAccount.ForeColor = Color.Red;
            else
                lb_lastSynchAccount.ForeColor = Color.FromArgb(14, 102, 186);

            lb_timeInternalValue.Text = agc.GetTimeInternalValueDes();

            lb_budgetTitle.Text = agc.GetBudgetTitle();
        }

        /// <summary>
        /// 生成报表
        /// </summary>
        public void ConstructChart()
        {
            // Both locals are passed by ref to LoadAccountLatestCostTable; the values it hands
            // back are not used later in this method.
            var fromDateAcc = DateTime.Now;
            var toDateAcc = DateTime.Now;
            try
            {
                // Old points and labels are cleared on the UI thread. cmbOption is disabled so
                // that no further selection change can start another build while this one runs.
                this.Invoke(new MethodInvoker(() =>
                {
                    ResetChart();
                    cmbOption.Enabled = false;
                }));

                agc.LoadAccountLatestCostTable(ref fromDateAcc, ref toDateAcc);

                // If the start date was never set (DateTime.MinValue), the chart is left reset and
                // empty.
                if (fromDate.CompareTo(DateTime.MinValue) > 0)
                {
                    // The order matters: the dictionary must exist before the two data sources are
                    // built, because each point looks up its X position in it.
                    initXAisLabels();
                    ConstructPCDataSource();
                    ConstructMobileDataSource();

                    this.Invoke(new MethodInvoker(() =>
                    {
                        var diagram = chart_account.Diagram as XYDiagram;
                        var max_pc = getMaxValue(pointList_pc);
                        var max_mobile = getMaxValue(pointList_mobile);
                        // Both lines share one Y scale, running from 0 to the larger of the two
                        // padded maxima. For example, a PC maximum of 347 pads to 447 and a mobile
                        // maximum of 12 pads to 22, so the axis runs from 0 to 447.
                        var absolute_MaxValue = max_pc > max_mobile ? max_pc : max_mobile;
                        if (absolute_MaxValue > 0)
                        {
                            diagram.AxisY.Range.Auto = false;
                            diagram.AxisY.Range.MinValue = 0;
                            diagram.AxisY.Range.MaxValue = absolute_MaxValue;
                        }
                        else
                        {
                            diagram.AxisY.Range.Auto = true;
                        }
                        chart_account.Series[0].Points.AddRange(pointList_pc.ToArray());
                        chart_account.Series[1].Points.AddRange(pointList_mobile.ToArray());
                        diagram.AxisX.CustomLabels.AddRange(labelList.ToArray());
                    }));
                }
            }
            catch (Exception exc)
            {
                CLLog.Error(exc.Message, exc);
            }
            finally
            {
                // The finally block re-enables the option box even after a failure has been
                // logged.
                this.Invoke(new MethodInvoker(() =>
                {
                    cmbOption.Enabled = true;
                }));
            }
        }

        public void ResetChart()
        {
            // Touches chart controls, so it must run on the UI thread; ConstructChart calls it
            // inside Invoke. The dictionary is replaced, so dates from an earlier build are no
            // longer mapped.
            this.chart_account.Series[0].Points.Clear();
            this.chart_account.Series[1].Points.Clear();
            var diagram = chart_account.Diagram as XYDiagram;
            diagram.AxisX.CustomLabels.Clear();
            diagram.AxisY.CustomLabels.Clear();
            this._innerXAisDic = new Dictionary<string, double>();
        }

        /// <summary>
        /// 刷新报表
        /// </summary>
        private void RefreshAllDatas()
        {
            try
            {
                // ControlLocked(true) is raised before any work and ControlLocked(false) in the
                // finally block, so listeners are released even if a step throws. Exceptions are
                // logged, not rethrown.
                CLLog.Error(string.Format("RefreshAllDatas:{0}~{1}", fromDate.ToString("yyyyMMdd"), toDate.ToString("yyyyMMdd")));
                if (ControlLocked != null)
                    ControlLocked(true);

                SetAccountInfoToVaribles();

                this.Invoke(new MethodInvoker(() =>
                {
                    ShowAccountInfo();
                }));

                ConstructChart();
                ConstructGrid();
            }
            catch (Exception exc)
            {
                CLLog.Error(exc.Message, exc);
            }
            finally
            {
                if (ControlLocked != null)
                    ControlLocked(false);
            }
        }

        /// <summary>
        /// 获取表格模板
        /// </summary>
        /// <returns></returns>
        private DataTable GetGridTableTemplate()
        {
            // All six grid columns are strings because SummerizeCost writes formatted text. "type"
            // holds the row label and feeds the first column, dateColumn.
            DataTable dt = new DataTable()
            {
                Columns =
                {
                    { "type", typeof(string) },
                    { "click", typeof(string) },
                    { "view", typeof(string) },
                    { "cost", typeof(string) },
                    { "clickRate", typeof(string) },
                    { "averageClickPrice", typeof(string) }
                }
            };
            return dt;
        }

        private void ConstructGrid()
        {
            var dtSource = GetGridTableTemplate();
            DataRow dr;
            DataTable tmpDt_PC = null;
            DataTable tmpDt_Mobile = null;
            tmpDt_PC = agc.GetAccountCostDataPC();
            tmpDt_Mobile = agc.GetAccountCostDataMobile();

            // The PC row is added first and the mobile row second. The PC label is written after
            // Add, which still works because the table holds that same row object.
            dr = dtSource.NewRow();
            SummerizeCost(tmpDt_PC, dr);
            dtSource.Rows.Add(dr);
            dr["type"] = "PC端"; 

            var dr_Mobile = dtSource.NewRow(); 
            SummerizeCost(tmpDt_Mobile, dr_Mobile);
            dr_Mobile["type"] = "移动端";
            dtSource.Rows.Add(dr_Mobile);
            this.Invoke(new MethodInvoker(() =>
            {
                grid_accountCost.DataSource = dtSource;
            }));
        }

        /// <summary>
        /// Sums clicks, impressions and cost over rows dated from fromDate.Date through toDate.Date
        /// inclusive; a null or empty table gives zeros. Example: 3 clicks, 400 impressions and a
        /// cost of 25.5 give click "3", view "400", clickRate 0.75% (P2) and averageClickPrice 8.50
        /// (C2), each in the current culture's format.
        /// </summary>
        private void SummerizeCost(DataTable dt, DataRow dr)
        {
            double summerizeClick = 0;
            double summerizeView = 0;
            double summerizeCost = 0;
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr1 in dt.Rows)
                {
                    DateTime date = Convert.ToDateTime(dr1["date"]).Date;
                    if (date.CompareTo(fromDate.Date) < 0 || date.CompareTo(toDate.Date) > 0)
                        continue;
                    var click = Convert.ToInt32(dr1[col_click]);
                    var view = Convert.ToInt32(dr1[col_display]);
                    var cost = Convert.ToDouble(dr1[col_consume]);
                    summerizeClick += click;
                    summerizeView += view;
                    summerizeCost += cost;
                }
            }
            dr["click"] = summerizeClick.ToString();
            dr["cost"] = summerizeCost.ToString("C2");
            dr["view"] = summerizeView.ToString();
            dr["clickRate"] = summerizeView == 0 ? "0%" : (summerizeClick / summerizeView).ToString("P2");
            // A zero cost is written as a zero currency string without dividing.
            dr["averageClickPrice"] = summerizeCost == 0 ? summerizeCost.ToString("C2") : (summerizeCost / summerizeClick).ToString("C2");
        }

        private void showGridDatas()
        {

        }

        private void initChart()
        {
            // Series 0 is PC and series 1 is mobile; ConstructChart, ResetChart and the grid order
            // all depend on these indexes. Both series use ascending point sorting and show
            // markers, so each day's value appears as a visible point.
            chart_account.Series[0].Name = "PC端";
            chart_account.Series[1].Name = "移动端";
            var diagram = chart_account.Diagram as XYDiagram;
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
            diagram.AxisX.Range.Auto = true;
            diagram.AxisY.Range.SideMarginsEnabled = false;
            diagram.AxisY.Range.AlwaysShowZeroLevel = true;
            chart_account.Series[0].SeriesPointsSorting = DevExpress.XtraCharts.SortingMode.Ascending;
            (chart_account.Series[0].View as LineSeriesView).MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;
            chart_account.Series[1].SeriesPointsSorting = DevExpress.XtraCharts.SortingMode.Ascending;
            (chart_account.Series[1].View as LineSeriesView).MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;
            chart_account.Legend.Visible = true;
        }

        private void iniCmbOption()
        {
            // The item values 1 to 5 are what getPointValue switches on. SelectedIndex is set
            // before the handler is attached, so building this list in the constructor does not
            // start a chart build.
            cmbOption.Properties.Items.Clear();
            this.cmbOption.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("点击", 1, -1));
            this.cmbOption.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("消费", 2, -1));
            this.cmbOption.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("展示", 3, -1));
            this.cmbOption.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("点击率", 4, -1));
            this.cmbOption.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("平均点击价格", 5, -1));
            this.cmbOption.SelectedIndex = 0;
            this.cmbOption.SelectedValueChanged += new EventHandler(cmbOption_SelectedValueChanged);
        }

        /// <summary>
        /// 赋值账户相关信息到当前窗口变量
        /// </summary>
        private void SetAccountInfoToVaribles()
        {
            agc.SetAccountInfoToVaribles();
        }

        private void chart_account_Click(object sender, EventArgs e)
        {

        }

        private double getPointValue(DataRow dr)
        {
            // Turns one row into a Y value according to the current cmbOption value. A field that
            // cannot be parsed counts as 0, because TryParse returns 0 on failure.
            double value = 0;

            double clickCount = 0;
            double consumeCount = 0;
            double viewTotal = 0;
            double.TryParse(dr[col_click].ToString(), out clickCount);
            double.TryParse(dr[col_consume].ToString(), out consumeCount);
            double.TryParse(dr[col_display].ToString(), out viewTotal);
            int option = Convert.ToInt32(cmbOption.EditValue);
            switch (option)
            {
                case 1://点击
                    value = Math.Round(clickCount, 2);
                    break;
                case 2://消费
                    value = Math.Round(consumeCount, 2);
                    break;
                case 3://展示
                    value = Math.Round(viewTotal, 2);
                    break;
                case 4://点击率
                    // The rate is rounded to four decimals before being scaled to a percentage: 3
                    // clicks over 400 impressions gives 0.0075, which becomes 0.75. No impressions
                    // gives 0.
                    value = viewTotal > 0 ? Math.Round((clickCount / viewTotal), 4) * 100 : 0;
                    break;
                case 5://平均点击价格
                    // Cost per click, for example 25.5 over 3 clicks gives 8.5; no clicks gives 0.
                    // An unknown option is logged and yields 0.
                    value = clickCount > 0 ? Math.Round((consumeCount / clickCount), 2) : 0;
                    break;
                default:
                    CLLog.Error(string.Format("getPointValue:出现异常,option={0}", option));
                    break;
            }
            return value;
        }

        private int getInterval()
        {
            int interval = 1;
            // The label step depends on the inclusive day count: exactly 30 gives 2, exactly 60
            // gives 3, exactly 90 gives 5, any other count of 40 or more gives 3, and anything
            // else gives 1. For example, 31 days gives 1 and 45 days gives 3.
            int count = toDate.Date.Subtract(fromDate.Date).Days + 1;
            if (count == 30)
                interval = 2;
            else if (count == 60)
                interval = 3;
            else if (count == 90)
                interval = 5;
            else if (count >= 40)
                interval = 3;
            return interval;
        }

        private void cmbOption_SelectedValueChanged(object sender, EventArgs e)
        {
            // Each change starts a new ConstructChart thread. Only the chart is rebuilt; the grid
            // and labels are left as they are.
            loadThread = new Thread(ConstructChart);
            loadThread.Start();
        }

        private double getMaxValue(List<SeriesPoint> sList)
        {
            // Takes the largest first value across the points and pads it. Above 10, one unit of
            // the leading power of ten is added: 347 has 3 digits, so the unit is 100 and the
            // result is 100 × (3.47 + 1) = 447. Values below 1 become 1, values from 1 up to 10
            // become 10, and the result is never below 1, even for an empty list.
            double maxValue = 0;
            foreach (var item in sList)
            {
                if (item.Values[0] > maxValue)
                    maxValue = item.Values[0];
            }
            if (maxValue > 10)
            {
                var absoluteString_MaxValue = Convert.ToInt32(maxValue);
                var pointIndex = absoluteString_MaxValue.ToString().Length;
                var baseValue = 10;
                var devValue = Math.Pow(baseValue, pointIndex - 1);
                var divValue = maxValue / devValue;
                maxValue = devValue * (divValue + 1);
            }
            else
            {
                if (maxValue < 1)
                    maxValue = 1;
                else if (maxValue < 10)
                    maxValue = 10;
            }

            return maxValue;
        }

        /// <summary>
        /// 初始化X轴Labels，并生成X轴坐标字典Dic
        /// </summary>
        private void initXAisLabels()
        {
            double axisIndex = 0;
            CustomAxisLabel lb = null;
            this._innerXAisDic = new Dictionary<string, double>();
            labelList = new List<CustomAxisLabel>();

            // Makes one entry per day, inclusive, so 7 days give positions 1 to 7. A day gets
            // MM/dd text on every interval-th day from the first and empty text otherwise, so
            // every position still has a label. With 30 days and interval 2, days 0, 2, … 28 are
            // labelled.
            int lenth = toDate.Date.Subtract(fromDate.Date).Days + 1;
            var interval = getInterval();
            for (int i = 0; i < lenth; i++)
            {
                var date = fromDate.Date.AddDays(i);
                axisIndex++;
                this._innerXAisDic.Add(date.ToString("yyyyMMdd"), axisIndex);
                var showText = (i % interval) == 0 ? true : false;
                if (showText)
                    lb = new CustomAxisLabel(date.ToString("MM/dd"), this._innerXAisDic[date.ToString("yyyyMMdd")]);
                else
                    lb = new CustomAxisLabel(string.Empty, this._innerXAisDic[date.ToString("yyyyMMdd")]);
                labelList.Add(lb);
            }
        }

        /// <summary>
        /// 填充并构造PC端数据源
        /// </summary>
        private void ConstructPCDataSource()
        {
            SeriesPoint sp = null;
            var dt = agc.GetAccountCostDataPC();
            int rowsCount = dt.Rows.Count;
            var interval = getInterval();
            pointList_pc = new List<SeriesPoint>();
            List<DateTime> dateList = new List<DateTime>();
            var sortedList = sortTableByDate(dt);
            for (int i = 0; i < sortedList.Count; i++)
            {
                var dr = sortedList[i];
                var date = Convert.ToDateTime(dr[col_date]);
                // Keeps rows dated from fromDate through toDate, compared in whole days. Each kept
                // row's yyyyMMdd key is looked up in the dictionary from initXAisLabels, which
                // must already cover that day.
                if (date.Subtract(fromDate).Days >= 0 && toDate.Subtract(date).Days >= 0)
                {
                    double cost = getPointValue(dr);
                    sp = new SeriesPoint(_innerXAisDic[date.ToString("yyyyMMdd")], new double[] { cost });
                    pointList_pc.Add(sp);
                }
            }
        }

        /// <summary>
        /// 填充并构造移动端数据源
        /// </summary>
        private void ConstructMobileDataSource()
        {
            SeriesPoint sp = null;
            // Works like the PC build, but reads agc's mobile table and fills pointList_mobile.
            var dt = agc.GetAccountCostDataMobile();
            int rowsCount = dt.Rows.Count;
            var interval = getInterval();
            pointList_mobile = new List<SeriesPoint>();
            List<DateTime> dateList = new List<DateTime>();
            var sortedList = sortTableByDate(dt);
            for (int i = 0; i < sortedList.Count; i++)
            {
                var dr = sortedList[i];
                var date = Convert.ToDateTime(dr[col_date]);
                if (date.Subtract(fromDate).Days >= 0 && toDate.Subtract(date).Days >= 0)
                {
                    double cost = getPointValue(dr);
                    sp = new SeriesPoint(_innerXAisDic[date.ToString("yyyyMMdd")], new double[] { cost });
                    pointList_mobile.Add(sp);
                }
            }
        }

        private List<DataRow> sortTableByDate(DataTable dataTable)
        {
            // Each row is inserted at the index getInsertIndex returns. That method also inserts
            // the date into dateList at the same index, so the two lists stay parallel and in date
            // order. Days missing from the range are then added as zero rows.
            List<DataRow> sortedRows = new List<DataRow>();
            List<DateTime> dateList = new List<DateTime>();
            foreach (DataRow dr in dataTable.Rows)
            {
                var date = Convert.ToDateTime(dr[col_date]);
                sortedRows.Insert(getInsertIndex(dateList, date), dr);
            }
            var lackDateList = getLackDateList(dateList);
            paddingDate(sortedRows, lackDateList, dataTable);
            return sortedRows;
        }

        private void paddingDate(List<DataRow> sortedList, List<DateTime> lackDateList, DataTable table)
        {
            foreach (DateTime date in lackDateList)
            {
                // NewRow creates a detached row, so the source table's Rows collection does not
                // grow. The date is stored with ToString() and later read back by
                // Convert.ToDateTime under the current culture.
                var dr = table.NewRow();
                dr[col_date] = date.ToString();
                dr[col_click] = 0;
                dr[col_consume] = 0;
                dr[col_display] = 0;
                sortedList.Add(dr);
            }
            // The padding rows are appended at the end of the list, then the whole list is
            // re-sorted with DataRowCompare.
            sortedList.Sort(new DataRowCompare());
        }

        private List<DateTime> getLackDateList(List<DateTime> dateList)
        {
            // Returns every day from fromDate to toDate, inclusive, for which no entry in dateList
            // lies less than a whole day away.
            var dur = toDate.Date.Subtract(fromDate.Date).Days + 1;
            List<DateTime> templist = new List<DateTime>();
            List<DateTime> lackList = new List<DateTime>();
            //填充所有日期
            for (var i = 0; i < dur; i++)
            {
                templist.Add(fromDate.Date.AddDays(i));
            }

            foreach (DateTime date in templist)
            {
                bool isdateExisted = false;
                foreach (DateTime date1 in dateList)
                {
                    if (date.Date.Subtract(date1).Days == 0)//判断缺失日期
                    {
                        isdateExisted = true;
                        break;
                    }
                }
                if (!isdateExisted)
                    lackList.Add(date);
            }
            return lackList;
        }

        private int getInsertIndex(List<DateTime> dateList, DateTime date)
        {
            // Scans from the end: each later date moves the index one place left, equal dates are
            // passed over, and the first earlier date stops the scan. [1,5] with 3 gives index 1;
            // [1,3,3,5] with 3 gives index 3, after the existing equal dates.
            var count = dateList.Count;
            var index = count;
            for (int i = count - 1; i >= 0; i--)
            {
                var dt = date.Date.CompareTo(dateList[i].Date);
                if (dt < 0)
                    index -= 1;
                else if (dt > 0)
                    break;
            }
            dateList.Insert(index, date);
            return index;
        }
        /// <summary>
        /// 加载账户表
        /// </summary>
        private void loadAccountTable()
        {
            // Clamps any start or end on or after today to today. The fields are assigned
            // directly, which bypasses the setters, so agc is updated here and the setter logs do
            // not fire. Finally, accountTable is made non-null.
            if (fromDate.CompareTo(DateTime.Now.Date) >= 0)
            {
                fromDate = DateTime.Now.Date;
                agc.FromDate = fromDate;
            }
            if (toDate.CompareTo(DateTime.Now.Date) >= 0)
            {
                toDate = DateTime.Now.Date;
                agc.ToDate = toDate;
            }
            CLLog.Error(string.Format("开始日期：{0},结束日期：{1}", fromDate.ToString("yyyy/MM/dd"), toDate.ToString("yyyy/MM/dd")));
            if (accountTable == null)
            {
                CLLog.Error("this.accountTable==null");
                accountTable = new DataTable();
            }
        }

        private void chart_account_ObjectHotTracked(object sender, HotTrackEventArgs e)
        {

        }

        public void ResetDatas()
        {
            this.ResetChart();
        }

        #region  Target Setting
        private void link_modifyRegion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The account's current regions are passed to the dialog. Only OK with a non-empty
            // target string is written back through agc, and then the label is re-read; cancel or
            // an empty result changes nothing.
            List<string> regionList = new List<string>();
            regionList = agc.GetRegionTargetList();
            FrmRegionTarget frm = new FrmRegionTarget(false, regionList);
            DataTable dt = new DataTable();
            dt.Columns.Add("regionTarget");
            DataRow dr = dt.NewRow();
            dr["regionTarget"] = agc.GetRegionTargetString();
            dt.Rows.Add(dr);
            DataView dv = new DataView(dt);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string regionTarget = frm.RegionTarget;
                if (!string.IsNullOrEmpty(regionTarget))
                {
                    agc.SetAccountRegions(regionTarget);
                    lb_region.Text = agc.GetRegionDes();
                }
            }
        }

        private void link_modifyExcludeIP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog is preloaded with the account's current IPs. On OK, its list is passed to
            // SetAccountIPExclude and the label is re-read.
            FrmIPExclusion frm = new FrmIPExclusion("Account");
            frm.AccountIps = agc.GetIPs();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                agc.SetAccountIPExclude(frm.IPList);
                lb_excludeIP.Text = agc.GetExcludeIpDes();
            }
        }

        private void link_modifyBudget_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // On OK, the chosen type and amount are passed to agc, and both the budget title and
            // the amount label are re-read from it.
            FrmAccountBudget frm = new FrmAccountBudget();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                agc.SetAccountBudget(frm.BudgetType, frm.Budget);
                lb_budgetTitle.Text = agc.GetBudgetTitle();
                lb_dailyBudget.Text = agc.GetBudgetDes();
            }
        }
        #endregion
    }
}
