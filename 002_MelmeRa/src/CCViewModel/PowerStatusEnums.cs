/*
 * Byte codes for AC line status and battery flags, matching Windows SYSTEM_POWER_STATUS values,
 * where 255 means unknown.
 */
namespace MelmeRa.CCViewModel
{
    public enum ACLineStatus_ : byte
    {
        Offline = 0,
        Online = 1,
        UnknowStatus = 255
    }

    public enum BatteryFlag_ : byte
    {
        Middle = 0,
        High = 1,
        Low = 2,
        Critical = 4,
        Charging = 8,
        NoSystemBattery = 128,
        UnknowStatus = 255
    }
}
