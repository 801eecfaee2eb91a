/*
 * Reads and writes the logo LED colour, the left and right ambient LED colours and the ambient
 * effect through BOEKernelDriverFunction. It also reads six on/off settings, and mirrors results
 * into RGBLEDModel and PCBasicSettingModel. Setters write the value bytes, then a flag byte at
 * ECRAMWriteFlag, and show one shared localized warning if any write returns false. Getters treat
 * a negative read as a failure for colours and queue model updates with Dispatcher.BeginInvoke.
 * The colour setters do not refresh the preview brushes themselves; only the effect setter updates
 * the model.
 */
using System;
using System.Windows;
using NBCommonToolKit;
using MelmeRa.CCModel;

namespace MelmeRa.CCViewModel;

public class PCBasicSettingViewModel
{
    /// <summary>
    /// Any LanguageSelected other than 0 or 1 falls through to the Russian text, so every failure
    /// shows some message.
    /// </summary>
    static void ErrorMessageBox()
    {
        if (MainFrameworkModel.LanguageSelected == 0)
        {
            MessageBox.Show("当前参数设置出现异常，请稍后再试或重启程序", "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
        else if (MainFrameworkModel.LanguageSelected == 1)
        {
            MessageBox.Show("The current parameter Settings are abnormal. Please try again later or restart the program", "Tips", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
        else
        {
            MessageBox.Show("Текущие параметры Настроек не соответствуют норме. Пожалуйста, повторите попытку позже или перезапустите программу", "Подсказки", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    public static void GetLogoLEDColor()
    {
        int ColorR = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.LOGOLEDColorRed_RW, 0);

        int ColorG = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.LOGOLEDColorGreen_RW, 0);

        int ColorB = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.LOGOLEDColorBlue_RW, 0);

        // RGB_LOGO is updated only when all three reads are non-negative and an Application
        // exists; otherwise the previous brush stays. The single & operators evaluate every
        // comparison, which changes nothing here because the comparisons have no side effects.
        if (ColorR >= 0 & ColorG >= 0 & ColorB >= 0 && System.Windows.Application.Current != null)
        {
            System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => { RGBLEDModel.RGB_LOGO = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)ColorR, (byte)ColorG, (byte)ColorB)); }));
        }
    }

    public static void SetLogoLEDColor((byte R, byte G, byte B) RGBColor)
    {
        bool IsOperationDone1 = BOEKernelDriverFunction.SetPhysicalRAMByAddress(RGBColor.R, (ulong)ECRAMADDRESS.LOGOLEDColorRed_RW, 0);

        bool IsOperationDone2 = BOEKernelDriverFunction.SetPhysicalRAMByAddress(RGBColor.G, (ulong)ECRAMADDRESS.LOGOLEDColorGreen_RW, 0);

        bool IsOperationDone3 = BOEKernelDriverFunction.SetPhysicalRAMByAddress(RGBColor.B, (ulong)ECRAMADDRESS.LOGOLEDColorBlue_RW, 0);

        // The LOGOLEDColor flag is written after the three components, and all four writes are
        // attempted regardless of earlier failures.
        bool IsOperationDone4 = BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)ECRAMFLAG.LOGOLEDColor, (ulong)ECRAMADDRESS.ECRAMWriteFlag, 0);

        if (IsOperationDone1 == false || IsOperationDone2 == false || IsOperationDone3 == false || IsOperationDone4 == false)
        {
            ErrorMessageBox();
        }
    }

    /// <summary>
    /// Left and right are handled independently: a failed read on one side skips only that side's
    /// brush update.
    /// </summary>
    public static void GetAmbientLEDColor()
    {
        int LeftColorR = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.AmbientLeftLED_R_RW, 0);

        int LeftColorG = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.AmbientLeftLED_G_RW, 0);

        int LeftColorB = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.AmbientLeftLED_B_RW, 0);

        if (LeftColorR >= 0 && LeftColorG >= 0 && LeftColorB >= 0)
        {
            System.Windows.Application.Current?.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
            new Action(() => { RGBLEDModel.AmbientLeftLEDColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)LeftColorR, (byte)LeftColorG, (byte)LeftColorB)); }));
        }

        int RightColorR = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.AmbientRightLED_R_RW, 0);

        int RightColorG = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.AmbientRightLED_G_RW, 0);

        int RightColorB = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.AmbientRightLED_B_RW, 0);

        if (RightColorR >= 0 && RightColorG >= 0 && RightColorB >= 0)
        {
            System.Windows.Application.Current?.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
            new Action(() => { RGBLEDModel.AmbientRightLEDColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)RightColorR, (byte)RightColorG, (byte)RightColorB)); }));
        }
    }

    public static void SetAmbientLeftLEDColor((byte R, byte G, byte B) RGBColor)
    {
        bool IsOperationDone1 = BOEKernelDriverFunction.SetPhysicalRAMByAddress(RGBColor.R, (ulong)ECRAMADDRESS.AmbientLeftLED_R_RW, 0);

        bool IsOperationDone2 = BOEKernelDriverFunction.SetPhysicalRAMByAddress(RGBColor.G, (ulong)ECRAMADDRESS.AmbientLeftLED_G_RW, 0);

        bool IsOperationDone3 = BOEKernelDriverFunction.SetPhysicalRAMByAddress(RGBColor.B, (ulong)ECRAMADDRESS.AmbientLeftLED_B_RW, 0);

        // The left and right setters raise the same AmbientLEDColor flag; only their address
        // triples differ.
        bool IsOperationDone4 = BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)ECRAMFLAG.AmbientLEDColor, (ulong)ECRAMADDRESS.ECRAMWriteFlag, 0);

        if (IsOperationDone1 == false || IsOperationDone2 == false || IsOperationDone3 == false || IsOperationDone4 == false)
        {
            ErrorMessageBox();
        }
    }

    public static void SetAmbientRightLEDColor((byte R, byte G, byte B) RGBColor)
    {
        bool IsOperationDone1 = BOEKernelDriverFunction.SetPhysicalRAMByAddress(RGBColor.R, (ulong)ECRAMADDRESS.AmbientRightLED_R_RW, 0);

        bool IsOperationDone2 = BOEKernelDriverFunction.SetPhysicalRAMByAddress(RGBColor.G, (ulong)ECRAMADDRESS.AmbientRightLED_G_RW, 0);

        bool IsOperationDone3 = BOEKernelDriverFunction.SetPhysicalRAMByAddress(RGBColor.B, (ulong)ECRAMADDRESS.AmbientRightLED_B_RW, 0);

        bool IsOperationDone4 = BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)ECRAMFLAG.AmbientLEDColor, (ulong)ECRAMADDRESS.ECRAMWriteFlag, 0);

        if (IsOperationDone1 == false || IsOperationDone2 == false || IsOperationDone3 == false || IsOperationDone4 == false)
        {
            ErrorMessageBox();
        }
    }

    /// <summary>
    /// Highlights one of three ambient effect tiles. The values 0, 1 and 2 set AmbientEffectMode1,
    /// 2 and 3 to Thickness 5 and the other two to 0. Any other value, including a negative read,
    /// matches no case and leaves the tiles as they were.
    /// </summary>
    public static void AdjustAmbientEffectStyle(int EffectMode)
    {
        System.Windows.Application.Current?.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
            new Action(() =>
            {
                switch (EffectMode)
                {
                    case 0:
                        RGBLEDModel.AmbientEffectMode1 = new Thickness(5);
                        RGBLEDModel.AmbientEffectMode2 = new Thickness(0);
                        RGBLEDModel.AmbientEffectMode3 = new Thickness(0);
                        break;
                    case 1:
                        RGBLEDModel.AmbientEffectMode1 = new Thickness(0);
                        RGBLEDModel.AmbientEffectMode2 = new Thickness(5);
                        RGBLEDModel.AmbientEffectMode3 = new Thickness(0);
                        break;
                    case 2:
                        RGBLEDModel.AmbientEffectMode1 = new Thickness(0);
                        RGBLEDModel.AmbientEffectMode2 = new Thickness(0);
                        RGBLEDModel.AmbientEffectMode3 = new Thickness(5);
                        break;
                }
            }));
    }

    public static void GetAmbientEffectMode()
    {
        // The raw read result goes straight to the style update, so the stored value doubles as
        // the tile index.
        int EffectMode = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.AmbientLEDEffect_RW, 0);

        AdjustAmbientEffectStyle(EffectMode);
    }

    public static void SetAmbientEffectMode(byte Effect)
    {
        // Effect is written unchanged and is the same 0–2 index AdjustAmbientEffectStyle expects.
        // The tile moves only after both writes succeed.
        bool IsOperationDone1 = BOEKernelDriverFunction.SetPhysicalRAMByAddress(Effect, (ulong)ECRAMADDRESS.AmbientLEDEffect_RW, 0);

        bool IsOperationDone2 = BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)ECRAMFLAG.AmbientLEDEffect, (ulong)ECRAMADDRESS.ECRAMWriteFlag, 0);

        if (IsOperationDone1 && IsOperationDone2)
        {
            AdjustAmbientEffectStyle(Effect);
        }
        else
        {
            ErrorMessageBox();
        }
    }

    /// <summary>
    /// Reads six status values and turns each into a bool before a single dispatch to
    /// PCBasicSettingModel. Polarity differs: FnLock, FanSpeed and WinKeyLock are true only at 1,
    /// ACoverLED and KeyboardLEDControlBtn are true only at 0, and OSDDisplayControl is false only
    /// at 1. Negative reads are not filtered; a read of -1 gives false, false and true for those
    /// three groups respectively.
    /// </summary>
    public static void UpdateData()
    {
        int FnLockValue = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.FnLock_R, 0);

        bool FnLockStatus = FnLockValue == 1 ? true : false;

        int FanSpeedValue = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.FanFullSpeed_R, 0);

        bool FanFullSpeedStatus = FanSpeedValue == 1 ? true : false;

        int ACoverValue = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.LEDControl_R, 0);

        // Inverted: a raw 0 maps to true.
        bool ACoverLEDStatus = ACoverValue == 0 ? true : false;

        int KeyboardLightValue = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.KeyboardLightControl_R, 0);

        bool KeyboardLightStatus = KeyboardLightValue == 0 ? true : false;

        int WinKeyValue = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.WinKeyDisable_R, 0);

        bool WinKeyStatus = WinKeyValue == 1 ? true : false;

        int OSDValue = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.OSDScanCode_R, 0);

        // Any value other than 1, not just 0, maps to true.
        bool OSDStatus = OSDValue == 1 ? false : true;

        // Without an Application nothing is dispatched, so the model keeps its previous values.
        if (System.Windows.Application.Current != null)
            System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => {
                PCBasicSettingModel.FnLock = FnLockStatus;
                PCBasicSettingModel.FanSpeed = FanFullSpeedStatus;
                PCBasicSettingModel.WinKeyLock = WinKeyStatus;
                PCBasicSettingModel.OSDDisplayControl = OSDStatus;
                PCBasicSettingModel.ACoverLED = ACoverLEDStatus;
                PCBasicSettingModel.KeyboardLEDControlBtn = KeyboardLightStatus;
            }));
    }
}
