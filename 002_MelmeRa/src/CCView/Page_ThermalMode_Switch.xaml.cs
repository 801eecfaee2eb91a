/*
 * Code-behind for a thermal-mode page. The constructor attaches a fan-speed column chart, and four
 * buttons forward to PCThermalModeViewModel setters. Quiet, Balance and Performance switch at
 * once, with no check or prompt. Geek first reads the current mode from EC RAM, then asks for
 * confirmation in the selected language.
 */
using System.Windows;
using System.Windows.Controls;
using LiveCharts;
using LiveCharts.Wpf;
using MelmeRa.CCAssistant;
using MelmeRa.CCModel;
using MelmeRa.CCViewModel;
using NBCommonToolKit;
using Brushes = System.Drawing.Brushes;

namespace MelmeRa.CCView
{
    /// <summary>
    /// Page_ThermalMode_Switch.xaml 的交互逻辑
    /// </summary>
    public partial class Page_ThermalMode_Switch:Page
    {
        public Page_ThermalMode_Switch()
        {
            InitializeComponent();
            
            // The chart object is not stored in a field; it receives this page instance and is not
            // otherwise referenced here.
            new FanSpeedColumnChart(this);
        }

        private void ThermalMode_Quiet_Click(object sender, RoutedEventArgs e)
        {
            PCThermalModeViewModel.SetThermalModeQuiet();
        }

        private void ThermalMode_Balance_Click(object sender, RoutedEventArgs e)
        {
            PCThermalModeViewModel.SetThermalModeBalance();
        }

        private void ThermalMode_Performance_Click(object sender, RoutedEventArgs e)
        {
            PCThermalModeViewModel.SetThermalModePerformance();
        }

        private void ThermalMode_Geek_Click(object sender, RoutedEventArgs e)
        {

            // A read value of 2 makes the click do nothing at all: no prompt and no setter call.
            // Any other value leads to the confirmation box.
            if (BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.ThermalMode_R, 0x00) != 2)
            {
                string geekcontent, geektitle;
                if (MainFrameworkModel.LanguageSelected == 0)
                {
                    geekcontent = "开启狂暴模式后可能会导致发热严重，风扇噪音变大，耗电速度过快等现象，如需开启请点击 是(Y)；\n注：当前模式只在连接电源(AC-In)时生效。";
                    geektitle = "是否确认开启到狂暴模式？";
                }
                else if (MainFrameworkModel.LanguageSelected == 1)
                {
                    geekcontent = "If Switch Geek is enabled, it may cause serious heat, loud fan noise, and fast power consumption. To enable switch geek, click Yes (Y). \nNote: The current mode only takes effect when a power supply (AC-In) is connected. ?";
                    geektitle = "Is Switch Geek enabled?";
                }
                else
                {
                    // Any LanguageSelected other than 0 or 1 lands here. So, unlike MsgPrompt on
                    // the settings page, an out-of-range value still gets a prompt, shown in
                    // Russian.
                    geekcontent = "При включении данного режима может наблюдатся повышенный нагрев, шум вентиляторов и увеличенное энергопотребление. Для включения режима, нажмите (Y). \nДанный режим доступен только при подключении внешнего питания.";
                    geektitle = "Режим Энтузиаст включен?";
                }
                // Yes is the default button. Only a Yes result calls SetThermalModeGeek; any other
                // result leaves the mode as it was.
                if (MessageBox.Show(geekcontent, geektitle, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    PCThermalModeViewModel.SetThermalModeGeek();
                }
            }
        }
    }
}
