using System;
using NBCommonToolKit;
using MelmeRa.CCModel;

namespace MelmeRa.CCViewModel;

/// <summary>
/// Keeps the battery mode of the system page in step with the EC.
/// </summary>
public class PCKeypartControlViewModel
{
    /// <summary>
    /// A negative value means the read failed, and the model keeps its last mode.
    /// </summary>
    public static void GetBatteryModeStatus()
    {
        int BatteryModeValue = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.BatteryMode_R, 0);

        if (BatteryModeValue >= 0)
        {
            System.Windows.Application.Current?.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(() => { PCBasicSettingModel.BatteryMode = (BatteryMode)BatteryModeValue; }));
        }
    }

    public static void UpdateData()
    {
        GetBatteryModeStatus();
    }
}
