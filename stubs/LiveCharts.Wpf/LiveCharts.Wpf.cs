// Stand-in for LiveCharts.Wpf.dll (not served here). A chart renderer is not rebuilt: the chart is
// a plain control that holds its axes and series and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace LiveCharts.Wpf
{
    public class CartesianChart : Control
    {
        public List<Axis> AxisX { get; } = new List<Axis>();
        public List<Axis> AxisY { get; } = new List<Axis>();
        public SeriesCollection Series { get; set; }
    }

    public class Axis
    {
        public string Title { get; set; }
        public IList<string> Labels { get; set; }
        public bool ShowLabels { get; set; } = true;
        public double MinValue { get; set; } = double.NaN;
        public double MaxValue { get; set; } = double.NaN;
        public Func<double, string> LabelFormatter { get; set; }
        public FontFamily FontFamily { get; set; }
    }

    public class Series
    {
        public string Title { get; set; }
        public IList Values { get; set; }
        public Brush Stroke { get; set; }
        public Brush Fill { get; set; }
        public FontFamily FontFamily { get; set; }
    }

    public class ColumnSeries : Series
    {
    }

    public class LineSeries : Series
    {
        public double LineSmoothness { get; set; }
        public double PointGeometrySize { get; set; }
    }
}
