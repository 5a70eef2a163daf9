// Stand-in for the LiveCharts WPF chart and dial controls: plain elements that keep what
// they are set to and draw nothing. On Windows the real library can replace this project.
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace LiveCharts.Wpf
{
    public class LineSeries
    {
        public string Title { get; set; }
        public IList Values { get; set; }
        public double StrokeThickness { get; set; }
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
        public double PointGeometrySize { get; set; }
    }

    public class CartesianChart : FrameworkElement
    {
        public static readonly DependencyProperty SeriesProperty =
            DependencyProperty.Register("Series", typeof(SeriesCollection), typeof(CartesianChart));

        public SeriesCollection Series
        {
            get { return (SeriesCollection)GetValue(SeriesProperty); }
            set { SetValue(SeriesProperty, value); }
        }

        public List<Axis> AxisY { get; } = new List<Axis>();
        public bool DisableAnimations { get; set; }
    }

    public class Axis : FrameworkElement
    {
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
    }

    /// <summary>
    /// Value and the other settings are plain properties in this stub, so they cannot be data-bound
    /// and setting Value moves no needle, unlike LiveCharts, where they are dependency properties.
    /// </summary>
    public class AngularGauge : FrameworkElement
    {
        public double FromValue { get; set; }
        public double ToValue { get; set; }
        public double Value { get; set; }
        public double LabelsStep { get; set; }
        public double TicksStep { get; set; }
        public List<AngularSection> Sections { get; } = new List<AngularSection>();
    }

    public class AngularSection
    {
        public double FromValue { get; set; }
        public double ToValue { get; set; }
        public Brush Fill { get; set; }
    }
}
