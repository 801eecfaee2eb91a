/*
 * Switches the UI strings at runtime by loading one of three string resource dictionaries into the
 * application's merged dictionaries and setting CurrentUICulture. SwitchCurrentLanguage maps
 * MainFrameworkModel.LanguageSelected 0, 1 and 2 to zh-CN, en and ru, the same numbering the
 * warning messages in the other view models use.
 */
using MelmeRa.CCModel;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace MelmeRa.CCViewModel;

public class MainFrameworkViewModel
{
    public static void SwitchCurrentLanguage()
    {
        if (MainFrameworkModel.LanguageSelected == 0)
        {
            SwitchDynamicLanguage("zh-CN");
        }
        else if (MainFrameworkModel.LanguageSelected == 1)
        {
            SwitchDynamicLanguage("en");
        }
        else if (MainFrameworkModel.LanguageSelected == 2)
        {
            SwitchDynamicLanguage("ru");
        }
    }

    public static void SwitchDynamicLanguage(string language)
    {
        ResourceDictionary? langRd = null;

        switch (language)
        {
            case "en":
                langRd = new ResourceDictionary { Source = new Uri("pack://application:,,,/Resource/Strings.en.xaml", UriKind.Absolute) };
                break;
            case "zh-CN":
                langRd = new ResourceDictionary { Source = new Uri("pack://application:,,,/Resource/Strings.zh-CN.xaml", UriKind.Absolute) };
                break;
            case "ru":
                langRd = new ResourceDictionary { Source = new Uri("pack://application:,,,/Resource/Strings.ru.xaml", UriKind.Absolute) };
                break;
        }

        var mergedDictionaries = Application.Current!.Resources.MergedDictionaries;

        // A dictionary already loaded from the same file is removed first, so picking the same
        // language twice does not stack two copies. The new one is added at the end, and since
        // later merged dictionaries win lookups, its keys take precedence.
        var oldLang = mergedDictionaries
            .FirstOrDefault(rd => rd.Source?.OriginalString.EndsWith($"Strings.{language}.xaml") ?? false);
        if (oldLang != null) mergedDictionaries.Remove(oldLang);

        mergedDictionaries.Add(langRd!);

        CultureInfo.CurrentUICulture = new CultureInfo(language);
    }
}
