/*
 * Starts the application and allows only one running copy. InitializeApp sets the working
 * directory to the executable's folder, ends any running SmartControlCentreAgent process, makes
 * sure a config exists and switches to Russian strings. It runs before the mutex check, so a
 * second launch also does all of this before it shows its message and shuts down. SwitchLanguage
 * runs last and sets LanguageSelected to 2, so the duplicate-launch message always takes the
 * Russian branch.
 */
using MelmeRa.CCAssistant;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;

namespace MelmeRa
{
  public partial class App : System.Windows.Application
  {
    /// <summary>
    /// Static, so the mutex this process owns stays referenced while the app runs. Other launches
    /// test the same name.
    /// </summary>
    private static Mutex mutex;
    public void InitializeApp()
    {
      // Relative paths used by later steps then resolve against the executable's folder, whatever
      // folder the app was started from.
      Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
      KillAgent();
      OperationAppConfig.RebuildConfigIfNotExist();
      SwitchLanguage();
    }
    protected override void OnStartup(StartupEventArgs e)
    {
      InitializeApp();
      // With initiallyOwned true, the first process to create the name owns the mutex. A later
      // process opens the existing mutex without owning it, so WaitOne(0) returns false at once
      // and it goes to the else branch.
      mutex = new Mutex(true, "SmartControlCenter");
      if (mutex.WaitOne(0, false))
      {
        // Passing true to Show makes the splash close by itself once the application has loaded.
        SplashScreen splashScreen = new SplashScreen("/Resource/StartUp.png");
        splashScreen.Show(true);
        base.OnStartup(e);
      }
      else
      {
        string text;
        string str;
        if (CCModel.MainFrameworkModel.LanguageSelected== 0)
        {
          text = "当前程序已经在运行，请勿重复打开，谢谢。";
          str = "温馨提示";
        }
        else if (CCModel.MainFrameworkModel.LanguageSelected == 1)
        {
          text = "The current program is already running, please do not open it again, thank you.";
          str = "Warm reminder";
        }
        else
        {
          text = "Программа уже запущена, пожалуйста не запускайте снова";
          str = "Напоминание";
        }
        // ServiceNotification lets the box appear even though this instance never creates a
        // window.
        System.Windows.MessageBox.Show(text, str, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.Yes, MessageBoxOptions.ServiceNotification);
        Shutdown();
      }
    }
    private void KillAgent()
    {
      // Matches the process name without its extension. When none is running the array is empty
      // and nothing is killed.
      Process[] processesByName = Process.GetProcessesByName("SmartControlCentreAgent");
      if (processesByName.Length != 0)
      {
        foreach (Process process in processesByName)
          process.Kill();
      }
    }
    private void SwitchLanguage()
    {
      // Index 2 is the Russian branch in every language switch. The Russian string dictionary is
      // merged into the application resources for the XAML to use.
      CCModel.MainFrameworkModel.LanguageSelected = 2;
      ResourceDictionary resourceDictionary = new ResourceDictionary();
      resourceDictionary.Source = new Uri("pack://application:,,,/Resource/Strings.ru.xaml", UriKind.Absolute);
      Resources.MergedDictionaries.Add(resourceDictionary);
    }
  }
}
