/*
 * Installs the MSI beside this executable, then post-processes the install folder and registers
 * the agent to start at sign-in. Main runs the steps in order: the silent msiexec run, replacing
 * the two chart libraries from the SignatureFiles folder, checking that the expected files exist,
 * and writing and then reading back a value under the machine Run key. Any failing step appends a
 * line to InstallFail.flag, next to the executable, through CreateInstallFailFlag. A failed MSI
 * install skips every later step, but the later steps go on after their own failures. The program
 * always ends by printing the done message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Threading;

namespace ControlCentreInstaller
{
    class Program
    {
        /// <summary>
        /// Shared by SetStartup, which writes the value, and IsRegistryValueExists, which reads it
        /// back, so both use the same key.
        /// </summary>
        private const string RUN_KEY_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        static void Main(string[] args)
        {
            bool b_result = false;
            try
            {
                b_result = InstallMsi();
            }
            catch(Exception ex)
            {
                b_result = false;
                // After this, b_result is false, so the check below also appends "Msi install
                // fail." and one exception gives two flag lines.
                CreateInstallFailFlag(ex.Message);
            }

            if(!b_result)
            {
                CreateInstallFailFlag("Msi install fail.");
            }
            else
            {
                string targetFileFolderPath = "C:\\Program Files\\RENRELIO\\Smart_Control_Center";
                string oem_file_path = AppDomain.CurrentDomain.BaseDirectory + "SignatureFiles";

                var liveChartfiles = new List<string>
                {
                    "LiveCharts.dll",
                    "LiveCharts.Wpf.dll"
                };

                // Each library is handled on its own. A failed copy or a missing source adds a
                // flag line and the loop goes on with the next file.
                foreach (var file in liveChartfiles)
                {
                    var sourceFile = Path.Combine(oem_file_path, file);
                    var destFile = Path.Combine(targetFileFolderPath, file);

                    if (File.Exists(sourceFile))
                    {
                        try
                        {
                            // File.Copy without overwrite throws when the destination exists, so
                            // the old file must be deleted first. Delete does not throw when the
                            // file is already absent.
                            File.Delete(destFile);
                            Thread.Sleep(500);
                            File.Copy(sourceFile, destFile);
                        }
                        catch(Exception ex)
                        {
                            CreateInstallFailFlag($"Replace LiveChart signature file fail: {ex.Message}");
                        }
                    }
                    else
                    {
                        CreateInstallFailFlag("Source LiveChart file can not found");
                    }
                }

                //check install path
                var agentFile = Path.Combine(targetFileFolderPath, "SmartControlCentreAgent.exe");
                var gui = Path.Combine(targetFileFolderPath, "SmartControlCenter.exe");
                var appConfig = Path.Combine(targetFileFolderPath, "AppConfig.json");
                var liveCharts = Path.Combine(targetFileFolderPath, "LiveCharts.dll");
                var liveChartsWpf = Path.Combine(targetFileFolderPath, "LiveCharts.Wpf.dll");
                var newtonsoftJson = Path.Combine(targetFileFolderPath, "Newtonsoft.Json.dll");
                var nbKit = Path.Combine(targetFileFolderPath, "NBCommonToolKit.dll");
                var driver = Path.Combine(targetFileFolderPath, "SYVOTIXKernelDriver\\BOEIOportdrv.sys");
                var hwinterface = Path.Combine(targetFileFolderPath, "SYVOTIXKernelDriver\\hwinterface.dll");
                var policy = Path.Combine(targetFileFolderPath, "Policy\\ReadMe.txt");
                var logoIcon = Path.Combine(targetFileFolderPath, "AppResources\\Logo.ico");

                // Eleven paths are checked, including ones in subfolders. If any one is missing,
                // startup registration is skipped completely.
                if(!File.Exists(agentFile) || !File.Exists(gui) || !File.Exists(appConfig) || !File.Exists(liveCharts) ||
                   !File.Exists(liveChartsWpf) || !File.Exists(newtonsoftJson) || !File.Exists(nbKit) || !File.Exists(driver) ||
                   !File.Exists(hwinterface) || !File.Exists(policy) || !File.Exists(logoIcon) )
                {
                    CreateInstallFailFlag("Check install path files fail.");
                }
                else
                {
                    // 设置开机启动
                    string appName = "ControlCentreAgentStartUp";
                    // This matches targetFileFolderPath plus the agent file name. Both must be
                    // changed together.
                    string executablePath = @"C:\Program Files\RENRELIO\Smart_Control_Center\SmartControlCentreAgent.exe";
                    try
                    {
                        SetStartup(appName, executablePath);
                    }
                    catch(Exception ex)
                    {
                        CreateInstallFailFlag(ex.Message);
                    }

                    // This runs even when SetStartup threw or could not open the key, so such a
                    // failure also adds "Set registry fail."
                    if (!IsRegistryValueExists(appName))
                    {
                        CreateInstallFailFlag("Set registry fail.");
                    }
                }
            }

            Console.WriteLine("Control Centre install Done.");
        }

        public static void SetStartup(string appName, string executablePath)
        {
            // The quotes keep the space in "Program Files" from splitting the command line read at
            // startup.
            string quotedPath = "\"" + executablePath + "\"";

            // Opening HKLM for writing needs elevation. A null key is logged here, and an access
            // error is logged by Main.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RUN_KEY_PATH, true))
            {
                if (key != null)
                {
                    key.SetValue(appName, quotedPath);
                }
                else
                {
                    CreateInstallFailFlag("Open regedit fail.");
                }
            }
        }

        public static bool IsRegistryValueExists(string valueName)
        {
            // The key is opened read-only. A missing key or a missing value both give false.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RUN_KEY_PATH, false))
            {
                if (key != null)
                {
                    object value = key.GetValue(valueName);
                    return value != null;
                }
            }
            return false;
        }

        private static bool InstallMsi()
        {
            // The MSI is expected in the same folder as this executable.
            string msiPath = AppDomain.CurrentDomain.BaseDirectory + "ControlCentreInstaller.msi";

            // 参数配置
            ProcessStartInfo processInfo = new ProcessStartInfo
            {
                FileName = "msiexec.exe",
                Arguments = $"/i \"{msiPath}\" /quiet /norestart",
                Verb = "runas", //以管理员运行
                UseShellExecute = true,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };

            // 启动进程并等待完成
            using (Process process = new Process())
            {
                process.StartInfo = processInfo;
                // Any error from Start, such as the process not launching, goes up to Main's
                // catch.
                process.Start();
                // This blocks until msiexec ends. Exit code 0, and 3010 (installed, restart
                // required, which /norestart leaves to the user), are treated as success.
                process.WaitForExit();

                // 检查安装结果码（0=成功，3010=成功但需重启，其他=错误码）
                int exitCode = process.ExitCode;

                // Any other exit code is logged with its number before returning false.
                if(exitCode == 0 || exitCode == 3010)
                {
                    return true;
                }
                else
                {
                    CreateInstallFailFlag($"Install msi failed，ExitCode：{exitCode}");
                    return false;
                }
            }
        }

        private static void CreateInstallFailFlag(string msg)
        {
            // The flag file is created if it is absent. Appending means several failures in one
            // run pile up, one message per line.
            var path = AppDomain.CurrentDomain.BaseDirectory + "InstallFail.flag";

            using (StreamWriter writer = new StreamWriter(path, append: true)) // append=false 会覆盖内容
            {
                writer.WriteLine(msg); // 自动换行
            }
        }
    }
}
