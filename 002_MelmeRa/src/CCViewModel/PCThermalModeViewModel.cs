using System;
using NBCommonToolKit;
using MelmeRa.CCModel;

namespace MelmeRa.CCViewModel;

/// <summary>
/// Reads the fan speeds and switches the thermal mode through the EC.
/// </summary>
public class PCThermalModeViewModel
{
    /// <summary>
    /// Each fan speed is two bytes, high then low. A failed read leaves that fan's column as it
    /// was.
    /// </summary>
    public static void UpdateData()
    {
        int Fan1SpeedHigh = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.Fan1Speed_R_H, 0);

        int Fan1SpeedLow = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.Fan1Speed_R_L, 0);

        int Fan2SpeedHigh = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.Fan2Speed_R_H, 0);

        int Fan2SpeedLow = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.Fan2Speed_R_L, 0);

        System.Windows.Application.Current?.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
        {
            if (Fan1SpeedHigh >= 0 && Fan1SpeedLow >= 0)
                PCThermalModeModel.Fan_1_Speed = Fan1SpeedHigh * 256 + Fan1SpeedLow;
            if (Fan2SpeedHigh >= 0 && Fan2SpeedLow >= 0)
                PCThermalModeModel.Fan_2_Speed = Fan2SpeedHigh * 256 + Fan2SpeedLow;
        }));
    }

    /// <summary>
    /// The mode value goes to ThermalMode_W first, then the command code to the command register,
    /// after which the EC shows the mode at ThermalMode_R.
    /// </summary>
    private static void SetThermalMode(byte ThermalMode)
    {
        BOEKernelDriverFunction.SetPhysicalRAMByAddress(ThermalMode, (ulong)ECRAMADDRESS.ThermalMode_W, 0);
        BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)ECRAMFLAG.ThermalMode, (ulong)ECRAMADDRESS.ECRAMWriteFlag, 0);
    }

    public static void SetThermalModeQuiet()
    {
        SetThermalMode(1);
    }

    public static void SetThermalModeBalance()
    {
        SetThermalMode(7);
    }

    public static void SetThermalModePerformance()
    {
        SetThermalMode(4);
    }

    public static void SetThermalModeGeek()
    {
        SetThermalMode(2);
    }
}
