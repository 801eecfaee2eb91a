/*
 * Hardware monitor page. The constructor loads the XAML, then passes the page to a new
 * CPULoadingLineChart, whose instance the page does not keep.
 */
using MelmeRa.CCAssistant;
using System.Windows.Controls;

namespace MelmeRa.CCView
{
    /// <summary>
    /// Page_Hardware_Monitor.xaml 的交互逻辑
    /// </summary>
    public partial class Page_Hardware_Monitor : Page
    {
        public Page_Hardware_Monitor()
        {
            InitializeComponent();
            // 初始化图表
            new CPULoadingLineChart(this);
        }
    }
}
