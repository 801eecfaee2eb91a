/*
 * Code-behind for a WPF settings page that controls keyboard backlight and A-cover logo and
 * ambient lighting by writing to EC RAM addresses. Two master toggles write a 1 or 0 to their own
 * control address, then write a per-feature flag byte to the shared ECRAMWriteFlag address, always
 * value first. Every other handler checks one model flag: KeyboardLEDControlBtn for keyboard
 * colour and effect buttons, ACoverLED for logo and ambient buttons. If the flag is set, the
 * handler opens a modal colour picker or calls an effect setter; if not, it falls back to
 * MsgPrompt. MsgPrompt maps the prompt code to a localized information box.
 */
using System.Windows;
using System.Windows.Controls;
using MelmeRa.CCModel;
using MelmeRa.CCViewModel;
using NBCommonToolKit;

namespace MelmeRa.CCView
{
    /// <summary>
    /// Page_PCBasic_Setting.xaml 的交互逻辑
    /// </summary>
    public partial class Page_PCBasic_Setting : Page
    {
        public Page_PCBasic_Setting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows at most one information box. Prompt type 1 comes from keyboard-light handlers and
        /// 2 from logo and ambient handlers. Any other type, or a LanguageSelected value outside 0
        /// to 2, returns without showing anything. The box is modal, so the calling click handler
        /// finishes only after it is dismissed.
        /// </summary>
        private void MsgPrompt(byte PromptType)
        {
            // LanguageSelected 0 is Chinese, 1 is English and 2 is Russian.
            if (MainFrameworkModel.LanguageSelected == 0)
            {
                /*
                 * PromptType: 0 - no prompt;  1 - 键盘背光总开关未打开
                 *                             2 - Logo灯与氛围灯总开关未打开
                 */
                if (PromptType == 1)
                {
                    MessageBox.Show("当前未开启键盘背光设置总开关，请开启后再设置", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (PromptType == 2)
                {
                    MessageBox.Show("当前未开启Logo与氛围灯设置总开关，请开启后再设置", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else if (MainFrameworkModel.LanguageSelected == 1)
            {
                if (PromptType == 1)
                {
                    MessageBox.Show("The keyboard backlight setting main switch is not enabled. Please enable it and set it again", "Tips", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (PromptType == 2)
                {
                    MessageBox.Show("The main switch for setting Logo and atmosphere light is not turned on at present, please turn it on and set it again", "Tips", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else if (MainFrameworkModel.LanguageSelected == 2)
            {
                if (PromptType == 1)
                {
                    MessageBox.Show("Главный переключатель настройки подсветки клавиатуры не включен. Пожалуйста, включите его.", "Подсказки", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (PromptType == 2)
                {
                    MessageBox.Show("Главный переключатель для настройки логотипа и атмосферного освещения в настоящее время не включен, пожалуйста, включите его.", "Подсказки", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Writes the inverse of the current KeyboardLEDControlBtn flag to KeyboardLightControl_W:
        /// 1 when the flag is false, 0 when it is true.
        /// </summary>
        private void KeyboardLEDControl_Click(object sender, RoutedEventArgs e)
        {
            //控制键盘灯开关
            BOEKernelDriverFunction.SetPhysicalRAMByAddress(!PCBasicSettingModel.KeyboardLEDControlBtn ? (byte)0x01 : (byte)0, (ulong)ECRAMADDRESS.KeyboardLightControl_W, 0x00);
            // This runs after the value write, so the value is already in place when KeyboardLight
            // reaches ECRAMWriteFlag. ACoverLEDControl_Click writes LEDControl to the same address.
            BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)ECRAMFLAG.KeyboardLight, (ulong)ECRAMADDRESS.ECRAMWriteFlag, 0x00);
        }

        /// <summary>
        /// The gate reads the model flag, not the hardware, and this handler never changes that
        /// flag. With the master switch off, no picker opens and the user sees prompt 1 instead.
        /// ShowDialog blocks until the picker closes, so each click opens at most one picker.
        /// </summary>
        private void RGBKeyboardA1_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.KeyboardLEDControlBtn)
            {
                var colorSelector = new Window_LEDColorSelector(RGBSelectTag.RGB_KB_A1);
                // The dialog result is discarded here; this handler does nothing further after the
                // picker closes.
                colorSelector.ShowDialog();
            }
            else MsgPrompt(1);
        }

        /// <summary>
        /// Same gate and fallback as A1; only the RGBSelectTag passed to the picker differs.
        /// </summary>
        private void RGBKeyboardA2_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.KeyboardLEDControlBtn)
            {
                var colorSelector = new Window_LEDColorSelector(RGBSelectTag.RGB_KB_A2);
                colorSelector.ShowDialog();
            }
            else MsgPrompt(1);
        }

        private void RGBKeyboardA3_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.KeyboardLEDControlBtn)
            {
                var colorSelector = new Window_LEDColorSelector(RGBSelectTag.RGB_KB_A3);
                colorSelector.ShowDialog();
            }
            else MsgPrompt(1);
        }

        /// <summary>
        /// Last of the four keyboard colour buttons, again differing from A1 to A3 only in its tag.
        /// </summary>
        private void RGBKeyboardA4_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.KeyboardLEDControlBtn)
            {
                var colorSelector = new Window_LEDColorSelector(RGBSelectTag.RGB_KB_A4);
                colorSelector.ShowDialog();
            }
            else MsgPrompt(1);
        }

        /// <summary>
        /// Effect buttons 1 through 6 share this shape. With the keyboard master switch on, each
        /// calls its matching KeyboardLEDControlByEC setter; with it off, each shows prompt 1 and
        /// sends nothing to the EC.
        /// </summary>
        private void LEDEffectMode1_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.KeyboardLEDControlBtn)
            {
                KeyboardLEDControlByEC.SetKeyboardLEDEffectMode1ByEC();
            }
            else MsgPrompt(1);
        }

        private void LEDEffectMode2_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.KeyboardLEDControlBtn)
            {
                KeyboardLEDControlByEC.SetKeyboardLEDEffectMode2ByEC();
            }
            else MsgPrompt(1);
        }

        private void LEDEffectMode3_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.KeyboardLEDControlBtn)
            {
                KeyboardLEDControlByEC.SetKeyboardLEDEffectMode3ByEC();
            }
            else MsgPrompt(1);
        }

