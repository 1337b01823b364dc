/*
 * A WinForms user control that wraps a ZedGraph chart, where callers set titles, the x-axis type,
 * the x range and a collection of LineInfo series, then call Draw to rebuild the chart. Draw
 * clears the pane, applies titles and axis styling, sets the x scale from StartValue and EndValue
 * (as XDate for a Date axis, as Double otherwise), and adds every series either as smoothed lines
 * or as markers only. The < and > buttons slide the visible x window by one unit, bounded by
 * MinValue and MaxValue. Compare-set calls are passed to the inner chart, and its
 * CompareDataSetted event is raised again by this control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace NorraTor.Controls.Graph
{
    public partial class AGLineGraph : UserControl
    {
        private bool _lineVisible = true;
        /// <summary>
        /// Start and end of the visible x range, read by Draw: each must hold a DateTime when
        /// XAxisType is Date and a boxed Double otherwise, or the casts in Draw throw.
        /// </summary>
        private object _startValue = null;
        private object _endValue = null;
        /// <summary>
        /// Paging limits for the &lt; and &gt; buttons, typed like StartValue; a null value blocks
        /// paging in that direction.
        /// </summary>
        private object _maxValue = null;
        private object _minValue = null;
        private string _title = string.Empty;
        private string _xTitle = string.Empty;
        private string _yTitle = string.Empty;
        private string _y2Title = string.Empty;
        private AxisType _xAxisType = AxisType.Ordinal;
        /// <summary>
        /// Series drawn by Draw; assigning AllLineInfo replaces the whole collection.
        /// </summary>
        private LineInfoCollection _lineInfoCollection = new LineInfoCollection();
        public AGLineGraph()
        {
            InitializeComponent();
            // Turns zooming off after the designer settings are applied, leaving Shift-drag
            // horizontal panning as the way to move along the x axis.
            zedGraphControl.IsEnableZoom = false;
        }
        [Category("Events"), Bindable(true)]
        public event CompareDataSettedEventHandler CompareDataSetted;
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        public string XTitle
        {
            get { return this._xTitle; }
            set { this._xTitle = value; }
        }
        public string YTitle
        {
            get { return this._yTitle; }
            set { this._yTitle = value; }
        }
        public string Y2Title
        {
            get { return this._y2Title; }
            set { this._y2Title = value; }
        }
        public bool LineVisible
        {
            get { return this._lineVisible; }
            set { this._lineVisible = value; }
        }
        public AxisType XAxisType
        {
            get { return this._xAxisType; }
            set { this._xAxisType = value; }
        }
        public object StartValue
        {
            get { return this._startValue; }
            set { this._startValue = value; }
        }
        public object EndValue
        {
            get { return this._endValue; }
            set { this._endValue = value; }
        }
        public object MaxValue
        {
            get { return this._maxValue; }
            set { this._maxValue = value; }
        }
        public object MinValue
        {
            get { return this._minValue; }
            set { this._minValue = value; }
        }
        public LineInfoCollection AllLineInfo
        {
            get { return this._lineInfoCollection; }
            set { this._lineInfoCollection = value; }
        }
        public bool IsEnableDrawFullRectangle
        {
            get { return this.zedGraphControl.IsEnableDrawFullRectangle; }
            set { this.zedGraphControl.IsEnableDrawFullRectangle = value; }
        }
        public bool IsEnableDrawRealRectangle
        {
            get { return this.zedGraphControl.IsEnableDrawRealRectangle; }
            set { this.zedGraphControl.IsEnableDrawRealRectangle = value; }
        }
        public bool IsCompareSetStyle
        {
            get { return this.zedGraphControl.IsCompareSetStyle; }
            set { this.zedGraphControl.IsCompareSetStyle = value; }
        }
        public string Label
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }
        public void Draw()
        {
            GraphPane myPane = this.zedGraphControl.GraphPane;
            // Clearing first keeps repeated Draw calls from stacking the same series twice.
            myPane.CurveList.Clear();
            myPane.Title.Text = this._title;
            myPane.XAxis.Title.Text = this._xTitle;
            myPane.YAxis.Title.Text = this._yTitle;
            myPane.Y2Axis.Title.Text = this._y2Title;
            myPane.Chart.Fill = new Fill(Color.White, Color.White, 90F);

            if (this._xAxisType == AxisType.Date)
            {
                // XDate turns a DateTime into a day count stored as a double, so the scale and the
                // point x values share one unit and the paging buttons move by one day.
                myPane.XAxis.Scale.Min = new XDate((DateTime)this._startValue);
                myPane.XAxis.Scale.Max = new XDate((DateTime)this._endValue);
                myPane.XAxis.Type = AxisType.Date;
                myPane.XAxis.Scale.Format = "yyyy-MM-dd";
                myPane.XAxis.Scale.FontSpec.Angle = 36;
            }
            else
            {
                // An unboxing cast: a boxed int or float in StartValue or EndValue throws
                // InvalidCastException here.
                myPane.XAxis.Scale.Min = (Double)this._startValue;
                myPane.XAxis.Scale.Max = (Double)this._endValue;
            }
            myPane.XAxis.MajorTic.IsOpposite = myPane.XAxis.MinorTic.IsOpposite = myPane.YAxis.MajorTic.IsOpposite = myPane.YAxis.MinorTic.IsOpposite = false;
            myPane.YAxis.MajorGrid.IsVisible = true;

            // A dash this long never ends, so the horizontal gridlines draw as solid lines.
            myPane.YAxis.MajorGrid.DashOn = float.MaxValue;
            myPane.YAxis.MajorGrid.Color = Color.Gray;
            myPane.XAxis.MajorTic.IsInside = true;
            myPane.XAxis.MajorTic.IsOutside = false;
            // Zero size hides the x minor tics and every y tic, while the x major tics stay inside
            // the chart.
            myPane.XAxis.MinorTic.Size = myPane.YAxis.MinorTic.Size = myPane.YAxis.MajorTic.Size = 0F;

            if (this._lineVisible)
            {
                this.drawLine(myPane);
            }
            else
            {
                this.drawPoint(myPane);
            }

            // AxisChange recalculates the axis scales from the new curves; Refresh then repaints
            // the control.
            this.zedGraphControl.AxisChange();
            this.zedGraphControl.Refresh();
        }
        public void ReinitCompareSet()
        {
            this.zedGraphControl.ReinitCompareSet();
        }
        public void DrawCompareRec()
        {
            zedGraphControl.DrawCompareRec();
        }

        /// <summary>
        /// Adds one smoothed 2-pixel curve per series, with markers in the series' symbol color.
        /// </summary>
        private void drawLine(GraphPane myPane)
        {
            foreach (LineInfo lineInfo in this._lineInfoCollection)
            {
                Double[] xData = this.getXData(lineInfo.X);
                LineItem curve = myPane.AddCurve(lineInfo.LineLabel, xData, lineInfo.Y, lineInfo.LineColor, lineInfo.PointSymbolType);
                curve.Symbol.Fill = new Fill(lineInfo.PointSymbolColor);
                curve.Line.Width = 2.0F;
                curve.Line.IsSmooth = true;
                // Draw never sets Y2Axis.IsVisible back to false, so the second axis stays in the
                // state left by earlier calls.
                if (lineInfo.IsY2Axis)
                {
                    curve.IsY2Axis = lineInfo.IsY2Axis;
                    myPane.Y2Axis.IsVisible = true;
                    myPane.Y2Axis.MajorTic.IsOpposite = myPane.Y2Axis.MinorTic.IsOpposite = false;
                }
            }
        }
        private void drawPoint(GraphPane myPane)
        {
            foreach (LineInfo lineInfo in this._lineInfoCollection)
            {
                Double[] xData = this.getXData(lineInfo.X);
                LineItem curve = myPane.AddCurve(lineInfo.LineLabel, xData, lineInfo.Y, lineInfo.LineColor, lineInfo.PointSymbolType);
                curve.Symbol.Fill = new Fill(lineInfo.PointSymbolColor);
                curve.Symbol.Border.IsVisible = false;
                // Marker fill color is chosen by x position through GradientByX rather than one
                // flat color.
                curve.Symbol.Fill.Type = FillType.GradientByX;
                if (lineInfo.IsY2Axis)
                {
                    curve.IsY2Axis = lineInfo.IsY2Axis;
                    myPane.Y2Axis.IsVisible = true;
                    myPane.Y2Axis.MajorTic.IsOpposite = myPane.Y2Axis.MinorTic.IsOpposite = false;
                }
                // Hiding the connecting line leaves only the markers, which is how LineVisible =
                // false differs from drawLine.
                curve.Line.IsVisible = false;
            }
        }
        /// <summary>
        /// Converts a series' x values into doubles for ZedGraph, using XDate for a Date axis and
        /// an unboxing cast otherwise; a null or empty array gives null.
        /// </summary>
        private Double[] getXData(object[] x)
        {
            Double[] xData = null;
            if (x != null && x.Length > 0)
            {
                xData = new Double[x.Length];
                if (this._xAxisType == AxisType.Date)
                {
                    for (int i = 0; i < x.Length; i++)
                    {
                        xData[i] = new XDate((DateTime)x[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < x.Length; i++)
                    {
                        xData[i] = (Double)x[i];
                    }
                }
            }
            return xData;
        }

        private void btnPre_Click(object sender, EventArgs e)
        {
            // Pages only when MinValue is set and, for a Date or Ordinal axis, the current Min is
            // still above that limit; other axis types skip the bound check. Example: Min 100,
            // MinValue 98 allows two clicks (99, then 98) before stopping.
            if (this._minValue != null && (this._xAxisType != AxisType.Date || zedGraphControl.GraphPane.XAxis.Scale.Min > new XDate((DateTime)this._minValue)) && (this._xAxisType != AxisType.Ordinal || zedGraphControl.GraphPane.XAxis.Scale.Min > (Double)this._minValue))
            {
                // Min and Max move together, so the width of the visible window stays the same.
                zedGraphControl.GraphPane.XAxis.Scale.Min = zedGraphControl.GraphPane.XAxis.Scale.Min - 1;
                zedGraphControl.GraphPane.XAxis.Scale.Max = zedGraphControl.GraphPane.XAxis.Scale.Max - 1;
                this.zedGraphControl.AxisChange();
                this.zedGraphControl.Refresh();
            }
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Mirror of btnPre_Click: pages forward only while the current Max is below MaxValue
            // for a Date or Ordinal axis.
            if (this._maxValue != null && (this._xAxisType != AxisType.Date || zedGraphControl.GraphPane.XAxis.Scale.Max < new XDate((DateTime)this._maxValue)) && (this._xAxisType != AxisType.Ordinal || zedGraphControl.GraphPane.XAxis.Scale.Max < (Double)this._maxValue))
            {
                zedGraphControl.GraphPane.XAxis.Scale.Min = zedGraphControl.GraphPane.XAxis.Scale.Min + 1;
                zedGraphControl.GraphPane.XAxis.Scale.Max = zedGraphControl.GraphPane.XAxis.Scale.Max + 1;
                this.zedGraphControl.AxisChange();
                this.zedGraphControl.Refresh();
            }
        }
        /// <summary>
        /// Raises this control's own CompareDataSetted with the inner chart's arguments, doing
        /// nothing when no handler is attached.
        /// </summary>
        private void zedGraphControl_CompareDataSetted(AGGraphEventArgs e)
        {
            if (this.CompareDataSetted != null)
            {
                this.CompareDataSetted(e);
            }
        }
        /// <summary>
        /// Signature shared by the inner chart's compare-set event and this control's event.
        /// </summary>
        public delegate void CompareDataSettedEventHandler(AGGraphEventArgs e);
    }
}
