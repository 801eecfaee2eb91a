/*
 * Reads and writes the current user's AppsUseLightTheme value under the Windows Personalize key,
 * where Windows keeps the light or dark app theme setting. GetRegeditValue returns that value, or
 * -1 after logging on any failure. SetRegeditValue writes an int and only logs failures. Both
 * methods close the CurrentUser root handle in finally and dispose the subkey by using.
 */
using Microsoft.Win32;
using MelmeRa.CCLog;

namespace MelmeRa.CCAssistant
{
    public class KitFeatureSupport
    {
        // 获取darkmode/lightmode注册表值
        public static int GetRegeditValue()
        {
            RegistryKey Key = Registry.CurrentUser;
            try
            {
                string key_path = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";
                using (RegistryKey SubKey = Key.OpenSubKey(key_path))
                {
                    // A key that exists without this value gives null, and Convert.ToInt32(null)
                    // gives 0, so it reads the same as 0. A missing key makes SubKey null, which
                    // throws and returns -1.
                    int CurrentValue = System.Convert.ToInt32(SubKey.GetValue("AppsUseLightTheme"));

                    return CurrentValue;
                }
            }
            catch (System.Exception ex)
            {
                AppSelfRecord.RecordAppLog("GetRegeditValue(): " + ex.Message);
                return -1;
            }
            finally
            {
                Key.Close();
            }
        }

        // 设置darkmode/lightmode注册表值
        public static void SetRegeditValue(int value)
        {
            RegistryKey Key = Registry.CurrentUser;
            try
            {
                string key_path = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";
                // The key is opened writable. An int argument is stored as a DWORD.
                using (RegistryKey SubKey = Key.OpenSubKey(key_path, true))
                {
                    SubKey.SetValue("AppsUseLightTheme", value);
                }
            }
            catch (System.Exception ex)
            {
                AppSelfRecord.RecordAppLog("SetRegeditValue(): " + ex.Message);
            }
            finally
            {
                Key.Close();
            }
        }
    }
}
