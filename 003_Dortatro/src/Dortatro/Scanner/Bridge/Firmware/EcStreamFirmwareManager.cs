using BradaVio.Interfaces.ActionSelectionSMK;
using BradaVio.Interfaces.Scanner;
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Reflection;

namespace DortaTro.Scanner.Bridge.Firmware
{
    /// <summary>
    /// Singleton wrapper around the interface box's support interface; Init must run before
    /// GetInstance, and every Init call replaces the previous instance.
    /// </summary>
    public class EcStreamFirmwareManager
    {
        public event EventHandler FirmwareDownloadStarted;
        public event EventHandler FirmwareDownloadFinished;
        public event EventHandler<FirmwareUpdateEventArgs> FirmwareDownloadUpdate;

        public string FirmwareFolder { get { return firmwareFolder; } }

        private const string FIRMWARE_VERSION_FILENAME = "firmwareVersion.txt";
        private static EcStreamFirmwareManager instance;
        private string firmwareFolder;
        private IEcStreamSupport ecStreamSupportInterface;

        /// <summary>
        /// EcStream Hardware Manager constructor.
        /// </summary>
        /// <param name="assmkInterface"></param>
        private EcStreamFirmwareManager(IAssmk assmkInterface)
        {
            assmkInterface.GetSsmSupportInterface(out ecStreamSupportInterface);

            string dllPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The trailing separator is kept, so FirmwareVersionPath ends up with a doubled
            // separator, which Windows path handling accepts.
            firmwareFolder = Path.Combine(dllPath, @"Firmware\");
        }

        /// <summary>
        /// Initialise EcStream firmware update manager.
        /// </summary>
        /// <param name="assmkInterface"></param>
        public static void Init(IAssmk assmkInterface)
        {
            instance = new EcStreamFirmwareManager(assmkInterface);
        }

        /// <summary>
        /// Get the current instance of the EcStream Firmware Update Manager
        /// </summary>
        /// <returns></returns>
        internal static EcStreamFirmwareManager GetInstance()
        {
            if (instance == null)
            {
                throw new Exception("Trying to get instance of EcStreamHardware class failed. You must call EcStreamHardware.Init first");
            }

            return instance;
        }

        /// <summary>
        /// Get EcStream version information.
        /// </summary>
        /// <returns></returns>
        public EcStreamVersionInformation[] GetVersionInformation()
        {
            int count = ecStreamSupportInterface.VersionInfoGetComponentCount();
            EcStreamVersionInformation[] versionInfo = new EcStreamVersionInformation[count];
            // One buffer of 128 characters is reused for both name and version; each call
            // overwrites it, so the string is copied out by ToString before the next call.
            StringBuilder componentName = new StringBuilder(128);
            for (int i = 0; i < count; i++)
            {
                ecStreamSupportInterface.VersionInfoGetComponentName(i, componentName, 128);
                string name = componentName.ToString();
                ecStreamSupportInterface.VersionInfoGetComponentVersion(i, componentName, 128);
                string version = componentName.ToString();
                // Only the two "Board" components are rewritten; every other component's version
                // string passes through unchanged.
                version = DreadfulVersionInfoModificationHack(name, version);
                versionInfo[i] = new EcStreamVersionInformation(name, version);
            }

            return versionInfo;
        }

        /// <summary>
        /// Ensures the EcStream firmware versions adhere to the expected form.
        /// </summary>
        /// <param name="componentName"></param>
        /// <param name="versionString"></param>
        /// <returns></returns>
        private string DreadfulVersionInfoModificationHack(string componentName, string versionString)
        {
            switch (componentName)
            {
                case "Board Fabrication":
                    // Keeps the low four bits only, e.g. "35" (0x23) becomes "3".
                    versionString = BitwiseMaskVersionString(versionString, 0x0f);
                    break;
                case "Board Assembly":
                    {
                        // Keeps the low five bits, e.g. "35" (0x23) becomes "3" and "50" (0x32)
                        // becomes "18".
                        versionString = BitwiseMaskVersionString(versionString, 0x1f);
                        break;
                    }
            }

            return versionString;
        }

        /// <summary>
        /// Masks the version string with the provided bitmask and returns the 
        /// number value as a text string.
        /// </summary>
        /// <param name="versionString"></param>
        /// <param name="mask"></param>
        /// <returns></returns>
        private string BitwiseMaskVersionString(string versionString, int mask)
        {
            int versionValue = 0;

            // Non-numeric version strings are returned untouched rather than masked.
            if (Int32.TryParse(versionString, out versionValue))
            {
                // Mask off the board identifier leaving the revision
                versionValue = versionValue & mask;

                // overwrite the version string with new number
                versionString = versionValue.ToString();
            }

            return versionString;
        }

        /// <summary>
        /// Get path to EcStream firmware version number file.
        /// </summary>
        private string FirmwareVersionPath
        {
            get
            {
                return firmwareFolder + Path.DirectorySeparatorChar + FIRMWARE_VERSION_FILENAME;
            }
        }

        /// <summary>
        /// Read firmware version number from disk.
        /// </summary>
        /// <returns></returns>
        private string ReadFirmwareVersionFromVersionFile()
        {
            // Stays null when the file is missing or unreadable, so the comparison in
            // FirmwareNeedsUpdating then reports that an update is needed.
            string firmwareVersion = null;

            try
            {
                if (File.Exists(FirmwareVersionPath))
                {
                    StreamReader sr = File.OpenText(FirmwareVersionPath);
                    firmwareVersion = sr.ReadLine();
                    sr.Close();
                }
            }
            catch
            {
                // Ignore...this is not mission critical.
            }

            return firmwareVersion;
        }

        /// <summary>
        /// Write firmware version to disk.
        /// </summary>
        /// <param name="firmwareVersion"></param>
        private void WriteFirmwareVersionToVersionFile(string firmwareVersion)
        {
            try
            {
                // If the file exists we need to remove the read only attribute for this file to be replaced on next update
                if (File.Exists(FirmwareVersionPath))
                {
                    FileInfo fileInfo = new FileInfo(FirmwareVersionPath);
                    if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        fileInfo.Attributes = fileInfo.Attributes & ~FileAttributes.ReadOnly;
                    }
                }

                // CreateText truncates any existing file, so the file only ever holds the last
                // written version line.
                StreamWriter sw = File.CreateText(FirmwareVersionPath);
                sw.WriteLine(firmwareVersion);
                sw.Close();
            }
            catch
            {
                // Ignore...this is not mission critical.
            }
        }

