/*
 * Writes the keyboard backlight effect and the colours of four keyboard areas through
 * BOEKernelDriverFunction, reads them back, and mirrors both into RGBLEDModel's static properties.
 * Every write stores the value bytes first and then a flag byte at ECRAMADDRESS.ECRAMWriteFlag.
 * RGBLEDModel is updated only when every write returned true. Otherwise a warning is shown in the
 * language picked by MainFrameworkModel.LanguageSelected. All model changes are queued onto the
 * WPF dispatcher through InvokeOnUiThread, so callers may run off the UI thread and the change
 * lands after they return. The Mode1–6 and A1–A4 wrappers at the end each fix one effect, or one
 * area index with its address triple.
 */
using System;
using System.Windows;
using NBCommonToolKit;
using MelmeRa.CCModel;

namespace MelmeRa.CCViewModel;

/// <summary>
/// Static only and holds no state of its own; the state lives in RGBLEDModel and behind the driver
/// calls.
/// </summary>
public class KeyboardLEDControlByEC
{
    /// <summary>
    /// Queues the action on the application dispatcher and returns without waiting, so the action
    /// runs after the caller has moved on. When Application.Current is null, the action is dropped
    /// and not run inline.
    /// </summary>
    public static void InvokeOnUiThread(Action action, System.Windows.Threading.DispatcherPriority priority = System.Windows.Threading.DispatcherPriority.Normal)
    {
        var dispatcher = System.Windows.Application.Current?.Dispatcher;
        if (dispatcher == null) return;
        dispatcher.InvokeAsync(action, priority);
    }

    /// <summary>
    /// Highlights exactly one of six effect tiles. The chosen effect's LEDModeN gets a uniform
    /// Thickness of 5 and the other five get 0. For example, Wave sets LEDMode3 to 5 and LEDMode1,
    /// 2, 4, 5 and 6 to 0. A value that matches none of the six cases leaves all six at 0, which
    /// clears every highlight.
    /// </summary>
    public static void AdjustKeyboardLEDEffectModeStyle(LED_EFFECT_PARAMETERS CurrentEffect)
    {
        // All six start at 0, so whichever case matches, at most one border ends up non-zero.
        byte EffectMode1Thickness = 0,
            EffectMode2Thickness = 0,
            EffectMode3Thickness = 0,
            EffectMode4Thickness = 0,
            EffectMode5Thickness = 0,
            EffectMode6Thickness = 0;

        switch (CurrentEffect)
        {
            case LED_EFFECT_PARAMETERS.Static:
                EffectMode1Thickness = 5;
                break;
            case LED_EFFECT_PARAMETERS.Breath:
                EffectMode2Thickness = 5;
                break;
            case LED_EFFECT_PARAMETERS.Wave:
                EffectMode3Thickness = 5;
                break;
            case LED_EFFECT_PARAMETERS.Neon:
                EffectMode4Thickness = 5;
                break;
            case LED_EFFECT_PARAMETERS.Random:
                EffectMode5Thickness = 5;
                break;
            case LED_EFFECT_PARAMETERS.Rainbow:
                EffectMode6Thickness = 5;
                break;
        }

        // The six thickness values are captured by the lambda and all six properties are
        // reassigned in one queued action, so the old highlight is cleared in the same dispatch
        // that sets the new one.
        InvokeOnUiThread(() =>
        {
            RGBLEDModel.LEDMode1 = new Thickness(EffectMode1Thickness);
            RGBLEDModel.LEDMode2 = new Thickness(EffectMode2Thickness);
            RGBLEDModel.LEDMode3 = new Thickness(EffectMode3Thickness);
            RGBLEDModel.LEDMode4 = new Thickness(EffectMode4Thickness);
            RGBLEDModel.LEDMode5 = new Thickness(EffectMode5Thickness);
            RGBLEDModel.LEDMode6 = new Thickness(EffectMode6Thickness);
        });
    }

