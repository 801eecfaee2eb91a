/*
 * Keeps the two fan speeds as static ints; each setter stores the new value and raises the static
 * StaticPropertyChanged event with a null sender and the property's name, so any subscriber can
 * refresh its display.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MelmeRa.CCModel
{
    /// <summary>
    /// Static state of the thermal page: the two fan speeds in RPM.
    /// </summary>
    public class PCThermalModeModel
    {
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static void OnStaticPropertyChanged([CallerMemberName] string propertyName = null)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }

        private static int _Fan_1_Speed;
        public static int Fan_1_Speed { get => _Fan_1_Speed; set { _Fan_1_Speed = value; OnStaticPropertyChanged(); } }

        private static int _Fan_2_Speed;
        public static int Fan_2_Speed { get => _Fan_2_Speed; set { _Fan_2_Speed = value; OnStaticPropertyChanged(); } }
    }
}
