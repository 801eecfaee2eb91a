/*
 * A modal colour picker for LED lighting: each palette button click stores one preset colour both
 * as a WPF brush for on-screen preview and as a raw (R, G, B) byte tuple for the hardware. Submit
 * then uses the RGBSelectTag given to the constructor to pick the target. Keyboard zones are
 * written straight through the KeyboardLEDControlByEC calls. Logo and ambient lights also record
 * the brush in RGBLEDModel before passing the bytes to PCBasicSettingViewModel. The window closes
 * after Submit whether or not anything was sent.
 */
using MelmeRa.CCModel;
using MelmeRa.CCViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelmeRa.CCView
{
    /// <summary>
    /// Window_LEDColorSelector.xaml 的交互逻辑
    /// </summary>
    public partial class Window_LEDColorSelector : Window
    {
        /// <summary>
        /// Brush of the last clicked preset. It stays null until a palette button is clicked, and
        /// Submit treats that null as "nothing chosen". The same brush instance is shown in the
        /// preview element and, for logo and ambient targets, stored in RGBLEDModel.
        /// </summary>
        public Brush SelectedRGBColor { get; set; }

        /// <summary>
        /// Decides which LED target Submit writes to. It is set once by the constructor and not
        /// changed by any handler here.
        /// </summary>
        public RGBSelectTag RGBTAG { get; set; }

        public string RGBValueToHw { get; set; }

        /// <summary>
        /// Bytes handed to the EC and view-model setters. Before any click it holds the default (0,
        /// 0, 0), but Submit only reads it after the SelectedRGBColor null check passes, so that
        /// default is never sent.
        /// </summary>
        public (byte R, byte G, byte B) LEDRGBValue { get; set; }

        /// <summary>
        /// The caller chooses the target by passing the tag. It is stored after
        /// InitializeComponent, which only builds the XAML, so nothing in the layout can see the
        /// tag during construction. The window opens at a fixed size in the centre of the screen.
        /// </summary>
        public Window_LEDColorSelector(RGBSelectTag RGBTAG)
        {
            InitializeComponent();
            this.ResizeMode = ResizeMode.NoResize;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.RGBTAG = RGBTAG;
        }

        /// <summary>
        /// Every C_n handler follows one pattern. A chained assignment puts one new brush into both
        /// SelectedRGBColor and the preview's Background, then the same three numbers are written
        /// into LEDRGBValue. The pair is kept in step only by hand. Here the brush is 240, 128, 128
        /// and the tuple is (240, 128, 128); changing one without the other would preview one
        /// colour and send a different one to the lights.
        /// </summary>
        private void C_1_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(240, 128, 128));
            LEDRGBValue = (240, 128, 128);
        }
        /// <summary>
        /// Clicking another button simply overwrites both values, so only the last click before
        /// Submit counts.
        /// </summary>
        private void C_2_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(238, 130, 238));
            LEDRGBValue = (238, 130, 238);
        }
        private void C_3_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(255, 0, 255));
            LEDRGBValue = (255, 0, 255);
        }
        private void C_4_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(255, 20, 147));
            LEDRGBValue = (255, 20, 147);
        }
        private void C_5_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(255, 182, 193));
            LEDRGBValue = (255, 182, 193);
        }
        private void C_6_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(255, 215, 0));
            LEDRGBValue = (255, 215, 0);
        }
        private void C_7_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(255, 255, 0));
            LEDRGBValue = (255, 255, 0);
        }
        private void C_8_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(255, 140, 0));
            LEDRGBValue = (255, 140, 0);
        }
        private void C_9_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(255, 165, 0));
            LEDRGBValue = (255, 165, 0);
        }
        private void C_10_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            LEDRGBValue = (255, 0, 0);
        }
        private void C_11_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(255, 69, 0));
            LEDRGBValue = (255, 69, 0);
        }
        private void C_12_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(220, 20, 60));
            LEDRGBValue = (220, 20, 60);
        }
        private void C_13_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(0, 128, 0));
            LEDRGBValue = (0, 128, 0);
        }
        private void C_14_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(0, 255, 0));
            LEDRGBValue = (0, 255, 0);
        }
        private void C_15_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(173, 255, 47));
            LEDRGBValue = (173, 255, 47);
        }
        private void C_16_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(0, 255, 127));
            LEDRGBValue = (0, 255, 127);
        }
        private void C_17_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(0, 100, 0));
            LEDRGBValue = (0, 100, 0);
        }
        private void C_18_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(0, 255, 255));
            LEDRGBValue = (0, 255, 255);
        }
        private void C_19_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(0, 139, 139));
            LEDRGBValue = (0, 139, 139);
        }
        private void C_20_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(70, 130, 180));
            LEDRGBValue = (70, 130, 180);
        }
        private void C_21_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(30, 144, 255));
            LEDRGBValue = (30, 144, 255);
        }
        private void C_22_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(0, 0, 255));
            LEDRGBValue = (0, 0, 255);
        }
        private void C_23_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(100, 149, 237));
            LEDRGBValue = (100, 149, 237);
        }
        private void C_24_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(0, 0, 139));
            LEDRGBValue = (0, 0, 139);
        }
        private void C_25_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(135, 206, 250));
            LEDRGBValue = (135, 206, 250);
        }
        private void C_26_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(138, 43, 226));
            LEDRGBValue = (138, 43, 226);
        }
        private void C_27_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(123, 104, 238));
            LEDRGBValue = (123, 104, 238);
        }
        private void C_28_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(186, 85, 211));
            LEDRGBValue = (186, 85, 211);
        }
        private void C_29_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(128, 0, 128));
            LEDRGBValue = (128, 0, 128);
        }
        private void C_30_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(210, 105, 30));
            LEDRGBValue = (210, 105, 30);
        }
        private void C_31_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(160, 82, 45));
            LEDRGBValue = (160, 82, 45);
        }
        private void C_32_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(244, 164, 96));
            LEDRGBValue = (244, 164, 96);
        }
        private void C_33_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(128, 128, 0));
            LEDRGBValue = (128, 128, 0);
        }
        private void C_34_Click(object sender, RoutedEventArgs e)
        {
            // All three channels are at 255, the highest a byte holds. The tuple elements are
            // bytes, so a constant such as 256 here would not convert and the code would not
            // compile.
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            LEDRGBValue = (255, 255, 255);
        }
        private void C_35_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(255, 250, 240));
            LEDRGBValue = (255, 250, 240);
        }

        /// <summary>
        /// Same pattern as the handlers above. Any added preset needs its own handler with matching
        /// brush and tuple values.
        /// </summary>
        private void C_36_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor.Background = SelectedRGBColor = new SolidColorBrush(Color.FromRgb(128, 128, 128));
            LEDRGBValue = (128, 128, 128);
        }

        /// <summary>
        /// Sends the chosen colour to the target named by RGBTAG, then closes the window. Nothing
        /// is written anywhere unless a preset was clicked first.
        /// </summary>
        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            // Guards against submitting with no selection. Without it, pressing Submit first would
            // send the default (0, 0, 0) tuple and store a null brush in RGBLEDModel for logo and
            // ambient targets.
            if (SelectedRGBColor != null)
            {
                // A tag value with no case here falls through the switch. Nothing is sent and the
                // window just closes.
                switch (RGBTAG)
                {
                    // The four keyboard zones only call their EC setter. Unlike the logo and
                    // ambient cases, RGBLEDModel is not updated, so no brush is recorded for these
                    // zones here.
                    case RGBSelectTag.RGB_KB_A1:
                        KeyboardLEDControlByEC.SetKeyboardLEDColorA1ByEC(LEDRGBValue);
                        break;
                    case RGBSelectTag.RGB_KB_A2:
                        KeyboardLEDControlByEC.SetKeyboardLEDColorA2ByEC(LEDRGBValue);
                        break;
                    case RGBSelectTag.RGB_KB_A3:
                        KeyboardLEDControlByEC.SetKeyboardLEDColorA3ByEC(LEDRGBValue);
                        break;
                    case RGBSelectTag.RGB_KB_A4:
                        KeyboardLEDControlByEC.SetKeyboardLEDColorA4ByEC(LEDRGBValue);
                        break;
                    // The brush is stored in the model before the view-model setter receives the
                    // bytes. Both get the same selection, so the recorded colour and the sent
                    // colour match.
                    case RGBSelectTag.RGB_LOGO:
                        RGBLEDModel.RGB_LOGO = SelectedRGBColor;
                        PCBasicSettingViewModel.SetLogoLEDColor(LEDRGBValue);
                        break;
                    // The left and right ambient cases mirror the logo case, each with its own
                    // model property and setter.
                    case RGBSelectTag.RGB_AMBIENT_LEFT:
                        RGBLEDModel.AmbientLeftLEDColor = SelectedRGBColor;
                        PCBasicSettingViewModel.SetAmbientLeftLEDColor(LEDRGBValue);
                        break;
                    case RGBSelectTag.RGB_AMBIENT_RIGHT:
                        RGBLEDModel.AmbientRightLEDColor = SelectedRGBColor;
                        PCBasicSettingViewModel.SetAmbientRightLEDColor(LEDRGBValue);
                        break;
                }
            }
            // Close runs on every path: no selection, an unmatched tag, or after a successful
            // write. The public properties keep their last values on the closed window object.
            Close();
        }
    }
}
