// Stand-in for DevExpress.XtraCharts.XYDiagram, its axes, ranges, titles and custom axis labels (not the
// maker's code; written from the project's callers): what a ChartControl reads to scale and label its axes.
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraCharts
{
    public class Diagram : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XYDiagram : Diagram
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    /// <summary>A text shown on an axis at a value, in place of the axis's own numbers.</summary>
    public class CustomAxisLabel
    {
        public CustomAxisLabel(string name, object axisValue)
        {
            Name = name;
            AxisValue = axisValue;
        }

        public string Name { get; set; }
        public object AxisValue { get; set; }
    }

    public class CustomAxisLabelCollection : List<CustomAxisLabel>
    {
        public void AddRange(CustomAxisLabel[] labels) { base.AddRange(labels); }
    }

    public class Axis
    {
        public AxisRange Range { get; } = new AxisRange();
        public AxisTitle Title { get; } = new AxisTitle();
        public GridLines GridLines { get; } = new GridLines();
        public CustomAxisLabelCollection CustomLabels { get; } = new CustomAxisLabelCollection();
        /// <summary>
        /// Interlaced and VisibleInPanesSerializable are only stored. The stub chart draws no
        /// interlaced bands, which DevExpress draws when Interlaced is true.
        /// </summary>
        public bool Interlaced { get; set; }
        public string VisibleInPanesSerializable { get; set; }
    }

    public class ScrollingRange
    {
        public bool SideMarginsEnabled { get; set; } = true;
    }

    public class AxisRange
    {
        public bool Auto { get; set; } = true;
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public bool SideMarginsEnabled { get; set; } = true;
        public bool AlwaysShowZeroLevel { get; set; }
        public ScrollingRange ScrollingRange { get; } = new ScrollingRange();

        public string MinValueSerializable
        {
            get { return MinValue?.ToString(); }
            set { MinValue = double.Parse(value, System.Globalization.CultureInfo.InvariantCulture); }
        }

        public string MaxValueSerializable
        {
            get { return MaxValue?.ToString(); }
            set { MaxValue = double.Parse(value, System.Globalization.CultureInfo.InvariantCulture); }
        }
    }

    public class AxisTitle
    {
        public string Text { get; set; } = string.Empty;
        public bool Visible { get; set; }
    }

    public class GridLines
    {
        public bool Visible { get; set; }
    }
}
