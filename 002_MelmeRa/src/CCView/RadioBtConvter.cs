/*
 * Binds a radio button's IsChecked to a shared value. A button is checked when the bound value
 * equals its ConverterParameter. Checking a button writes that parameter back, and unchecking
 * writes nothing.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Resources;
using MelmeRa.CCAssistant;
using MelmeRa.CCModel;
using MelmeRa.CCView;
using NBCommonToolKit;

namespace MelmeRa.CCView
{
    public class RadioBtConvter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Equals also compares types. A value 2 with parameter 2 gives true, but an int value
            // never equals a string parameter of "2".
            return value != null && value.Equals(parameter);
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // When one button is checked, the others in the group report false. DoNothing keeps
            // them from overwriting the source, so only the newly checked button's parameter is
            // stored.
            if (value == null || !value.Equals(true))
                return System.Windows.Data.Binding.DoNothing;
            return parameter;
        }
    }
}
