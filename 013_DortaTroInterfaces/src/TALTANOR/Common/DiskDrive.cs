/*
 * Presents a plain drive as a device by wrapping its DriveInfo. Its name and label are taken at
 * construction, while readiness, preset files and free space are read live. Licence-only members
 * answer fixed values: no serial, no licence and a zero threshold.
 */
using System;
using System.IO;
using Dortatro.Diagnostics.Products.CLI;
using TALTANOR.DeviceManagement.Interface;

namespace TALTANOR.Common
{
	/// <summary>
	/// A plain disk (fixed, removable, ...) with no device licence.
	/// </summary>
	public class DiskDrive : DortaTroDeviceInfo, IDevice
	{
		public DiskDrive(DriveInfo driveInfo)
		{
			m_DriveInfo = driveInfo;
			// as the drive is searched for: its name without the trailing separator
			m_driveLetter = driveInfo.Name.TrimEnd(' ', Path.DirectorySeparatorChar);
			m_logicalRoot = string.Empty;
			try
			{
				// Reading the label of a drive that is not ready throws, so it is read only when
				// ready; an IOException leaves the label null.
				if (driveInfo.IsReady)
					m_volumeName = driveInfo.VolumeLabel;
			}
			catch (IOException)
			{
				// not readable now; shown without a label
			}
		}

		public override DeviceEnums.TALTANORDeviceTypes Type
		{
			get { return DeviceEnums.TALTANORDeviceTypes.DiskDrive; }
		}

		public string Name
		{
			// For drive E:\ labelled DATA this gives <E:> DATA; without a label it gives just E:\.
			get { return string.IsNullOrEmpty(m_volumeName) ? m_DriveInfo.Name : String.Format("<{0}> {1}", m_DriveInfo.Name.TrimEnd('\\'), m_volumeName); }
		}

		public string DriveLetter
		{
			get { return m_driveLetter; }
		}

		public string DataFolderPath
		{
			get { return m_DriveInfo.RootDirectory.FullName; }
		}

		public bool IsDortatroDevice
		{
			get { return false; }
		}

		public bool HasPresetFiles
		{
			get
			{
				try
				{
					// Any *.idx file in the root counts as presets; any error while listing
					// answers false.
					return IsReady && m_DriveInfo.RootDirectory.GetFiles("*.idx").Length > 0;
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		public bool IsReady
		{
			get { return m_DriveInfo.IsReady; }
		}

		public DriveType DriveType
		{
			get { return m_DriveInfo.DriveType; }
		}

		public string DID
		{
			get { return m_DID; }
		}

		public byte[] DeviceSerial
		{
			get { return null; }
		}

		public string BundleName
		{
			get { return m_bundleName; }
		}

		public Version Version
		{
			get { return m_versionNumber; }
		}

		public ILicenseInfo License
		{
			get { return null; }
		}

		public string SubscriptionStatus
		{
			get { return m_subscriptionstatus; }
			set { m_subscriptionstatus = value; }
		}

		public int FreeSpaceThresholdMB
		{
			get { return 0; }
		}

		public bool HasEnoughFreeSpace
		{
			// The threshold is 0, so any ready drive passes; the long factors keep larger
			// thresholds from overflowing int.
			get { return IsReady && m_DriveInfo.AvailableFreeSpace >= FreeSpaceThresholdMB * 1024L * 1024L; }
		}

		public void InitDeviceInfo()
		{
			// a plain disk has nothing more to read
		}

		public DirectoryInfo ReadDeviceDirectory(string path)
		{
			if (!IsReady)
				return null;
			// A null or empty path means the drive root; a missing directory returns null.
			if (string.IsNullOrEmpty(path))
				path = DataFolderPath;
			return ReadDirectoryOnDisk(path);
		}
	}
}
