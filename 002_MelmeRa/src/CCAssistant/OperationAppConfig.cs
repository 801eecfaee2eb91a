/*
 * Keeps three settings in AppConfig.json next to the executable: CPU base clock, CPU model and a
 * language code, all stored as JSON strings. RebuildConfigIfNotExist writes defaults ("Unknown",
 * "Unknown", "2") when the file is absent, and it must run first or every reader and writer fails.
 * Each getter and setter rereads the whole file, and each setter writes the whole object back,
 * changing one key. Failures are logged and swallowed; the CPU getter then returns null and the
 * language getter returns 2.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MelmeRa.CCLog;

namespace MelmeRa.CCAssistant
{
    public class OperationAppConfig
    {
        public static void RebuildConfigIfNotExist()
        {
            // 判定Json文件是否存在，若不存在则设置为默认值
            if (!File.Exists(AppConfigPath))
            {
                // These defaults are what EnvironmentBuild.PreprocessCPUStatus checks for, so
                // "Unknown" triggers a fresh CPU query on the next start.
                JObject jsonObj = new JObject
                {
                    ["CPUBasicClock"] = "Unknown",
                    ["CPUModel"] = "Unknown",
                    ["Language"] = "2"
                };

                string jsonStr = jsonObj.ToString(Formatting.Indented);

                File.WriteAllText(AppConfigPath, jsonStr);
            }
        }

        private static readonly string AppConfigPath = AppDomain.CurrentDomain.BaseDirectory + "AppConfig.json";

        public static string[] GetAppConfigAboutCPU()
        {
            try
            {
                JObject jsonObj = JObject.Parse(File.ReadAllText(AppConfigPath, Encoding.Default));
                // A missing key makes the indexer return null, so ToString throws; the catch logs
                // it and the method returns null.
                string CPUBasicSpeed = jsonObj["CPUBasicClock"].ToString();
                string CPUModel = jsonObj["CPUModel"].ToString();

                // Order matters to callers: index 0 is the clock and index 1 is the model.
                return (new string[] { CPUBasicSpeed, CPUModel });
            }
            catch (System.Exception ex)
            {
                AppSelfRecord.RecordAppLog("GetAppConfigAboutCPU(): " + ex.Message);
                return null;
            }
        }

        public static void SetAppConfigAboutCPUBasicSpeed(string value)
        {
            try
            {
                JObject jsonObj = JObject.Parse(File.ReadAllText(AppConfigPath, Encoding.Default));
                jsonObj["CPUBasicClock"] = value;

                File.WriteAllText(AppConfigPath, jsonObj.ToString());
            }
            catch (System.Exception ex)
            {
                AppSelfRecord.RecordAppLog("SetAppConfigAboutCPU(): " + ex.Message);
            }
        }

        public static void SetAppConfigAboutCPUModel(string value)
        {
            try
            {
                JObject jsonObj = JObject.Parse(File.ReadAllText(AppConfigPath, Encoding.Default));
                jsonObj["CPUModel"] = value;

                File.WriteAllText(AppConfigPath, jsonObj.ToString());
            }
            catch (System.Exception ex)
            {
                AppSelfRecord.RecordAppLog("SetAppConfigAboutCPU(): " + ex.Message);
            }
        }

        public static int GetAppConfigAboutLanguage()
        {
            try
            {
                JObject jsonObj = JObject.Parse(File.ReadAllText(AppConfigPath, Encoding.Default));
                // A JSON string such as "2" converts to 2. A missing key gives null, which
                // Convert.ToInt32 turns into 0 without throwing, so this path returns 0 rather
                // than the fallback 2.
                int LanguageType = Convert.ToInt32(jsonObj["Language"]);

                return LanguageType;
            }
            catch (Exception ex)
            {
                AppSelfRecord.RecordAppLog("GetAppConfigAboutLanguage(): " + ex.Message);
                return 2; // Default is Russian
            }
        }

        public static void SetAppConfigAboutLanguage(string value)
        {
            try
            {
                JObject jsonObj = JObject.Parse(File.ReadAllText(AppConfigPath, Encoding.Default));
                // Stored as a string, the same form as the default written by
                // RebuildConfigIfNotExist.
                jsonObj["Language"] = value;

                File.WriteAllText(AppConfigPath, jsonObj.ToString());
            }
            catch (System.Exception ex)
            {
                AppSelfRecord.RecordAppLog("SetAppConfigAboutLanguage(): " + ex.Message);
            }
        }
    }
}
