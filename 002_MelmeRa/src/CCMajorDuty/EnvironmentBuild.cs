/*
 * Prepares the program at startup: it has the toolkit create the kernel driver service, sets up
 * CPU performance counters and CPU identity, and probes for an RGB keyboard. BuildDriverService
 * retries once after deleting any existing service with sc, and shows an error box and exits the
 * process if the retry also fails. PreprocessCPUStatus takes the clock and model from
 * AppConfig.json when both are known, and otherwise queries WMI and saves the result back.
 * CPULoading, CPUSpeed and CPUMaxSpeed are static and shared. The model name and the keyboard
 * flags are set on the UI thread with a blocking Dispatcher.Invoke.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Threading;
using NBCommonToolKit;
using MelmeRa.CCAssistant;
using MelmeRa.CCLog;
using MelmeRa.CCModel;
using MelmeRa.CCViewModel;

namespace MelmeRa.CCMajorDuty
{
    public class EnvironmentBuild
    {
        public void BuildDriverService()
        {
            new InitializeToolKit("DalraviaControlCentre");
            var ServiceControl = new BuildBOEKernelService();

            // On the first failure, the service named BOEKernelService is deleted through cmd and
            // the code waits for that before trying once more.
            if(!ServiceControl.DriverServiceCreate())
            {
                string pkg = "sc delete BOEKernelService";
                Process.Start("cmd.exe", "/c \"" + pkg + "\"").WaitForExit();
                if (!ServiceControl.DriverServiceCreate())
                {
                    string PromptMsg, PromptTitle;
                    // Language 0 selects Chinese, 1 selects English, and any other value selects
                    // Russian.
                    if (MainFrameworkModel.LanguageSelected == 0)
                    {
                        PromptMsg = "驱动服务加载过程出现异常";
                        PromptTitle = "异常";
                    }
                    else if(MainFrameworkModel.LanguageSelected == 1)
                    {
                        PromptMsg = "The driver service loading process is abnormal";
                        PromptTitle = "abnormal";
                    }
                    else
                    {
                        PromptMsg = "Процесс загрузки службы драйверов выполняется с ошибками. Процедура прервана.";
                        PromptTitle = "Ошибка";
                    }

                    // The box only offers OK, so closing it ends the process with exit code -1.
                    if(MessageBox.Show(PromptMsg, PromptTitle, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK) == MessageBoxResult.OK)
                    {
                        Environment.Exit(-1);
                    }
                }
            }
        }

        public static PerformanceCounter CPULoading { get; set; }
        public static PerformanceCounter CPUSpeed { get; set; }
        public static int CPUMaxSpeed { get; set; }

        public void AdjustCPUModelName(string value)
        {
            // Invoke blocks until the UI thread has set the name. When Application.Current is
            // null, the model is not updated.
            Application.Current?.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                PCHardwareMonitorModel.CPUModelName = value;
            }));
        }

        public void PreprocessCPUStatus()
        {
            // Both counters read the "_Total" instance, so they cover all processors together.
            CPULoading = new PerformanceCounter("Processor Information", "% Processor Utility", "_Total");
            CPUSpeed = new PerformanceCounter("Processor Information", "% Processor Performance", "_Total");

            string[] ConfigData = OperationAppConfig.GetAppConfigAboutCPU();
            if(ConfigData == null)
            {
                // When the config cannot be read, the CPU info is queried but not saved.
                GetCPUBasicInfo();
            }
            else
            {
                // A failed WMI query stores 0, saved as "0", so this check queries WMI again on
                // the next start instead of keeping the 0.
                if(ConfigData[0] == "Unknown" || ConfigData[0] == "0" || ConfigData[1] == "Unknown")
                {
                    GetCPUBasicInfo();
                    OperationAppConfig.SetAppConfigAboutCPUBasicSpeed(CPUMaxSpeed.ToString());
                    OperationAppConfig.SetAppConfigAboutCPUModel(PCHardwareMonitorModel.CPUModelName);
                }
                else
                {
                    // Fields are trimmed before use, so surrounding spaces in the JSON do not
                    // matter.
                    CPUMaxSpeed = Convert.ToInt32(ConfigData[0].Trim());
                    AdjustCPUModelName(ConfigData[1].Trim());
                }
            }
        }

        public void GetCPUBasicInfo()
        {
            try
            {
                System.Management.ManagementObjectSearcher Searcher = new System.Management.ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_Processor");
                string CPUInfo = string.Empty;

                CPUMaxSpeed = 0;

                // With several processor objects the last one wins. MaxClockSpeed is in MHz.
                foreach (System.Management.ManagementObject Node_item in Searcher.Get())
                {
                    CPUMaxSpeed = Convert.ToInt32(Node_item["MaxClockSpeed"]);
                    CPUInfo = Node_item["Name"].ToString();
                }

                AdjustCPUModelName(CPUInfo);
            }
            catch (Exception ex)
            {
                // The clock falls back to 0 and the model to an empty string, which the caller
                // then saves to the config.
                CPUMaxSpeed = 0;
                AdjustCPUModelName(string.Empty);

                AppSelfRecord.RecordAppLog("GetCPUBasicSpeed: " + ex.Message);
            }
        }

        /// <summary>
        /// The code reads one byte through the driver at RGBKeyboardTag_R. It treats 0x00 as an
        /// RGB keyboard being present and hides the prompt panel. Any other value shows the panel.
        /// </summary>
        public void InitializeKeyboardLED()
        {
            bool IsRGBKeyboard, IsVisibilityPromptPanel;
            if (BOEKernelDriverFunction.GetPhysicalRAMByAddress((ulong)ECRAMADDRESS.RGBKeyboardTag_R, 0x00) == 0x00)
            {
                IsRGBKeyboard = true;
                IsVisibilityPromptPanel = false;
            }
            else
            {
                IsRGBKeyboard = false;
                IsVisibilityPromptPanel = true;
            }

            // Both flags are set together on the UI thread after the driver read has finished.
            Application.Current?.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                RGBLEDModel.IsExistedMCU = IsRGBKeyboard;
                PCBasicSettingModel.IsVisibilityRGBKB = IsVisibilityPromptPanel;
            }));
        }
    }
}
