/*
 * Represents one licensed device drive. The constructor derives the drive letter, display name,
 * image, logical root and free-space threshold from the volume label and DeviceSettings, without
 * touching licensing. InitDeviceInfo must then run, after LicenseProvider is assigned. It reads
 * the serial from system.bin, loads and validates the license, and fills DID, serial display,
 * bundle, version and market. Any failure surfaces as DeviceInitException, which
 * DortatroDeviceController turns into a plain disk drive. The IDevice members expose these values,
 * resolve directory paths under the logical root and compare free space with the threshold.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using Dortatro.Diagnostics.Products.CLI;
using SOD.Common;
using TALTANOR.Common;
using TALTANOR.DeviceManagement.Interface;
using TALTANOR.DeviceManagement.Properties;

namespace TALTANOR.DeviceManagement
{
	public class LicensedDevice : DortaTroDeviceInfo, IDevice
	{
		private byte[] _serialNumberBytes;
		private readonly string _volumeName;
		private readonly Image _deviceImage;

		/// <summary>
		/// Fires when subscription status changes
		/// </summary>
		public event EventHandler SubscriptionStatusChanged;

		/// <summary>
		/// Gets or sets the license info for the device
		/// </summary>
		public ILicenseInfo License { get; set; }

		public LicensedDevice(DriveInfo driveInfo)
		{
			m_DriveInfo = driveInfo;

			// An unready drive is never asked for its label.
			string volumeName = m_DriveInfo.IsReady ? m_DriveInfo.VolumeLabel : String.Empty;

			// Trims the root separator and spaces, turning "E:\" into "E:"; DeviceListSearcher
			// relies on this form when it matches removed drives.
			m_driveLetter = driveInfo.Name.TrimEnd(' ','\\');
			if (driveInfo.IsReady && !String.IsNullOrEmpty(driveInfo.VolumeLabel))
			{
				// The base field is set only when a label can be read, while _volumeName below is
				// always assigned.
				m_volumeName = driveInfo.VolumeLabel;
			}

			// assume this is a dortatro device
			_volumeName = volumeName;
			String volLabel = _volumeName;
			// Strips a leading "<drive>" prefix in the form Name produces: for "<E:> SOLUS", '<'
			// is at 0 and '>' at 3, so 5 characters go and "SOLUS" remains.
			if (volLabel.Contains("<") && volLabel.Contains(">"))
				volLabel = volLabel.Remove(volLabel.IndexOf('<'), volLabel.IndexOf('>') + 2);

			// Cuts everything from a "(TM)" found at index 4 or later, so "SOLUS(TM) PRO" becomes
			// "SOLUS".
			if (volLabel.Contains("(TM)"))
				volLabel = volLabel.Remove(volLabel.IndexOf("(TM)", 4));

			Device dev = DeviceSettings.GetDevice(volLabel);
			DeviceType devtype = DeviceSettings.GetDeviceType(volLabel);
			// Both a device entry and a device type must exist. Otherwise the image indexes are 0,
			// the logical root stays null, no image is loaded and FreeSpaceThresholdMB keeps 0.
			if (dev != null && devtype != null)
			{
				m_unselectedImageIndex = dev.unselectedindex;
				m_selectedImageIndex = dev.selectedindex;
				m_logicalRoot = devtype.root;

				_deviceImage = GetImage(dev.image);

				FreeSpaceThresholdMB = dev.minfreespacethresholdmb;
			}
			else
			{
				m_unselectedImageIndex = 0;
				m_selectedImageIndex = 0;
				m_logicalRoot = null;
			}
		}

		/// <summary>
		/// Requires LicenseProvider to be set first, as DortatroDeviceController.AddDevice does;
		/// the steps run in order because reading the license needs the serial bytes.
		/// </summary>
		public void InitDeviceInfo()
		{
			try
			{
                StringBuilder name = new StringBuilder(DriveLetter + "\\");

                // The serial comes from system.bin at the drive root, for example "E:\system.bin";
                // a null result aborts initialisation.
                _serialNumberBytes = LicenseHelpers.GetSerial(Path.Combine(name.ToString(), "system.bin"));

                if (_serialNumberBytes == null)
					throw new Exception(DevMgmt_Resources.Text_Missing_Invalid_SerialNumber);

                LicenseFiles files = new LicenseFiles(m_DriveInfo.Name);
                License = ReadLicense(_serialNumberBytes, files);

				// A license that loaded but is not Valid is rejected in the same way as a missing
				// one.
				if (License == null || License.LicenseStatus != LicenseStatus.Valid)
					throw new AccessViolationException(DevMgmt_Resources.Text_Invalid_License);

				m_DID = License.Build_DID;
				if (String.IsNullOrEmpty(m_DID))
					throw new Exception(DevMgmt_Resources.Text_Invalid_Missing_DID);

				StringBuilder szVINsAsHex = new StringBuilder(255);
                szVINsAsHex.Append(LicenseHelpers.GetLongSerialString(_serialNumberBytes));
                bool retval = true;

				if (!String.IsNullOrEmpty(szVINsAsHex.ToString()) && retval != false)
					m_serialNumberDisplay = szVINsAsHex.ToString();
				else
					throw new Exception(DevMgmt_Resources.Text_SPIF_SerialNumber_Error);

				m_bundleName = License.Bundle;
				m_versionNumber = License.BuildVersion;
				m_countryCode = License.Market;
			}
			catch (DllNotFoundException ex)
			{
				// Every failure, including a missing native library, is rethrown as
				// DeviceInitException with the original as InnerException and Name as DeviceType;
				// the caller shows the InnerException message.
				throw new DeviceInitException("Unable to initialize Dortatro device", ex) { DeviceType = Name};
			}
			catch (Exception ex)
			{
				throw new DeviceInitException("Unable to initialize Dortatro device", ex) { DeviceType = Name };
			}
		}

		private bool IsSmxDevice
		{
			get { return DeviceSettings.IsSMXDevice(_volumeName); }
		}

		private long FreeSpaceInstallExcluded
		{
			get
			{
				long availableDiskSpace = 0;

				// determine disk space available on device for install
				try
				{
					// Any exception or missing value leaves 0, which HasEnoughFreeSpace then
					// compares against the threshold.
					ulong? diskSpaceQueryResult = BundleExtractor.ExtractorInterface.GetAvailableDiskSpaceForInstall(m_DriveInfo.Name);
					if (diskSpaceQueryResult.HasValue)
					{
						// convert back to custom long type
						availableDiskSpace = (long)diskSpaceQueryResult.Value;
					}
				}
				catch
				{
					// assume no space left
				}

				return availableDiskSpace;
			}
		}

		public LicenseProvider LicenseProvider { get; set; }

		#region IDevice Implementation
        
		public string Name
		{
			get
			{
                // Formats as "<E:> LABEL"; the constructor and ReadDeviceDirectory both recognise
                // this leading '<' form.
                return String.Format("<{0}> {1}", m_driveLetter, _volumeName);
			}
		}

		public string DriveLetter
		{
			get
			{
                return m_driveLetter.ToString();
			}
		}

		public string DataFolderPath
		{
			get
			{
                string path = string.Empty;

                // A null logical root concatenates as empty, giving "E:\".
                path = m_driveLetter + m_logicalRoot + Path.DirectorySeparatorChar;
    
                return path;
			}
		}

		/// <summary>
		/// DortatroDeviceController reads this to attempt license initialisation and to file the
		/// device in the licensed list.
		/// </summary>
		public bool IsDortatroDevice
		{
			get
			{
				return true;
			}
		}

		public bool HasPresetFiles
		{
			get
			{
				return false;
			}
		}

		public bool IsReady
		{
			get
			{
                return m_DriveInfo.IsReady;
			}
		}

        public DriveType DriveType
        {
            get
            {
                return m_DriveInfo.DriveType;
            }
        }

		public DirectoryInfo ReadDeviceDirectory(string path)
		{
			if (!IsReady)
				return null; // we dont support a null directoryview

			// if the path is empty, lets assume its the device root
			if (string.IsNullOrEmpty(path))
				path = m_driveLetter + m_logicalRoot + Path.DirectorySeparatorChar;

            // Paths are resolved in this order. A path starting with the separator gets only the
            // logical root prefixed, and a path already under drive letter plus logical root is
            // used as given. A Name-style "<...>" path maps to the root without a trailing
            // separator, and anything else throws AccessViolationException.
            string newPath;
            //if the path is relative like "\progra~1\dortatro\solus" then prefix it with the logical root
            if (path.StartsWith("\\"))
            {
                newPath = path.Insert(0, m_logicalRoot);
                return ReadDirectoryOnDisk(newPath);
            }

            if (path.StartsWith(m_driveLetter + m_logicalRoot))
            {
                newPath = path;
                return ReadDirectoryOnDisk(newPath);
            }

            if (path.StartsWith("<"))
                return ReadDirectoryOnDisk(DriveLetter + m_logicalRoot);


            throw new AccessViolationException(path + " is inaccessible");
        }

		public string BundleName
		{
			get
			{
				return m_bundleName;
			}
		}

		public Version Version
		{
			get
			{
				return m_versionNumber;
			}
		}


		public string SubscriptionStatus
		{
			get { return m_subscriptionstatus; }
			set
			{
				try
				{
					// Subscribers are notified only on a change and before the field is updated,
					// so a handler that reads SubscriptionStatus still sees the old value; handler
					// exceptions are logged and the finally block stores the new value regardless.
					if (m_subscriptionstatus != value)
					{
						if (SubscriptionStatusChanged != null)
							SubscriptionStatusChanged(this, new DeviceEventArgs(value));
					}
				}
				catch (Exception ex)
				{
					Logger.WriteLine(String.Format("Exception thrown while saving the subscription status of {0}: {1}",
						value, ex.Message));
				}
				finally
				{
					m_subscriptionstatus = value;
				}
			}
		}

        public Image DeviceImage
        {
            get
            {
                return _deviceImage;
            }
        }

		public int UnselectedImageIndex
		{
			get { return m_unselectedImageIndex; }
		}

		public int SelectedImageIndex
		{
			get { return m_selectedImageIndex; }
		}

		public string DID
		{
			get { return m_DID; }
		}

		public byte[] DeviceSerial
		{
			get { return _serialNumberBytes; }
		}

		public int FreeSpaceThresholdMB { get; private set; }

		public bool HasEnoughFreeSpace
		{
			// 1024L makes the product long, so a threshold of 500 MB compares against 524,288,000
			// bytes without int overflow.
			get { return FreeSpaceInstallExcluded >= (FreeSpaceThresholdMB * 1024L * 1024L); }
		}

		#endregion

		#region Private Members

		/// <summary>
		/// Returns an image based on image name
		/// </summary>
		/// <param name="imageName">the configured image name</param>
		/// <returns>the matching image, or null if unknown</returns>
        private static Image GetImage(string imageName)
        {
            Image retval = null;
            // Matching ignores case through ToLower, and an unrecognised name leaves DeviceImage
            // null.
            switch (imageName.ToLower())
            {
                case "ethos_icon_16x16":
                    retval = DevMgmt_Resources.Ethos_Icon_16x16;
                    break;
                case "modis_icon_16x16":
                    retval = DevMgmt_Resources.Modis_Icon_16x16;
                    break;
				case "microscan_icon_16x16":
					retval = DevMgmt_Resources.Microscan_Icon_16x16;
					break;
                case "solus_icon_16x16":
                    retval = DevMgmt_Resources.Solus_Icon_16x16;
                    break;
                case "solus_pro_icon_16x16":
                    retval = DevMgmt_Resources.Solus_pro_Icon_16x16;
                    break;
                case "vantage_icon_16x16":
                    retval = DevMgmt_Resources.Vantage_Icon_16x16;
                    break;
            }
            return retval;
        }
		#endregion Private data

        private ILicenseInfo ReadLicense(byte[] serial, LicenseFiles licenseFiles)
        {
            ILicense device = null;
            ILicenseInfo depInfo = null;

            try
            {
                // Uses the trial overload for licenses that IsPreL2026License reports, and
                // otherwise the overload that also takes the build file.
                if (licenseFiles.IsPreL2026License())
                    device = LicenseProvider.LoadLicense(serial, licenseFiles.License, NagIdentifier.OnTrial);
                else
                    device = LicenseProvider.LoadLicense(serial, licenseFiles.License, licenseFiles.BuildFile, null);

                depInfo = new LicenseInfo(device);
            }
            finally
            {
                // The loaded license is released in finally whether or not LicenseInfo was built;
                // an exception from LoadLicense propagates to InitDeviceInfo, which wraps it.
                if (LicenseProvider != null && device != null)
                    LicenseProvider.DisposeLicense(device);
            }

            return depInfo;
        }
	}
}
