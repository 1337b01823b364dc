// Stand-in for DevExpress.XtraCharts.Series, SeriesPoint, the series views and labels and the chart enums
// (not the maker's code; written from the project's callers). A series holds its points (an argument and
// values); a ChartControl draws them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public enum SortingMode { None, Ascending, Descending }

    public enum SeriesSelectionMode { Series, Point, Argument }

    public enum LegendAlignmentHorizontal { Left, LeftOutside, Center, Right, RightOutside }

    public enum LegendAlignmentVertical { Top, TopOutside, Center, Bottom, BottomOutside }

    public enum LegendDirection { TopToBottom, BottomToTop, LeftToRight, RightToLeft }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values)
        {
            Argument = argument;
            Values = values ?? new double[0];
        }

        public SeriesPoint(object argument, params object[] values)
            : this(argument, Array.ConvertAll(values ?? new object[0], v => Convert.ToDouble(v)))
        {
        }

        public object Argument { get; private set; }
        public double[] Values { get; private set; }
    }

    /// <summary>
    /// Only Add, AddRange and Clear redraw the chart here. Remove, Insert or an indexer change
    /// alter the points without a redraw, while DevExpress redraws on any change.
    /// </summary>
    public class SeriesPointCollection : List<SeriesPoint>
    {
        internal event EventHandler Changed;

        public new void Add(SeriesPoint point) { base.Add(point); Changed?.Invoke(this, EventArgs.Empty); }
        public void AddRange(SeriesPoint[] points) { base.AddRange(points); Changed?.Invoke(this, EventArgs.Empty); }
        public new void Clear() { base.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class SeriesViewBase : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LineSeriesView : SeriesViewBase
    {
        public DefaultBoolean MarkerVisibility { get; set; } = DefaultBoolean.Default;
    }

    public class SeriesLabelBase : ISupportInitialize
    {
        public Font Font { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PointSeriesLabel : SeriesLabelBase
    {
        public int Angle { get; set; }
        public bool LineVisible { get; set; }
    }

    public class Series : ISupportInitialize
    {
        public Series()
        {
            Points.Changed += (s, e) => Chart?.Invalidate(true);
        }

        internal ChartControl Chart { get; set; }

        public string Name { get; set; } = string.Empty;
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public SeriesViewBase View { get; set; } = new LineSeriesView();
        public SeriesLabelBase Label { get; set; } = new PointSeriesLabel();
        /// <summary>
        /// Point labels are never drawn by this stub, whatever LabelsVisibility says, while
        /// DevExpress shows them when it is True.
        /// </summary>
        public DefaultBoolean LabelsVisibility { get; set; }
        public DefaultBoolean CrosshairEnabled { get; set; }
        public DefaultBoolean CrosshairHighlightPoints { get; set; }
        public DefaultBoolean CrosshairLabelVisibility { get; set; }
        public string CrosshairLabelPattern { get; set; }
        public SortingMode SeriesPointsSorting { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        public override string ToString() { return Name; }
    }

    public class SeriesCollection : List<Series>
    {
        private readonly ChartControl owner;

        internal SeriesCollection(ChartControl owner) { this.owner = owner; }

        public new void Add(Series series) { series.Chart = owner; base.Add(series); owner.Invalidate(true); }

        public void AddRange(Series[] series)
        {
            foreach (Series s in series) Add(s);
        }
    }
}
