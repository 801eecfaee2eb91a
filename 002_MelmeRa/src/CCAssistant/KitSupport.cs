/*
 * Holds WPF helpers for the views: an attached IsSelected property that highlights a button, and
 * four value converters used in bindings. IsSelected binds two-way by default, and its change
 * callback sets or clears the button's local Background. BoolToVisibilityConverter converts in
 * both directions, and the other three throw NotSupportedException in ConvertBack.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Microsoft.Win32;
using MelmeRa.CCLog;
using MelmeRa.CCViewModel;
using System.Windows.Threading;

namespace MelmeRa.CCAssistant
{
    // 实现Button选择挂载逻辑
    public static class ButtonBehavior
    {
        /// <summary>
        /// Defaults to false, so an unset button keeps its styled background.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.RegisterAttached("IsSelected", typeof(bool), typeof(ButtonBehavior),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsSelectedChanged));

        public static bool GetIsSelected(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsSelectedProperty);
        }

        public static void SetIsSelected(DependencyObject obj, bool value)
        {
            obj.SetValue(IsSelectedProperty, value);
        }

        /// <summary>
        /// d is cast to Button, so attaching the property to any other element throws
        /// InvalidCastException when the value changes.
        /// </summary>
        public static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Button button = (Button)d;
            if ((bool)e.NewValue)
            {
                button.Background = Brushes.Turquoise;
            }
            else
            {
                // ClearValue drops the local brush, so the style or template background shows
                // again.
                button.ClearValue(Control.BackgroundProperty);
            }
        }
    }

    // 实现轮播界面指示按钮的圆角
    public class HeightCornerRadiusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Gives half the bound value as a double, for example a height of 30 gives a radius of
            // 15. The value goes through ToString and int.Parse, so text with a decimal part such
            // as "30.5" throws FormatException.
            return 0.5 * int.Parse(value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    // 实现轮播界面控件的显示逻辑
    public class CheckedToVisbilityConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both null and false give Hidden, which keeps the element's layout space, unlike
            // Collapsed.
            if (value == null)
            { return Visibility.Hidden; }
            return (bool)value ? Visibility.Visible : Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    // 实现轮播界面控件的显示逻辑
    public class CheckedToHidenConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null also gives Hidden here, not Visible, so null hides the element in both this
            // converter and the one above.
            if (value == null)
            { return Visibility.Hidden; }
            return (bool)value ? Visibility.Hidden : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    // 实现不同模式窗体显现逻辑
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything that is not a bool true, including null or another type, gives Collapsed.
            if ((value is bool) && ((bool)value))
                return Visibility.Visible;

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only Visible maps back to true; Hidden and Collapsed both give false.
            if ((value is Visibility) && ((Visibility)value == Visibility.Visible))
                return true;

            return false;
        }
    }
}
