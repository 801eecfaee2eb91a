// Stand-in for LiveCharts.dll (not served here). A chart renderer is not rebuilt: these
// collections only hold the values and series that the program hands them.
using System.Collections.ObjectModel;

namespace LiveCharts
{
    public class ChartValues<T> : ObservableCollection<T>
    {
    }

    public class SeriesCollection : ObservableCollection<object>
    {
    }
}
