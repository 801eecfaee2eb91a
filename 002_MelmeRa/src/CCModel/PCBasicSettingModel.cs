/*
 * Keeps the basic-settings page state as static properties, each of whose setters stores the value
 * and then raises StaticPropertyChanged with the property's name. Because everything is static,
 * every reader in the process shares one copy, and a change from any caller reaches all handlers
 * of the one static event.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MelmeRa.CCModel
{
    /// <summary>
    /// Static state of the system switches and the lighting master switches, as last read from the
    /// EC, and of the no-RGB-keyboard prompt panel.
    /// </summary>
    public class PCBasicSettingModel
    {
        /// <summary>
        /// Raised with a null sender, since no instance owns the values; handlers tell properties
        /// apart only by PropertyName.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static void OnStaticPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call skips raising when no handler is attached, so setters work
            // before any binding exists.
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }

        private static bool _FnLock;
        public static bool FnLock { get => _FnLock; set { _FnLock = value; OnStaticPropertyChanged(); } }

        private static bool _FanSpeed;
        public static bool FanSpeed { get => _FanSpeed; set { _FanSpeed = value; OnStaticPropertyChanged(); } }

        private static bool _WinKeyLock;
        public static bool WinKeyLock { get => _WinKeyLock; set { _WinKeyLock = value; OnStaticPropertyChanged(); } }

        private static bool _OSDDisplayControl;
        public static bool OSDDisplayControl { get => _OSDDisplayControl; set { _OSDDisplayControl = value; OnStaticPropertyChanged(); } }

        private static bool _ACoverLED;
        public static bool ACoverLED { get => _ACoverLED; set { _ACoverLED = value; OnStaticPropertyChanged(); } }

        private static bool _KeyboardLEDControlBtn;
        public static bool KeyboardLEDControlBtn { get => _KeyboardLEDControlBtn; set { _KeyboardLEDControlBtn = value; OnStaticPropertyChanged(); } }

        private static bool _IsVisibilityRGBKB;
        public static bool IsVisibilityRGBKB { get => _IsVisibilityRGBKB; set { _IsVisibilityRGBKB = value; OnStaticPropertyChanged(); } }

        /// <summary>
        /// The enum value is stored as given; no range check is made here.
        /// </summary>
        private static BatteryMode _BatteryMode;
        public static BatteryMode BatteryMode { get => _BatteryMode; set { _BatteryMode = value; OnStaticPropertyChanged(); } }
    }
}