    /// <summary>
    /// Writes the effect's enum value to EffectMode_W and then the KeyboardLEDEffect flag. On
    /// success, the tile highlight follows through AdjustKeyboardLEDEffectModeStyle. On failure, a
    /// warning is shown and the highlight stays as it was.
    /// </summary>
    public static void SetKeyboardLEDEffectValueByEC(LED_EFFECT_PARAMETERS CurrentEffect)
    {
        // The byte cast keeps only the low 8 bits of the enum value.
        bool IsOperationDone1 = BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)CurrentEffect,
                                                                                (ulong)KeyboardLEDControlECAddress.EffectMode_W,
                                                                                0);

        // The flag write is attempted even when the first write failed; both results are checked
        // together below.
        bool IsOperationDone2 = BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)ECRAMFLAG.KeyboardLEDEffect,
                                                                                (ulong)ECRAMADDRESS.ECRAMWriteFlag,
                                                                                0);

        // The three branches differ only in message text. A LanguageSelected outside 0–2 matches
        // none of them, so neither the highlight nor a warning happens.
        if (MainFrameworkModel.LanguageSelected == 0)
        {
            if (IsOperationDone1 && IsOperationDone2)
                AdjustKeyboardLEDEffectModeStyle(CurrentEffect);
            else
                MessageBox.Show("键盘背光模式切换出现异常，请稍后再试或重启程序", "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
        else if (MainFrameworkModel.LanguageSelected == 1)
        {
            if (IsOperationDone1 && IsOperationDone2)
                AdjustKeyboardLEDEffectModeStyle(CurrentEffect);
            else
                MessageBox.Show("Keyboard backlight mode switching is abnormal, please try again later or restart the program", "Tips", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
        else if (MainFrameworkModel.LanguageSelected == 2)
        {
            if (IsOperationDone1 && IsOperationDone2)
                AdjustKeyboardLEDEffectModeStyle(CurrentEffect);
            else
                MessageBox.Show("Неправильное переключение режима подсветки клавиатуры, пожалуйста, повторите попытку позже или перезапустите программу", "Подсказки", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    /// <summary>
    /// Writes one area's colour: R, G and B go to the three given addresses, then the
    /// KeyboardLEDColor flag is written. KBAreaType picks which RGB_KB_A1..A4 brush is refreshed on
    /// success, and it must name the same area as the addresses, as the wrappers below ensure. A
    /// KBAreaType outside 1–4 still performs all four writes but refreshes no brush.
    /// </summary>
    public static void SetKeyboardLEDColorValueByEC((byte R, byte G, byte B) RGBColor, byte KBAreaType, KeyboardLEDControlECAddress AddressColorR, KeyboardLEDControlECAddress AddressColorG, KeyboardLEDControlECAddress AddressColorB)
    {
        bool IsOperationDone1 = BOEKernelDriverFunction.SetPhysicalRAMByAddress(RGBColor.R, (ulong)AddressColorR, 0);

        bool IsOperationDone2 = BOEKernelDriverFunction.SetPhysicalRAMByAddress(RGBColor.G, (ulong)AddressColorG, 0);

        bool IsOperationDone3 = BOEKernelDriverFunction.SetPhysicalRAMByAddress(RGBColor.B, (ulong)AddressColorB, 0);

        // The flag is written last, and all four writes are attempted whatever the earlier results
        // were.
        bool IsOperationDone4 = BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)ECRAMFLAG.KeyboardLEDColor, (ulong)ECRAMADDRESS.ECRAMWriteFlag, 0);

        // The three language branches are identical except for the warning text.
        if (MainFrameworkModel.LanguageSelected == 0)
        {
            if (IsOperationDone1 && IsOperationDone2 && IsOperationDone3 && IsOperationDone4)
            {
                // The brush is built from the same tuple that was written, so the preview shows
                // the requested colour, not one read back from the driver.
                InvokeOnUiThread(() =>
                {
                    switch (KBAreaType)
                    {
                        case 1:
                            RGBLEDModel.RGB_KB_A1 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(RGBColor.R, RGBColor.G, RGBColor.B));
                            break;
                        case 2:
                            RGBLEDModel.RGB_KB_A2 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(RGBColor.R, RGBColor.G, RGBColor.B));
                            break;
                        case 3:
                            RGBLEDModel.RGB_KB_A3 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(RGBColor.R, RGBColor.G, RGBColor.B));
                            break;
                        case 4:
                            RGBLEDModel.RGB_KB_A4 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(RGBColor.R, RGBColor.G, RGBColor.B));
                            break;
                    }
                });
            }
            else
            {
                MessageBox.Show("键盘背光颜色设置出现异常，请稍后再试或重启程序", "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        else if (MainFrameworkModel.LanguageSelected == 1)
        {
            if (IsOperationDone1 && IsOperationDone2 && IsOperationDone3 && IsOperationDone4)
            {
                InvokeOnUiThread(() =>
                {
                    switch (KBAreaType)
                    {
                        case 1:
                            RGBLEDModel.RGB_KB_A1 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(RGBColor.R, RGBColor.G, RGBColor.B));
                            break;
                        case 2:
                            RGBLEDModel.RGB_KB_A2 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(RGBColor.R, RGBColor.G, RGBColor.B));
                            break;
                        case 3:
                            RGBLEDModel.RGB_KB_A3 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(RGBColor.R, RGBColor.G, RGBColor.B));
                            break;
                        case 4:
                            RGBLEDModel.RGB_KB_A4 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(RGBColor.R, RGBColor.G, RGBColor.B));
                            break;
                    }
                });
            }
            else
            {
                MessageBox.Show("keyboard backlight color setting is abnormal. Please try again later or restart the program", "Tips", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        else if (MainFrameworkModel.LanguageSelected == 2)
        {
            if (IsOperationDone1 && IsOperationDone2 && IsOperationDone3 && IsOperationDone4)
            {
                InvokeOnUiThread(() =>
                {
                    switch (KBAreaType)
                    {
                        case 1:
                            RGBLEDModel.RGB_KB_A1 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(RGBColor.R, RGBColor.G, RGBColor.B));
                            break;
                        case 2:
                            RGBLEDModel.RGB_KB_A2 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(RGBColor.R, RGBColor.G, RGBColor.B));
                            break;
                        case 3:
                            RGBLEDModel.RGB_KB_A3 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(RGBColor.R, RGBColor.G, RGBColor.B));
                            break;
                        case 4:
                            RGBLEDModel.RGB_KB_A4 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(RGBColor.R, RGBColor.G, RGBColor.B));
                            break;
                    }
                });
            }
            else
            {
                MessageBox.Show("Нестандартная настройка цвета подсветки клавиатуры. Пожалуйста, повторите попытку позже или перезапустите программу ", "Подсказки", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }

    /* 如果要改动下面的一系列函数请注意是否有多语言适配 */

    public static void GetKeyboardLEDEffectStatusByEC()
    {
        // Reads the effect from EffectMode_R, an address distinct from EffectMode_W used for
        // writing.
        int EffectMode =
            BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)KeyboardLEDControlECAddress.EffectMode_R, 0);

        // Only a read that equals one of the six enum values calls
        // AdjustKeyboardLEDEffectModeStyle. Any other result, including a negative one, leaves the
        // current highlight untouched.
        switch (EffectMode)
        {
            case (int)LED_EFFECT_PARAMETERS.Static:
                AdjustKeyboardLEDEffectModeStyle(LED_EFFECT_PARAMETERS.Static);
                break;
            case (int)LED_EFFECT_PARAMETERS.Breath:
                AdjustKeyboardLEDEffectModeStyle(LED_EFFECT_PARAMETERS.Breath);
                break;
            case (int)LED_EFFECT_PARAMETERS.Wave:
                AdjustKeyboardLEDEffectModeStyle(LED_EFFECT_PARAMETERS.Wave);
                break;
            case (int)LED_EFFECT_PARAMETERS.Neon:
                AdjustKeyboardLEDEffectModeStyle(LED_EFFECT_PARAMETERS.Neon);
                break;
            case (int)LED_EFFECT_PARAMETERS.Random:
                AdjustKeyboardLEDEffectModeStyle(LED_EFFECT_PARAMETERS.Random);
                break;
            case (int)LED_EFFECT_PARAMETERS.Rainbow:
                AdjustKeyboardLEDEffectModeStyle(LED_EFFECT_PARAMETERS.Rainbow);
                break;
        }
    }

    /// <summary>
    /// Reads R, G and B for each of the four areas and refreshes all four brushes in one dispatch.
    /// Each area defaults to black and is replaced only when all three of its reads are
    /// non-negative, so a failed read shows black instead of a partial colour.
    /// </summary>
    public static void GetKeyboardLEDColorStatusByEC()
    {
        System.Windows.Media.Brush KB_Temp_A1 = System.Windows.Media.Brushes.Black;

        int ColorA1_Red = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)KeyboardLEDControlECAddress.ColorA1_Red_RW, 0);

        int ColorA1_Green = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)KeyboardLEDControlECAddress.ColorA1_Green_RW, 0);

        int ColorA1_Blue = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)KeyboardLEDControlECAddress.ColorA1_Blue_RW, 0);
        // The byte casts below keep only the low 8 bits of each read result.
        if (ColorA1_Red >= 0 && ColorA1_Green >= 0 && ColorA1_Blue >= 0)
        {
            KB_Temp_A1 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)ColorA1_Red, (byte)ColorA1_Green, (byte)ColorA1_Blue));
        }

        System.Windows.Media.Brush KB_Temp_A2 = System.Windows.Media.Brushes.Black;

        int ColorA2_Red = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)KeyboardLEDControlECAddress.ColorA2_Red_RW, 0);

        int ColorA2_Green = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)KeyboardLEDControlECAddress.ColorA2_Green_RW, 0);

        int ColorA2_Blue = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)KeyboardLEDControlECAddress.ColorA2_Blue_RW, 0);
        if (ColorA2_Red >= 0 && ColorA2_Green >= 0 && ColorA2_Blue >= 0)
        {
            KB_Temp_A2 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)ColorA2_Red, (byte)ColorA2_Green, (byte)ColorA2_Blue));
        }

        System.Windows.Media.Brush KB_Temp_A3 = System.Windows.Media.Brushes.Black;

        int ColorA3_Red = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)KeyboardLEDControlECAddress.ColorA3_Red_RW, 0);

        int ColorA3_Green = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)KeyboardLEDControlECAddress.ColorA3_Green_RW, 0);

        int ColorA3_Blue = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)KeyboardLEDControlECAddress.ColorA3_Blue_RW, 0);
        if (ColorA3_Red >= 0 && ColorA3_Green >= 0 && ColorA3_Blue >= 0)
        {
            KB_Temp_A3 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)ColorA3_Red, (byte)ColorA3_Green, (byte)ColorA3_Blue));
        }

        System.Windows.Media.Brush KB_Temp_A4 = System.Windows.Media.Brushes.Black;

        int ColorA4_Red = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)KeyboardLEDControlECAddress.ColorA4_Red_RW, 0);

        int ColorA4_Green = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)KeyboardLEDControlECAddress.ColorA4_Green_RW, 0);

        int ColorA4_Blue = BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)KeyboardLEDControlECAddress.ColorA4_Blue_RW, 0);
        if (ColorA4_Red >= 0 && ColorA4_Green >= 0 && ColorA4_Blue >= 0)
        {
            KB_Temp_A4 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)ColorA4_Red, (byte)ColorA4_Green, (byte)ColorA4_Blue));
        }

        // All four areas are assigned in one queued action, using whatever each area resolved to
        // above.
        InvokeOnUiThread(() =>
        {
            RGBLEDModel.RGB_KB_A1 = KB_Temp_A1;
            RGBLEDModel.RGB_KB_A2 = KB_Temp_A2;
            RGBLEDModel.RGB_KB_A3 = KB_Temp_A3;
            RGBLEDModel.RGB_KB_A4 = KB_Temp_A4;
        });
    }

    /* 以下区域是键盘背光效果模式对应函数，请勿添加任何额外的函数 */

    public static void SetKeyboardLEDEffectMode1ByEC()
    {
        // Mode1 through Mode6 map in order to Static, Breath, Wave, Neon, Random and Rainbow, the
        // same order AdjustKeyboardLEDEffectModeStyle uses for LEDMode1..6.
        SetKeyboardLEDEffectValueByEC(LED_EFFECT_PARAMETERS.Static);
    }

    public static void SetKeyboardLEDEffectMode2ByEC()
    {
        SetKeyboardLEDEffectValueByEC(LED_EFFECT_PARAMETERS.Breath);
    }

    public static void SetKeyboardLEDEffectMode3ByEC()
    {
        SetKeyboardLEDEffectValueByEC(LED_EFFECT_PARAMETERS.Wave);
    }

    public static void SetKeyboardLEDEffectMode4ByEC()
    {
        SetKeyboardLEDEffectValueByEC(LED_EFFECT_PARAMETERS.Neon);
    }

    public static void SetKeyboardLEDEffectMode5ByEC()
    {
        SetKeyboardLEDEffectValueByEC(LED_EFFECT_PARAMETERS.Random);
    }

    public static void SetKeyboardLEDEffectMode6ByEC()
    {
        SetKeyboardLEDEffectValueByEC(LED_EFFECT_PARAMETERS.Rainbow);
    }

    /* 以下区域是键盘背光颜色对应函数，请勿添加任何额外的函数 */

    public static void SetKeyboardLEDColorA1ByEC((byte R, byte G, byte B) RGBColor)
    {
        // Each area wrapper passes its own index with its own R/G/B address triple. If the index
        // and the addresses named different areas, the preview brush and the written colour would
        // refer to different areas.
        SetKeyboardLEDColorValueByEC(RGBColor, 1, KeyboardLEDControlECAddress.ColorA1_Red_RW, KeyboardLEDControlECAddress.ColorA1_Green_RW, KeyboardLEDControlECAddress.ColorA1_Blue_RW);
    }

    public static void SetKeyboardLEDColorA2ByEC((byte R, byte G, byte B) RGBColor)
    {
        SetKeyboardLEDColorValueByEC(RGBColor, 2, KeyboardLEDControlECAddress.ColorA2_Red_RW, KeyboardLEDControlECAddress.ColorA2_Green_RW, KeyboardLEDControlECAddress.ColorA2_Blue_RW);
    }

    public static void SetKeyboardLEDColorA3ByEC((byte R, byte G, byte B) RGBColor)
    {
        SetKeyboardLEDColorValueByEC(RGBColor, 3, KeyboardLEDControlECAddress.ColorA3_Red_RW, KeyboardLEDControlECAddress.ColorA3_Green_RW, KeyboardLEDControlECAddress.ColorA3_Blue_RW);
    }

    public static void SetKeyboardLEDColorA4ByEC((byte R, byte G, byte B) RGBColor)
    {
        SetKeyboardLEDColorValueByEC(RGBColor, 4, KeyboardLEDControlECAddress.ColorA4_Red_RW, KeyboardLEDControlECAddress.ColorA4_Green_RW, KeyboardLEDControlECAddress.ColorA4_Blue_RW);
    }
}
