using System.Drawing;
using System.IO;

namespace TALTANOR.DeviceManagement.Interface
{
    /// <summary>
    /// Interface which represents an TALTANOR Device
    /// </summary>
    public interface IDevice
    {
        /// <summary>
        /// The name of the device
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The drive letter designated to the given device
        /// </summary>
        string DriveLetter { get; }

        /// <summary>
        /// Path to the Data folder on the device
        /// </summary>
        string DataFolderPath { get; }

        /// <summary>
        /// Whether or not this device contains his_index* files
        /// </summary>
        bool IsDortatroDevice { get; }

        /// <summary>
        /// Whether or not this device contains .idx files
        /// </summary>
        bool HasPresetFiles { get; }

        /// <summary>
        /// Whether or not this device is ready to be read from
        /// </summary>
        bool IsReady { get; }

        /// <summary>
        /// A category describing what kind of device this device is
        /// </summary>
        DeviceEnums.TALTANORDeviceTypes Type { get; }


        /// <summary>
        /// The <see cref="DriveType"/> for the given device
        /// </summary>
        DriveType DriveType { get; }


        /// <summary>
        /// The device ID of the given device
        /// </summary>
        string DID { get; }

        /// <summary>
        /// The raw binary serial number of the given device
        /// </summary>
        byte[] DeviceSerial { get; }


        /// <summary>
        /// The name of the bundle the device is currently loaded with
        /// </summary>
        string BundleName { get; }


        /// <summary>
        /// The version of the bundle the device is currently loaded with as represented by the internal device mechanics
        /// </summary>
        [System.Obsolete("Use Version.ToString() instead.")]
        string BuildNumber { get; }


        /// <summary>
        /// The stringified device serial number
        /// </summary>
        [System.Obsolete("Use byte[] DeviceSerial to format the string the way you want.")]
        string SerialNumber { get; }

        /// <summary>
        /// The version of the bundle represented as a System.Version object
        /// </summary>
        System.Version Version { get; }


        /// <summary>
        /// The device image
        /// </summary>
        Image Image { get; }

        /// <summary>
        /// The index for the device's image
        /// </summary>
        int ImageIndex { get; }

        /// <summary>
        /// The alternate index to the device's image
        /// </summary>
        int SelImageIndex { get; }


        /// <summary>
        /// The index for the device's image
        /// </summary>
        int ImageIndex_exp { get; }

        /// <summary>
        /// The alternate index to the device's image
        /// </summary>
        int SelImageIndex_exp { get; }


        /// <summary>
        /// The license read from the device (null when the device has none)
        /// </summary>
        Dortatro.Diagnostics.Products.CLI.ILicenseInfo License { get; }

        /// <summary>
        /// The subscription status last reported for the device
        /// </summary>
        string SubscriptionStatus { get; set; }

        /// <summary>
        /// The free space, in MB, the device needs for an update
        /// </summary>
        int FreeSpaceThresholdMB { get; }

        /// <summary>
        /// Whether the device has at least FreeSpaceThresholdMB free for an update
        /// </summary>
        bool HasEnoughFreeSpace { get; }

        /// <summary>
        /// Initializes and internally caches device information before use, if device is ready
        /// </summary>
        void InitDeviceInfo();

        /// <summary>
        /// Reads a directory specified by `path` on the device
        /// </summary>
        /// <param name="path">the path to the directory to read</param>
        /// <returns>a `DirectoryInfo` object containing the read directory</returns>
        DirectoryInfo ReadDeviceDirectory(string path);
    }
}
