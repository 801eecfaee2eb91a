/*
 * Runs the program's lifecycle: PrepareEnvironment creates the log folder, loads the driver, reads
 * CPU and keyboard state, and then does one full update pass. MainDuty starts a two-second
 * DispatcherTimer that repeats that update pass on a pool thread. StopDuty and StartDuty pause and
 * resume the timer, and each one acts only when the timer exists and is in the opposite state. The
 * log folder is created first because every later step can log, and BuildDriverService runs before
 * InitializeKeyboardLED, which reads through that driver.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;
using MelmeRa.CCAssistant;
using MelmeRa.CCLog;
using MelmeRa.CCViewModel;

namespace MelmeRa.CCMajorDuty
{
    public class WorkMain
    {
        public DispatcherTimer _LineChartDataUpdateTimer;
        /// <summary>
        /// Read and written only on the UI thread, because the tick handler starts there and
        /// resumes there after the await.
        /// </summary>
        private bool _IsUpdating;

        public void PrepareEnvironment()
        {
            AppSelfRecord.BuildLogDirectory();

            var EnvProcess = new EnvironmentBuild();
            EnvProcess.BuildDriverService();
            EnvProcess.PreprocessCPUStatus();
            EnvProcess.InitializeKeyboardLED();

            PCKeypartControlViewModel.GetBatteryModeStatus();
            KeyboardLEDControlByEC.GetKeyboardLEDEffectStatusByEC();
            KeyboardLEDControlByEC.GetKeyboardLEDColorStatusByEC();
            PCBasicSettingViewModel.GetLogoLEDColor();
            PCBasicSettingViewModel.GetAmbientLEDColor();
            PCBasicSettingViewModel.GetAmbientEffectMode();

            // The first pass runs on the calling thread, while the chart updates inside it are
            // queued to the dispatcher.
            CPULoadingLineChart.UpdateLineChartData();
            FanSpeedColumnChart.UpdateColumnChartData();
            PCHardwareMonitorViewModel.UpdateData();
            PCThermalModeViewModel.UpdateData();
            PCBasicSettingViewModel.UpdateData();
            PCKeypartControlViewModel.UpdateData();
        }
        public void MainDuty()
        {
            _LineChartDataUpdateTimer = new DispatcherTimer();
            _LineChartDataUpdateTimer.Interval = TimeSpan.FromSeconds(2);
            // The tick runs on the UI thread, and the updates run on a pool thread. A tick that
            // comes while a pass longer than two seconds still runs is skipped.
            _LineChartDataUpdateTimer.Tick += async (sender, args) =>
            {
                if (_IsUpdating) return;
                _IsUpdating = true;
                await Task.Run(() =>
                {
                    CPULoadingLineChart.UpdateLineChartData();
                    FanSpeedColumnChart.UpdateColumnChartData();
                    PCHardwareMonitorViewModel.UpdateData();
                    PCThermalModeViewModel.UpdateData();
                    PCBasicSettingViewModel.UpdateData();
                    PCKeypartControlViewModel.UpdateData();
                });
                _IsUpdating = false;
            };
            _LineChartDataUpdateTimer.Start();
        }
        public void StopDuty()
        {
            // Both StopDuty and StartDuty do nothing before MainDuty has created the timer.
            if (_LineChartDataUpdateTimer != null && _LineChartDataUpdateTimer.IsEnabled == true)
            {
                _LineChartDataUpdateTimer.Stop();
            }
        }
        public void StartDuty()
        {
            if(_LineChartDataUpdateTimer != null && _LineChartDataUpdateTimer.IsEnabled == false)
            {
                _LineChartDataUpdateTimer.Start();
            }
        }
    }
}
