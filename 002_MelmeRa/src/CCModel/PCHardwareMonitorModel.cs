using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MelmeRa.CCModel
{
    /// <summary>
    /// Static state of the hardware monitor page. StaticPropertyChanged lets XAML bind the static
    /// properties as {Binding Path=(model:PCHardwareMonitorModel.Prop)}.
    /// </summary>
    public class PCHardwareMonitorModel
    {
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static void OnStaticPropertyChanged([CallerMemberName] string propertyName = null)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }

        private static string _CPUModelName = string.Empty;
        public static string CPUModelName { get => _CPUModelName; set { _CPUModelName = value; OnStaticPropertyChanged(); } }

        private static double _CPULoadingUsage;
        /// <summary>
        /// CPU load in percent.
        /// </summary>
        public static double CPULoadingUsage { get => _CPULoadingUsage; set { _CPULoadingUsage = value; OnStaticPropertyChanged(); } }

        private static int _CPUCurrentSpeed;
        /// <summary>
        /// Current CPU clock in MHz.
        /// </summary>
        public static int CPUCurrentSpeed { get => _CPUCurrentSpeed; set { _CPUCurrentSpeed = value; OnStaticPropertyChanged(); } }
    }
}
