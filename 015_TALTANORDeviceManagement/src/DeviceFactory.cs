using TALTANOR.DeviceManagement.Interface;
using TALTANOR.Common;
using System.IO;

namespace TALTANOR.DeviceManagement
{
    /// <summary>
    /// CreateDevice decides the device class, while CreateDiskDrive always gives a plain disk
    /// drive.
    /// </summary>
    class DeviceFactory
    {
        /// <summary>
        /// Creates a licensed dortatro device if the given drive is a licensed device.  Otherwise a disk 
        /// drive is returned.
        /// </summary>
        /// <param name="driveInfo">the drive details</param>
        /// <returns>an IDevice</returns>
        public static IDevice CreateDevice(DriveInfo driveInfo)
        {
            // IsReady is tested first because reading VolumeLabel on a drive without media throws
            // IOException.
            if (driveInfo.IsReady && DeviceSettings.IsDortaTroDevice(driveInfo.VolumeLabel))
            {
                return new LicensedDevice(driveInfo);
            }
            
            return CreateDiskDrive(driveInfo);
        }

        /// <summary>
        /// Creates a disk drive for the given drive letter.
        /// </summary>
        /// <param name="driveLetter">the drive letter</param>
        /// <returns>an IDevice</returns>
        public static IDevice CreateDiskDrive(string driveLetter)
        {
            // Takes a letter without a separator, so "E:" becomes "E:\".
            return CreateDiskDrive(new DriveInfo(driveLetter + Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// Creates a disk instance drive.
        /// </summary>
        /// <param name="driveInfo">the drive details</param>
        /// <returns>an IDevice</returns>
        public static IDevice CreateDiskDrive(DriveInfo driveInfo)
        {
            return new DiskDrive(driveInfo);
        }
    }
}
