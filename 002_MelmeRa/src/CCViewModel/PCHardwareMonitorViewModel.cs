using System;
using MelmeRa.CCMajorDuty;
using MelmeRa.CCModel;

namespace MelmeRa.CCViewModel;

/// <summary>
/// Refreshes the hardware monitor page from the CPU counters that EnvironmentBuild set up.
/// </summary>
public class PCHardwareMonitorViewModel
{
    /// <summary>
    /// The performance counter gives the current clock as a percentage of the base clock, so 50%
    /// of 2600 MHz is 1300 MHz.
    /// </summary>
    public static void UpdateData()
    {
        double CPULoadingUsage = EnvironmentBuild.CPULoading.NextValue();

        int CPUCurrentSpeed = (int)(EnvironmentBuild.CPUSpeed.NextValue() * EnvironmentBuild.CPUMaxSpeed / 100);

        System.Windows.Application.Current?.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
        {
            PCHardwareMonitorModel.CPULoadingUsage = CPULoadingUsage;
            PCHardwareMonitorModel.CPUCurrentSpeed = CPUCurrentSpeed;
        }));
    }
}