        /// <summary>
        /// Get version information as a string
        /// </summary>
        /// <returns></returns>
        private string GetVersionInformationString()
        {
            string versionInformationString = string.Empty;

            EcStreamVersionInformation[] versionInformation = GetVersionInformation();
            foreach (EcStreamVersionInformation versionInfo in versionInformation)
            {
                // Board components are excluded so hardware revisions do not affect the comparison
                // with the stored firmware version.
                if (versionInfo.ComponentName.StartsWith("Board") == false)
                {
                    // Builds for example "Boot:1.2\tApp:3.4\t" with a trailing tab; this exact
                    // text is what gets stored and compared later.
                    versionInformationString += versionInfo.ComponentName + ':' + versionInfo.VersionString + '\t';
                }
            }

            return versionInformationString;
        }

        /// <summary>
        /// Poll for EcStream to determine if firmware updates are needed.
        /// </summary>
        /// <returns>True if firmware download and update is necessary, false if not.</returns>
        public bool FirmwareNeedsUpdating()
        {
            string firmwareVersion = GetVersionInformationString();
            // No components reported is taken to mean that no box is attached.
            if (String.IsNullOrEmpty(firmwareVersion))
            {
                throw new EcStreamNotConnectedException();
            }

            string firmwareVersionInPackage = ReadFirmwareVersionFromVersionFile();

            // Exact string comparison against the saved list, so any difference in order, wording
            // or the trailing tab counts as needing an update.
            if (firmwareVersion.CompareTo(firmwareVersionInPackage) != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Delegate update method to handle updating firmware progress.
        /// </summary>
        /// <param name="progressValue"></param>
        /// <param name="text"></param>
        /// <param name="filename"></param>
        private void UpdateProgress(int progressValue, string text, string filename)
        {
            if (FirmwareDownloadUpdate != null)
            {
                FirmwareDownloadUpdate(this, new FirmwareUpdateEventArgs(progressValue, text, filename));
            }
        }

        /// <summary>
        /// Get firmware download flags
        /// </summary>
        /// <returns></returns>
        public SsmFirmwareDownloadFlags GetSSMFirmwareStatus()
        {
            return ecStreamSupportInterface.GetSSMFirmwareStatus();
        }


        /// <summary>
        /// Restore firmware on EcStream package.
        /// NOTE: restore firmware will use the currently loaded firmware.
        /// </summary>
        /// <returns>True if restore successful, false if not</returns>
        public bool RestoreFirmware()
        {
            if (FirmwareDownloadStarted != null)
            {
                FirmwareDownloadStarted(this, EventArgs.Empty);
            }
            bool restoreSuccessful = false;
            UpdateDownloadProgressCallback updateCallback = new UpdateDownloadProgressCallback(UpdateProgress);
            // Mode 2 restores the firmware; DownloadFirmware passes 0. A return value of zero
            // means success.
            uint returnValue = ecStreamSupportInterface.DoSoftwareUpdate(updateCallback, FirmwareFolder, 2);
            if (returnValue == 0)
            {
                restoreSuccessful = true;

                // Allow application to display finished prior to reboot
                Thread.Sleep(1000);

                // Overwrite the firmware version file with empty string since firmware has been reloaded
                WriteFirmwareVersionToVersionFile(string.Empty);
            }

            if (FirmwareDownloadFinished != null)
            {
                FirmwareDownloadFinished(this, EventArgs.Empty);
            }

            return restoreSuccessful;
        }

        /// <summary>
        /// Download firmware to EcStream package.
        /// </summary>
        /// <returns>True if firmware download successful, false if not</returns>
        public bool DownloadFirmware()
        {
            if (FirmwareDownloadStarted != null)
            {
                FirmwareDownloadStarted(this, EventArgs.Empty);
            }
            bool isSuccessful = false;

            UpdateDownloadProgressCallback updateCallback = new UpdateDownloadProgressCallback(UpdateProgress);
            uint returnValue = ecStreamSupportInterface.DoSoftwareUpdate(updateCallback, FirmwareFolder, 0);
            if (returnValue == 0)
            {
                isSuccessful = true;

                // Allow application to display finished prior to reboot
                Thread.Sleep(1000);

                // Reads the versions back from the box after flashing, so the file records what is
                // actually installed.
                string versionInformationString = GetVersionInformationString();
                WriteFirmwareVersionToVersionFile(versionInformationString);
            }

            if (FirmwareDownloadFinished != null)
            {
                FirmwareDownloadFinished(this, EventArgs.Empty);
            }

            return isSuccessful;
        }
    }
}
