// Stand-in for the LiveCharts chart data types: the values and series lists the chart draws.
// They only hold what they are given. On Windows the real library can replace this project.
using System.Collections.ObjectModel;

namespace LiveCharts
{
    public class ChartValues<T> : ObservableCollection<T>
    {
    }

    public class SeriesCollection : Collection<Wpf.LineSeries>
    {
    }
}

namespace LiveCharts.Defaults
{
    public class ObservableValue
    {
        public ObservableValue(double value)
        {
            Value = value;
        }

        public double Value { get; set; }
    }
}
