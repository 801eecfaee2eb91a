// Stand-in for NBCommonToolKit.dll, the vendor's kernel-driver toolkit through which the programs
// read and write the embedded controller's (EC) RAM. The driver and the EC are a device, so this
// holds the EC window as a byte store and plays the EC's part for the settings that the programs
// change: a command code written to ECRAMWriteFlag shows the byte of that setting's write address
// at its read address.
using System;
using System.Collections.Generic;
using System.IO;

namespace NBCommonToolKit
{
    public class InitializeToolKit
    {
        public string WorkspaceName { get; }

        public InitializeToolKit(string workspaceName)
        {
            WorkspaceName = workspaceName;
        }
    }

    public class BuildBOEKernelService
    {
        internal static bool IsServiceCreated;

        /// <summary>
        /// The service can be created only while the driver file stands beside the program.
        /// </summary>
        public bool DriverServiceCreate()
        {
            string driverPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SYVOTIXKernelDriver", "BOEIOportdrv.sys");
            IsServiceCreated = File.Exists(driverPath);
            return IsServiceCreated;
        }

        public void DriverServiceStop()
        {
            IsServiceCreated = false;
        }
    }

    public static class BOEKernelDriverFunction
    {
        private const ulong ECWindowBase = 0xFE0B0000;
        private const ulong ECWindowSize = 0x1000;
        private const ulong ECWriteFlagAddress = 0xFE0B0B00;

        private static readonly byte[] ECRAM = new byte[ECWindowSize];

        /// <summary>
        /// Command code -> (write address, read address) of the setting that the EC applies.
        /// Colour and ambient effect bytes are read and written at one address and need no entry.
        /// </summary>
        private static readonly Dictionary<byte, (ulong Write, ulong Read)> ECCommands = new Dictionary<byte, (ulong Write, ulong Read)>
        {
            [0x01] = (0xFE0B0B01, 0xFE0B04F8), // thermal mode
            [0x02] = (0xFE0B0B02, 0xFE0B045A), // fan full speed
            [0x03] = (0xFE0B0B03, 0xFE0B06D0), // A-cover LED
            [0x04] = (0xFE0B0B04, 0xFE0B0459), // Fn lock
            [0x05] = (0xFE0B0B05, 0xFE0B045B), // Win key
            [0x07] = (0xFE0B0B0F, 0xFE0B0B0E), // OSD
            [0x0B] = (0xFE0B0B1C, 0xFE0B0B1B), // keyboard light
            [0x0C] = (0xFE0B0B30, 0xFE0B0B31), // keyboard effect
        };

        private static bool IsReachable(ulong address)
        {
            return BuildBOEKernelService.IsServiceCreated && address >= ECWindowBase && address < ECWindowBase + ECWindowSize;
        }

        /// <summary>
        /// Returns the byte at the address, or -1 outside the EC window or without the service.
        /// </summary>
        public static int GetPhysicalRAMByAddress(ulong address, byte mode)
        {
            lock (ECRAM)
            {
                return IsReachable(address) ? ECRAM[address - ECWindowBase] : -1;
            }
        }

        public static bool SetPhysicalRAMByAddress(byte value, ulong address, byte mode)
        {
            lock (ECRAM)
            {
                if (!IsReachable(address))
                {
                    return false;
                }
                ECRAM[address - ECWindowBase] = value;
                if (address == ECWriteFlagAddress && ECCommands.TryGetValue(value, out var setting))
                {
                    ECRAM[setting.Read - ECWindowBase] = ECRAM[setting.Write - ECWindowBase];
                }
                return true;
            }
        }
    }
}
