using System;
using System.IO;
using Dortatro.Diagnostics.Products.CLI;

namespace SubscriptionUpgrade
{
    internal static class Utilities
    {
        /// <summary>
        /// The serial number in the device's system.bin, or null when it cannot be read or its
        /// checksum is wrong.
        /// </summary>
        public static byte[] GetSerial(string drive)
        {
            if (!Directory.Exists(drive))
                return null;
            foreach (string file in Directory.GetFiles(drive))
            {
                if (string.Equals(Path.GetFileName(file), "system.bin", StringComparison.OrdinalIgnoreCase))
                    return LicenseHelpers.GetSerial(file);
            }
            return null;
        }

        /// <summary>
        /// The serial as 24 hex digits; empty for no serial.
        /// </summary>
        public static string DeviceSerialByteToString(byte[] serial)
        {
            return serial == null ? string.Empty : BitConverter.ToString(serial).Replace("-", string.Empty);
        }

        /// <summary>
        /// True when the package is on disk with the expected size.
        /// </summary>
        public static bool IsPackageDownloaded(string file, long size)
        {
            return File.Exists(file) && new FileInfo(file).Length == size;
        }
    }
}
