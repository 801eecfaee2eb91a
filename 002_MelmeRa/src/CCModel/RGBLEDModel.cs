/*
 * Keeps the lighting page state as static properties: an MCU flag, six keyboard effect
 * thicknesses, five brushes for the keyboard zones and logo, two ambient side brushes and three
 * ambient effect thicknesses. Every setter stores the value and raises the one static
 * StaticPropertyChanged event with the property's name, so highlights and swatches share one
 * notification path.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace MelmeRa.CCModel
{
    /// <summary>
    /// Static state of the lighting page: the colour swatches and the effect highlights, whose
    /// border thickness is 5 for the chosen effect and 0 for the others.
    /// </summary>
    public class RGBLEDModel
    {
        /// <summary>
        /// One event serves every property; a handler sees only PropertyName and a null sender, and
        /// reads the new value from the static property itself.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static void OnStaticPropertyChanged([CallerMemberName] string propertyName = null)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A plain flag; nothing in this class ties it to the other properties.
        /// </summary>
        private static bool _IsExistedMCU;
        public static bool IsExistedMCU { get => _IsExistedMCU; set { _IsExistedMCU = value; OnStaticPropertyChanged(); } }

        /// <summary>
        /// The six LEDMode thicknesses are set independently; nothing here keeps only one of them
        /// at 5, so whoever selects an effect must set the chosen one to 5 and reset the others to
        /// 0.
        /// </summary>
        private static Thickness _LEDMode1;
        public static Thickness LEDMode1 { get => _LEDMode1; set { _LEDMode1 = value; OnStaticPropertyChanged(); } }

        private static Thickness _LEDMode2;
        public static Thickness LEDMode2 { get => _LEDMode2; set { _LEDMode2 = value; OnStaticPropertyChanged(); } }

        private static Thickness _LEDMode3;
        public static Thickness LEDMode3 { get => _LEDMode3; set { _LEDMode3 = value; OnStaticPropertyChanged(); } }

        private static Thickness _LEDMode4;
        public static Thickness LEDMode4 { get => _LEDMode4; set { _LEDMode4 = value; OnStaticPropertyChanged(); } }

        private static Thickness _LEDMode5;
        public static Thickness LEDMode5 { get => _LEDMode5; set { _LEDMode5 = value; OnStaticPropertyChanged(); } }

        private static Thickness _LEDMode6;
        public static Thickness LEDMode6 { get => _LEDMode6; set { _LEDMode6 = value; OnStaticPropertyChanged(); } }

        /// <summary>
        /// Brush fields start null until first assigned, so a binding reads null before a colour is
        /// set.
        /// </summary>
        private static Brush _RGB_KB_A1;
        public static Brush RGB_KB_A1 { get => _RGB_KB_A1; set { _RGB_KB_A1 = value; OnStaticPropertyChanged(); } }

        private static Brush _RGB_KB_A2;
        public static Brush RGB_KB_A2 { get => _RGB_KB_A2; set { _RGB_KB_A2 = value; OnStaticPropertyChanged(); } }

        private static Brush _RGB_KB_A3;
        public static Brush RGB_KB_A3 { get => _RGB_KB_A3; set { _RGB_KB_A3 = value; OnStaticPropertyChanged(); } }

        private static Brush _RGB_KB_A4;
        public static Brush RGB_KB_A4 { get => _RGB_KB_A4; set { _RGB_KB_A4 = value; OnStaticPropertyChanged(); } }

        private static Brush _RGB_LOGO;
        public static Brush RGB_LOGO { get => _RGB_LOGO; set { _RGB_LOGO = value; OnStaticPropertyChanged(); } }

        private static Brush _AmbientLeftLEDColor;
        public static Brush AmbientLeftLEDColor { get => _AmbientLeftLEDColor; set { _AmbientLeftLEDColor = value; OnStaticPropertyChanged(); } }

        private static Brush _AmbientRightLEDColor;
        public static Brush AmbientRightLEDColor { get => _AmbientRightLEDColor; set { _AmbientRightLEDColor = value; OnStaticPropertyChanged(); } }

        /// <summary>
        /// The ambient effect thicknesses are separate values as well; each setter notifies only
        /// under its own name.
        /// </summary>
        private static Thickness _AmbientEffectMode1;
        public static Thickness AmbientEffectMode1 { get => _AmbientEffectMode1; set { _AmbientEffectMode1 = value; OnStaticPropertyChanged(); } }

        private static Thickness _AmbientEffectMode2;
        public static Thickness AmbientEffectMode2 { get => _AmbientEffectMode2; set { _AmbientEffectMode2 = value; OnStaticPropertyChanged(); } }

        private static Thickness _AmbientEffectMode3;
        public static Thickness AmbientEffectMode3 { get => _AmbientEffectMode3; set { _AmbientEffectMode3 = value; OnStaticPropertyChanged(); } }
    }
}