        private void LEDEffectMode4_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.KeyboardLEDControlBtn)
            {
                KeyboardLEDControlByEC.SetKeyboardLEDEffectMode4ByEC();
            }
            else MsgPrompt(1);
        }

        private void LEDEffectMode5_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.KeyboardLEDControlBtn)
            {
                KeyboardLEDControlByEC.SetKeyboardLEDEffectMode5ByEC();
            }
            else MsgPrompt(1);
        }

        private void LEDEffectMode6_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.KeyboardLEDControlBtn)
            {
                KeyboardLEDControlByEC.SetKeyboardLEDEffectMode6ByEC();
            }
            else MsgPrompt(1);
        }

        /// <summary>
        /// This follows the same pattern as the keyboard switch: 1 when ACoverLED is currently
        /// false and 0 when true, written to LEDControl_W, then LEDControl written to
        /// ECRAMWriteFlag.
        /// </summary>
        private void ACoverLEDControl_Click(object sender, RoutedEventArgs e)
        {
            //控制A壳灯开关
            BOEKernelDriverFunction.SetPhysicalRAMByAddress(!PCBasicSettingModel.ACoverLED ? (byte)0x01 : (byte)0, (ulong)ECRAMADDRESS.LEDControl_W, 0x00);
            // As with the keyboard switch, the flag goes out second. Both toggles write to
            // ECRAMWriteFlag and differ only in the flag byte placed there, so the flag value
            // selects which control address applies.
            BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)ECRAMFLAG.LEDControl, (ulong)ECRAMADDRESS.ECRAMWriteFlag, 0x00);
        }

        /// <summary>
        /// The logo, left ambient and right ambient colour buttons are gated by ACoverLED rather
        /// than the keyboard flag, and fall back to prompt 2. Each differs only in the RGBSelectTag
        /// passed to the modal picker.
        /// </summary>
        private void AmbientLEDControlBtn_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.ACoverLED)
            {
                var colorSelector = new Window_LEDColorSelector(RGBSelectTag.RGB_LOGO);
                colorSelector.ShowDialog();
            }
            else MsgPrompt(2);
        }

        private void AmbientColorLeft_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.ACoverLED)
            {
                var colorSelector = new Window_LEDColorSelector(RGBSelectTag.RGB_AMBIENT_LEFT);
                colorSelector.ShowDialog();
            }
            else MsgPrompt(2);
        }

        private void AmbientColorRight_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.ACoverLED)
            {
                var colorSelector = new Window_LEDColorSelector(RGBSelectTag.RGB_AMBIENT_RIGHT);
                colorSelector.ShowDialog();
            }
            else MsgPrompt(2);
        }

        /// <summary>
        /// The three mode buttons pass fixed codes to SetAmbientEffectMode: Static passes 0, Breath
        /// 1 and Streamer 2. Changing a code here changes which mode that button requests, and none
        /// of them is sent while ACoverLED is false.
        /// </summary>
        private void AmbientModeStatic_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.ACoverLED)
            {
                PCBasicSettingViewModel.SetAmbientEffectMode(0);
            }
            else MsgPrompt(2);
        }

        private void AmbientModeBreath_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.ACoverLED)
            {
                PCBasicSettingViewModel.SetAmbientEffectMode(1);
            }
            else MsgPrompt(2);
        }

        private void AmbientModeStreamer_Click(object sender, RoutedEventArgs e)
        {
            if (PCBasicSettingModel.ACoverLED)
            {
                PCBasicSettingViewModel.SetAmbientEffectMode(2);
            }
            else MsgPrompt(2);
        }
    }
}
