// Stand-in for DevExpress.XtraCharts.ChartControl, Legend and the hot-track event types (not the maker's
// code; written from the project's callers). Draws the series of an XYDiagram as lines by handing on to
// ZedGraph: axis ranges, custom axis labels, grid lines, legend and markers come from the chart's settings.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using Z = ZedGraph;

namespace DevExpress.XtraCharts
{
    public delegate void HotTrackEventHandler(object sender, HotTrackEventArgs e);

    public class HotTrackEventArgs : EventArgs
    {
        public HotTrackEventArgs(object hotObject) { Object = hotObject; }

        /// <summary>The series point under the mouse, or the series when no point is near.</summary>
        public object Object { get; private set; }
    }

    public class LegendBorder
    {
        public bool Visible { get; set; } = true;
    }

    public class Legend
    {
        public bool Visible { get; set; } = true;
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; } = LegendAlignmentHorizontal.RightOutside;
        public LegendAlignmentVertical AlignmentVertical { get; set; }
        public LegendDirection Direction { get; set; }
        public LegendBorder Border { get; } = new LegendBorder();
    }

    public class CrosshairOptions
    {
        public bool HighlightPoints { get; set; } = true;
        public string GroupHeaderPattern { get; set; }
    }

    public class ChartControl : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162) };
        private readonly Canvas canvas;
        private object hotObject;

        public ChartControl()
        {
            Series = new SeriesCollection(this);
            canvas = new Canvas(this) { Dock = DockStyle.Fill };
            Controls.Add(canvas);
            canvas.MouseMove += OnCanvasMouseMove;
            canvas.Click += (s, e) => OnClick(e);
        }

        public event HotTrackEventHandler ObjectHotTracked;

        public SeriesCollection Series { get; private set; }
        public Series SeriesTemplate { get; } = new Series();
        public Diagram Diagram { get; set; } = new XYDiagram();
        public Legend Legend { get; } = new Legend();
        public CrosshairOptions CrosshairOptions { get; } = new CrosshairOptions();
        /// <summary>
        /// The crosshair settings and RuntimeSeriesSelectionMode are only stored. This stub draws
        /// no crosshair and selects nothing, while DevExpress does both.
        /// </summary>
        public DefaultBoolean CrosshairEnabled { get; set; }
        public SeriesSelectionMode RuntimeSeriesSelectionMode { get; set; }
        /// <summary>
        /// DataSource is only stored and never read, so series get their points only from Points;
        /// DevExpress binds series to it.
        /// </summary>
        public object DataSource { get; set; }

        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set { Series.Clear(); Series.AddRange(value); }
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(true); }

        /// <summary>Fills the ZedGraph pane from the series and the diagram; called before each paint.</summary>
        private void Build(Z.GraphPane pane)
        {
            pane.CurveList.Clear();
            pane.Title.IsVisible = false;
            pane.Border.IsVisible = false;
            pane.Legend.IsVisible = Legend.Visible && Series.Count > 0;
            pane.Legend.Border.IsVisible = Legend.Border.Visible;
            // Only AlignmentVertical places the legend here. AlignmentHorizontal and Direction are
            // never read, though DevExpress applies both.
            pane.Legend.Position = Legend.AlignmentVertical == LegendAlignmentVertical.TopOutside || Legend.AlignmentVertical == LegendAlignmentVertical.Top
                ? Z.LegendPos.Top : Legend.AlignmentVertical == LegendAlignmentVertical.BottomOutside ? Z.LegendPos.Bottom : Z.LegendPos.Right;

            double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue;
            for (int i = 0; i < Series.Count; i++)
            {
                Series series = Series[i];
                List<SeriesPoint> points = new List<SeriesPoint>(series.Points);
                if (series.SeriesPointsSorting != SortingMode.None)
                {
                    points.Sort((a, b) => ToDouble(a.Argument, 0).CompareTo(ToDouble(b.Argument, 0)));
                    if (series.SeriesPointsSorting == SortingMode.Descending) points.Reverse();
                }
                Z.PointPairList list = new Z.PointPairList();
                for (int p = 0; p < points.Count; p++)
                {
                    // A string or null argument is placed at the point's index in its own series.
                    // Equal string arguments in two series need not line up, unlike on a
                    // DevExpress qualitative axis.
                    double x = ToDouble(points[p].Argument, p), y = points[p].Values.Length > 0 ? points[p].Values[0] : 0;
                    list.Add(x, y);
                    minX = Math.Min(minX, x); maxX = Math.Max(maxX, x); minY = Math.Min(minY, y);
                }
                Color color = Palette[i % Palette.Length];
                LineSeriesView line = series.View as LineSeriesView;
                bool markers = line != null && line.MarkerVisibility == DefaultBoolean.True;
                Z.LineItem curve = pane.AddCurve(series.Name, list, color, markers ? Z.SymbolType.Circle : Z.SymbolType.None);
                curve.Line.Width = 2;
                if (markers) curve.Symbol.Fill = new Z.Fill(color);
                curve.Tag = series;
            }

            XYDiagram diagram = Diagram as XYDiagram;
            if (diagram == null) return;
            ApplyAxis(pane.XAxis, diagram.AxisX, minX, maxX, true);
            ApplyAxis(pane.YAxis, diagram.AxisY, minY, double.MinValue, false);
        }

        private static void ApplyAxis(Z.Axis zAxis, Axis axis, double dataMin, double dataMax, bool isX)
        {
            zAxis.Title.Text = axis.Title.Text;
            // The title shows whenever it has text, because Title.Visible is not read, unlike in
            // DevExpress.
            zAxis.Title.IsVisible = !string.IsNullOrEmpty(axis.Title.Text);
            // Y grid lines always show here, even when GridLines.Visible is false, which hides
            // them in DevExpress.
            zAxis.MajorGrid.IsVisible = axis.GridLines.Visible || !isX;
            zAxis.Scale.MaxGrace = zAxis.Scale.MinGrace = 0;
            if (!axis.Range.Auto && axis.Range.MinValue != null && axis.Range.MaxValue != null)
            {
                zAxis.Scale.Min = ToDouble(axis.Range.MinValue, 0);
                zAxis.Scale.Max = ToDouble(axis.Range.MaxValue, 1);
            }
            else if (isX && dataMin <= dataMax)
            {
                double margin = axis.Range.SideMarginsEnabled ? 0.5 : 0;
                zAxis.Scale.Min = dataMin - margin;
                zAxis.Scale.Max = dataMax + margin;
            }
            else
            {
                zAxis.Scale.MinAuto = zAxis.Scale.MaxAuto = true;
                if (!isX && axis.Range.AlwaysShowZeroLevel && dataMin >= 0) zAxis.Scale.Min = 0;
            }

            zAxis.Scale.MajorStepAuto = zAxis.Scale.MinorStepAuto = true;
            if (axis.CustomLabels.Count == 0) return;
            // Custom labels replace the axis numbers: one tick per whole value, named by FormatLabel.
            zAxis.Scale.MajorStep = 1;
            zAxis.Scale.MinorStep = 1;
        }

        /// <summary>The custom label's text at a value of an axis that has custom labels, else null (numbers).</summary>
        private string FormatLabel(Z.GraphPane pane, Z.Axis zAxis, double value, int index)
        {
            XYDiagram diagram = Diagram as XYDiagram;
            if (diagram == null) return null;
            Axis axis = zAxis is Z.XAxis ? diagram.AxisX : diagram.AxisY;
            if (axis.CustomLabels.Count == 0) return null;
            CustomAxisLabel label = axis.CustomLabels.Find(l => Math.Abs(ToDouble(l.AxisValue, double.NaN) - value) < 1e-9);
            // A whole value with no custom label shows as empty text. A label whose AxisValue is
            // not whole never shows, though DevExpress places each custom label at its own value.
            return label == null ? string.Empty : label.Name;
        }

        private static double ToDouble(object value, double fallback)
        {
            if (value is string || value == null) return fallback;
            try { return Convert.ToDouble(value); }
            catch (InvalidCastException) { return fallback; }
        }

        private void OnCanvasMouseMove(object sender, MouseEventArgs e)
        {
            Z.CurveItem curve;
            int index;
            object hot = null;
            if (canvas.GraphPane.FindNearestPoint(e.Location, out curve, out index) && curve?.Tag is Series series)
            {
                List<SeriesPoint> points = series.Points;
                hot = index >= 0 && index < points.Count ? (object)points[index] : series;
            }
            if (hot == hotObject) return;
            hotObject = hot;
            if (hot != null) ObjectHotTracked?.Invoke(this, new HotTrackEventArgs(hot));
        }

        /// <summary>The ZedGraph control the chart draws on, rebuilt from the chart before each paint.</summary>
        private class Canvas : Z.ZedGraphControl
        {
            private readonly ChartControl owner;

            public Canvas(ChartControl owner)
            {
                this.owner = owner;
                IsShowContextMenu = false;
                IsEnableZoom = false;
                IsEnableWheelZoom = false;
                IsEnableHPan = IsEnableVPan = false;
                GraphPane.XAxis.ScaleFormatEvent += owner.FormatLabel;
                GraphPane.YAxis.ScaleFormatEvent += owner.FormatLabel;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                owner.Build(GraphPane);
                using (Graphics g = CreateGraphics()) GraphPane.AxisChange(g);
                base.OnPaint(e);
            }
        }
    }
}
