/*
 * Implements the device interface over a plain folder, so the update service can be tested against
 * a scratch directory instead of real hardware. The constructor fixes the name, the market and a
 * licence object whose DID is built from the market. Most properties return constants, while
 * IsReady, DeviceSerial and ReadDeviceDirectory look at the folder again on every call. InitCount
 * counts InitDeviceInfo calls, so a test can see how often the service initialised the device.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using Dortatro.Diagnostics.Products.CLI;
using TALTANOR.DeviceManagement.Interface;

namespace UpdateTests
{
    /// <summary>
    /// A device as the update service sees it, kept in a scratch folder. Its licence information
    /// is given (the licence library refuses to load licences here: CLI.dll is not signed).
    /// </summary>
    [Serializable]
    public class FolderDevice : IDevice
    {
        private readonly string folder;
        /// <summary>
        /// Not carried through serialization: a deserialized copy has this field null, so License
        /// returns null and DID cannot be read on it; only the instance built by the constructor
        /// has a licence.
        /// </summary>
        [NonSerialized] private ILicenseInfo license;

        public FolderDevice(string folder, string name, string market)
        {
            this.folder = folder;
            Name = name;
            // GetUninitializedObject creates the LicenseInfo without running any of its
            // constructors, so every field starts at null or zero until set below.
            LicenseInfo info = (LicenseInfo)FormatterServices.GetUninitializedObject(typeof(LicenseInfo));
            info.Market = market;
            // For market "US" this gives "DEVICE-US-5.2.0", whose version matches BuildNumber and
            // Version.
            info.Build_DID = "DEVICE-" + market + "-5.2.0";
            license = info;
            InitCount = 0;
        }

        public int InitCount { get; private set; }
        public string Name { get; private set; }
        public string DriveLetter { get { return folder; } }
        public string DataFolderPath { get { return folder; } }
        public bool IsDortatroDevice { get { return true; } }
        public bool HasPresetFiles { get { return false; } }
        /// <summary>
        /// Checked on each read, so deleting the folder makes the device report not ready.
        /// </summary>
        public bool IsReady { get { return Directory.Exists(folder); } }
        public DeviceEnums.TALTANORDeviceTypes Type { get { return DeviceEnums.TALTANORDeviceTypes.DortatroDevice; } }
        public DriveType DriveType { get { return DriveType.Removable; } }
        public string DID { get { return license.Build_DID; } }
        /// <summary>
        /// Reads system.bin from the folder on each access, so a test can change the serial by
        /// rewriting that file.
        /// </summary>
        public byte[] DeviceSerial { get { return Dortatro.Diagnostics.Products.CLI.LicenseHelpers.GetSerial(Path.Combine(folder, "system.bin")); } }
        public string BundleName { get { return string.Empty; } }
        public string BuildNumber { get { return "5.2.0"; } }
        public string SerialNumber { get { return string.Empty; } }
        public Version Version { get { return new Version(5, 2, 0); } }
        public Image Image { get { return null; } }
        public int ImageIndex { get { return 0; } }
        public int SelImageIndex { get { return 0; } }
        public int ImageIndex_exp { get { return 0; } }
        public int SelImageIndex_exp { get { return 0; } }
        public ILicenseInfo License { get { return license; } }
        public string SubscriptionStatus { get; set; }
        public int FreeSpaceThresholdMB { get { return 10; } }
        public bool HasEnoughFreeSpace { get { return true; } }
        public void InitDeviceInfo() { InitCount++; }
        /// <summary>
        /// Relative paths resolve inside the scratch folder, the same root that DriveLetter and
        /// DataFolderPath report.
        /// </summary>
        public DirectoryInfo ReadDeviceDirectory(string path) { return new DirectoryInfo(Path.Combine(folder, path)); }
    }
}
