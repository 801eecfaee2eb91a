/*
 * Value types holding memory totals and availability, plus power data: AC line state, battery
 * flags, charge percent, saver flag and battery lifetimes.
 */
namespace MelmeRa.CCViewModel
{

    #region  内存相关

    public struct MEMORY_INFO
    {
        public uint dwLength;

        public uint dwMemoryLoad;

        public ulong ullTotalPhys;

        public ulong ullAvailPhys;

        public ulong ullTotalPageFile;

        public ulong ullAvailPageFile;

        public ulong ullTotalVirtual;

        public ulong ullAvailVirtual;

        public ulong ullAvailExtendedVirtual;
    }

    #endregion

    #region   电源相关

    /// <summary>
    /// 系统电源类型
    /// </summary>
    public struct SystemPowerStatus
    {
        /// <summary>
        /// Field order and widths set each struct's memory layout, so reordering or resizing a
        /// field shifts every later one.
        /// </summary>
        public ACLineStatus_ ACLineStatus;
        public BatteryFlag_ BatteryFlag;
        public byte BatteryLifePercent;
        public SystemStatusFlag_ SystemStatusFlag; 
        public int BatteryLifeTime;
        public int BatteryFullLifeTime;
    }

    /// <summary>
    /// 节电模式
    /// </summary>
    public enum SystemStatusFlag_ : byte
    {
        Off = 0,
        On = 1
    }

    #endregion
}
