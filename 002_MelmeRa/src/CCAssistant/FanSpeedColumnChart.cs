/*
 * Draws a two-column LiveCharts chart of fan speeds on the thermal mode page. The constructor
 * fills the static X labels with two fixed fan names and creates an empty static value collection,
 * then binds both to a column series and its axes. UpdateColumnChartData queues work on the UI
 * dispatcher that clears the values and adds the two fan speeds from PCThermalModeModel as ints,
 * so each column lines up with its label by position. The constructor must run before any update.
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
    public class FanSpeedColumnChart
    {
        public static ChartValues<string> ExC_AxisX_DataCollection { get; set; }
        public static ChartValues<int> ExC_AxisY_DataCollection { get; set; }

        public Page_ThermalMode_Switch ThermalSwitchPage { get; set; }

        public FanSpeedColumnChart(Page_ThermalMode_Switch ThermalSwitchPage)
        {
            this.ThermalSwitchPage = ThermalSwitchPage;

            // Label order fixes which value is which: index 0 is fan 1 and index 1 is fan 2.
            ExC_AxisX_DataCollection = new ChartValues<string>
            {
                "Вентилятор 1",
                "Вентилятор 2"
            };

            ExC_AxisY_DataCollection = new ChartValues<int>();
            InitializeChart();
        }

        public void InitializeChart()
        {
            var SeriesCol = new SeriesCollection
            {
                new ColumnSeries
                {
                    Title = "Скорость вращения",
                    Values = ExC_AxisY_DataCollection,
                    Stroke = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0ABAB5")),
                    Fill = new SolidColorBrush(Color.FromArgb(255, 10, 186, 181)),
                    FontFamily = new FontFamily("Arial")
                }
            };

            // Y-axis labels get an RPM suffix, for example 2400 becomes "2400RPM".
            Func yformat = x => x.ToString() + "RPM";

            ThermalSwitchPage.FanSpeedChart.AxisX.Add(new Axis
            {
                Labels = ExC_AxisX_DataCollection,
                FontFamily = new FontFamily("Arial")
            });

            // The Y range is pinned to 0..8000, so the scale stays the same as speeds change.
            ThermalSwitchPage.FanSpeedChart.AxisY.Add(new Axis()
            {
                Title = "Скорость вращения",
                MaxValue = 8000,
                MinValue = 0,
                LabelFormatter = yformat,
                FontFamily = new FontFamily("Arial")
            });

            ThermalSwitchPage.FanSpeedChart.Series = SeriesCol;
        }

        public static void UpdateColumnChartData()
        {
            // The refill runs on the UI thread without the caller waiting; nothing happens when
            // Application.Current is null.
            Application.Current?.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                // Any exception from the clear or the conversions is discarded. If the second
                // conversion throws, the chart keeps only fan 1's column until the next call.
                try
                {
                    ExC_AxisY_DataCollection.Clear();
                    ExC_AxisY_DataCollection.Add(Convert.ToInt32(PCThermalModeModel.Fan_1_Speed));
                    ExC_AxisY_DataCollection.Add(Convert.ToInt32(PCThermalModeModel.Fan_2_Speed));
                }
                catch (Exception)
                {
                }
            }));
        }
    }
}
