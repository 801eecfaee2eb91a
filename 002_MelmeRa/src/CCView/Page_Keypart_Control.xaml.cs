/*
 * Code-behind for the key and fan settings page. Each toggle handler reads its flag from
 * PCBasicSettingModel and writes two bytes through the kernel driver: a value byte at the
 * setting's own EC RAM address, then the setting's command code at ECRAMWriteFlag. The Policy
 * button opens Explorer with ReadMe.txt in the Policy folder selected, and shows a localized error
 * when the file is missing or Explorer fails to start.
 */
using MelmeRa.CCModel;
using MelmeRa.CCViewModel;
using NBCommonToolKit;
using System;
using System.Windows.Controls;

namespace MelmeRa.CCView
{
    /// <summary>
    /// Page_Keypart_Control.xaml 的交互逻辑
    /// </summary>
    public partial class Page_Keypart_Control : Page
    {
        public Page_Keypart_Control()
        {
            InitializeComponent();
        }

        private void PCSetting_FnLock_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each setting writes its value to its own address first, then its command code to
            // ECRAMWriteFlag. For Fn lock the value goes to FnLock_W, then FnHotKey goes to
            // ECRAMWriteFlag.
            BOEKernelDriverFunction.SetPhysicalRAMByAddress(PCBasicSettingModel.FnLock == true ? (byte)1 : (byte)0, (ulong)ECRAMADDRESS.FnLock_W, 0);
            BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)ECRAMFLAG.FnHotKey, (ulong)ECRAMADDRESS.ECRAMWriteFlag, 0);
        }

        private void PCSetting_FanFullOn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only a true flag writes 1; any other value writes 0.
            BOEKernelDriverFunction.SetPhysicalRAMByAddress(PCBasicSettingModel.FanSpeed == true ? (byte)1 : (byte)0, (ulong)ECRAMADDRESS.FanFullSpeed_W, 0);
            BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)ECRAMFLAG.FanFullSpeed, (ulong)ECRAMADDRESS.ECRAMWriteFlag, 0);
        }

        private void PCSetting_OSDisplay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Inverted compared with the other handlers: OSDDisplayControl true writes 0 and false
            // writes 1.
            BOEKernelDriverFunction.SetPhysicalRAMByAddress(PCBasicSettingModel.OSDDisplayControl == true ? (byte)0 : (byte)1, (ulong)ECRAMADDRESS.OSDScanCode_W, 0);
            BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)ECRAMFLAG.OSDScanCode, (ulong)ECRAMADDRESS.ECRAMWriteFlag, 0);
        }

        private void PCSetting_WinKeyLock_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same two-step order as Fn lock: the value goes to WinKeyDisable_W before the
            // WinKeyDisable code goes to the flag byte.
            BOEKernelDriverFunction.SetPhysicalRAMByAddress(PCBasicSettingModel.WinKeyLock == true ? (byte)1 : (byte)0, (ulong)ECRAMADDRESS.WinKeyDisable_W, 0);
            BOEKernelDriverFunction.SetPhysicalRAMByAddress((byte)ECRAMFLAG.WinKeyDisable, (ulong)ECRAMADDRESS.ECRAMWriteFlag, 0);
        }

        /// <summary>
        /// Picks its text by LanguageSelected: 0 is Chinese, 1 is English, and any other value is
        /// Russian. It uses the error (Hand) icon.
        /// </summary>
        private void PolicyErrorMsg() 
        {
            string title;
            string message;
            if (MainFrameworkModel.LanguageSelected == 0)
            {
                title = "异常";
                message = "访问路径不存在";
            }
            else if (MainFrameworkModel.LanguageSelected == 1)
            {
                title = "abnormal";
                message = "The access path does not exist";
            }
            else
            {
                title = "Ошибка";
                message = "Данный путь не существует";
            }
            System.Windows.MessageBox.Show(message, title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
        }

        private void PolicyBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string PolicyDirectory = AppDomain.CurrentDomain.BaseDirectory + "Policy";
            string ReadmePath = AppDomain.CurrentDomain.BaseDirectory + "Policy" + "\\" + "ReadMe.txt";
            // If ReadMe.txt is missing, the error is shown and Explorer is not started, even when
            // the Policy folder itself exists.
            if (!System.IO.File.Exists(ReadmePath))
            {
                PolicyErrorMsg();
                return;
            }
            try
            {
                // "/select," opens the containing folder with the file highlighted. The quotes
                // keep a path with spaces as a single argument.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
                {
                    FileName = "explorer.exe",
                    Arguments = "/select,\"" + ReadmePath + "\"",
                    WorkingDirectory = PolicyDirectory
                });
            }
            catch (Exception)
            {
                // Any failure to start Explorer shows the same message as a missing file.
                PolicyErrorMsg();
            }
        }
    }
}
