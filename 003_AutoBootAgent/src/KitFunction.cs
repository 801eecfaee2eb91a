/*
 * Provides static helpers. One reads the Language number from AppConfig.json next to the
 * executable and returns 2 on any failure. The other launches SmartControlCenter.exe from the same
 * folder with elevation.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;

namespace AutoBootAgent
{
    public class KitFunction
    {
        // Функция для получения настроек языка конфигурационного файла
        public static int GetAppConfigAboutLanguage()
        {
            string fileConfig = AppDomain.CurrentDomain.BaseDirectory + "AppConfig.json";
            try
            {
                string keyJsonString = File.ReadAllText(fileConfig, Encoding.Default);
                // If the Language key is missing, the indexer yields null and Convert.ToInt32
                // returns 0, not 2. A non-numeric value throws and so returns 2.
                return Convert.ToInt32(JObject.Parse(keyJsonString)["Language"]);
            }
            catch (Exception)
            {
                return 2;
            }
        }

        // Функция для открытия программы с правами администратора
        public static void StartControlCentre()
        {
            try
            {
                string fileName = AppDomain.CurrentDomain.BaseDirectory +
                                  "SmartControlCenter.exe";

                // The runas verb with shell execute raises a UAC prompt. If the user declines,
                // Process.Start throws, and the empty catch swallows the error.
                Process.Start(new ProcessStartInfo(fileName)
                {
                    Verb = "runas",
                    UseShellExecute = true
                });
            }
            catch (Exception)
            {
            }
        }
    }
}
