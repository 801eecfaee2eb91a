/*
 * Draws a LiveCharts line of CPU load on the hardware monitor page and keeps a rolling window of
 * the last ten samples. The constructor replaces the two static collections and then binds them to
 * the chart's series and X-axis labels, so the chart shows whatever is later added to them.
 * UpdateLineChartData is static and queues work on the UI dispatcher that appends the current load
 * and a time label, then drops the oldest entry once either collection holds more than ten. The
 * constructor must run before any update, and a second instance replaces the collections, so an
 * earlier chart stops receiving new samples.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using LiveCharts;
using LiveCharts.Wpf;
using Func = System.Func<double, string>;

using MelmeRa.CCModel;
using MelmeRa.CCView;

namespace MelmeRa.CCAssistant
{
    public class CPULoadingLineChart
    {
        /// <summary>
        /// Time labels as "HH:mm:ss" strings, kept in step with the Y values one entry per sample.
        /// </summary>
        public static ChartValues<string> ExL_AxisX_DataCollection { get; set; }
        /// <summary>
        /// Load samples in percent, read from PCHardwareMonitorModel.CPULoadingUsage on each
        /// update.
        /// </summary>
        public static ChartValues<double> ExL_AxisY_DataCollection { get; set; }

        public Page_Hardware_Monitor HwMonitorPage { get; set; }

        public CPULoadingLineChart(Page_Hardware_Monitor HwMonitorPage)
        {
            this.HwMonitorPage = HwMonitorPage;
            ExL_AxisX_DataCollection = new ChartValues<string>();
            ExL_AxisY_DataCollection = new ChartValues<double>();

            InitializeChart();
        }

        public void InitializeChart()
        {
            var SeriesCol = new SeriesCollection
            {
                new LineSeries
                {
                    Title = "% использования",
                    Values = ExL_AxisY_DataCollection,
                    Stroke = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0ABAB5")),
                    Fill = new SolidColorBrush(Color.FromArgb(255, 10, 186, 181)),
                    LineSmoothness = 0, // here: 0=straight lines, 1=round lines
                    PointGeometrySize = 0,
                    FontFamily = new FontFamily("Arial")
                }
            };

            // Y-axis labels get a percent sign, for example 40 becomes "40%".
            Func yformat = x => x.ToString() + "%";

            // The time labels are stored but not drawn, because ShowLabels is false.
            HwMonitorPage.CPUsage.AxisX.Add(new Axis
            {
                Title = "Время", Labels = ExL_AxisX_DataCollection, FontFamily = new FontFamily("Arial"), ShowLabels=false
            });

            // The Y range is pinned to 0..100, so the scale does not rescale as samples change.
            HwMonitorPage.CPUsage.AxisY.Add(new Axis()
            {
                Title = "% использования",
                MinValue = 0,
                MaxValue = 100,
                LabelFormatter = yformat,
                FontFamily = new FontFamily("Arial")
            });

            HwMonitorPage.CPUsage.Series = SeriesCol;
        }

        public static void UpdateLineChartData()
        {
            // BeginInvoke returns without waiting, so callers on worker threads do not block; when
            // Application.Current is null the sample is skipped.
            Application.Current?.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                ExL_AxisY_DataCollection.Add(PCHardwareMonitorModel.CPULoadingUsage);
                // Trims to a window of ten: the 11th sample makes Count 11, so index 0 is removed
                // and Count is back to 10.
                if (ExL_AxisY_DataCollection.Count > 10)
                {
                    ExL_AxisY_DataCollection.RemoveAt(0);
                }

                ExL_AxisX_DataCollection.Add(DateTime.Now.ToString("HH:mm:ss"));
                if (ExL_AxisX_DataCollection.Count > 10)
                {
                    ExL_AxisX_DataCollection.RemoveAt(0);
                }
            }));
        }
    }
}
