using System;
using System.Drawing;
using System.IO;
using TALTANOR.DeviceManagement.Interface;

namespace TALTANOR.Common
{
	/// <summary>
	/// Base for devices on a drive: the drive and the details read from the device, and the
	/// device members that follow from them.
	/// </summary>
	public abstract class DortaTroDeviceInfo
	{
		protected DriveInfo m_DriveInfo;
		protected string m_driveLetter;
		protected string m_volumeName;
		protected string m_logicalRoot;
		protected int m_unselectedImageIndex;
		protected int m_selectedImageIndex;
		protected Image m_image;
		protected string m_DID;
		protected string m_serialNumberDisplay;
		protected string m_bundleName;
		protected Version m_versionNumber;
		protected string m_countryCode;
		protected string m_subscriptionstatus;

		public virtual DeviceEnums.TALTANORDeviceTypes Type
		{
			get { return DeviceEnums.TALTANORDeviceTypes.DortatroDevice; }
		}

		[Obsolete("Use Version.ToString() instead.")]
		public string BuildNumber
		{
			get { return m_versionNumber == null ? string.Empty : m_versionNumber.ToString(); }
		}

		[Obsolete("Use byte[] DeviceSerial to format the string the way you want.")]
		public string SerialNumber
		{
			get { return m_serialNumberDisplay; }
		}

		public Image Image
		{
			get { return m_image; }
		}

		public int ImageIndex
		{
			get { return m_unselectedImageIndex; }
		}

		public int SelImageIndex
		{
			get { return m_selectedImageIndex; }
		}

		public int ImageIndex_exp
		{
			get { return m_unselectedImageIndex; }
		}

		public int SelImageIndex_exp
		{
			get { return m_selectedImageIndex; }
		}

		/// <summary>
		/// Returns the directory at the path, or null if it does not exist.
		/// </summary>
		protected DirectoryInfo ReadDirectoryOnDisk(string path)
		{
			DirectoryInfo directory = new DirectoryInfo(path);
			return directory.Exists ? directory : null;
		}
	}
}
