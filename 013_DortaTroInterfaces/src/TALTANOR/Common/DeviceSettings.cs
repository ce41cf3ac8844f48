using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace TALTANOR.Common
{
	/// <summary>
	/// One known device, found by its volume label.
	/// </summary>
	public class Device
	{
		[XmlAttribute] public string label;
		[XmlAttribute] public string type;
		[XmlAttribute] public int unselectedindex;
		[XmlAttribute] public int selectedindex;
		[XmlAttribute] public string image;
		[XmlAttribute] public int minfreespacethresholdmb;
	}

	/// <summary>
	/// A kind of device: where its data starts on the drive and which family it belongs to.
	/// </summary>
	public class DeviceType
	{
		[XmlAttribute] public string name;
		[XmlAttribute] public string root;
		[XmlAttribute] public bool smx;
		[XmlAttribute] public bool microscan;
	}

	/// <summary>
	/// The known devices and device types, as listed in TALTANORDeviceSettings.dat (an XML file
	/// beside the application; the installer picks the market's copy).
	/// </summary>
	[XmlRoot("DeviceSettings")]
	public class DeviceSettings
	{
		public const string FileName = "TALTANORDeviceSettings.dat";

		[XmlElement("DeviceType")] public List<DeviceType> DeviceTypes = new List<DeviceType>();
		[XmlElement("Device")] public List<Device> Devices = new List<Device>();

		private static DeviceSettings settings;

		/// <summary>
		/// The settings file in use: the application folder's, else the one beside this assembly.
		/// </summary>
		public static string SettingsFile
		{
			get
			{
				string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
				if (File.Exists(file))
					return file;
				return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), FileName);
			}
		}

		private static DeviceSettings Settings
		{
			get
			{
				if (settings == null)
				{
					try
					{
						using (FileStream stream = File.OpenRead(SettingsFile))
							settings = (DeviceSettings)new XmlSerializer(typeof(DeviceSettings)).Deserialize(stream);
					}
					catch (Exception ex)
					{
						Logger.WriteLine("DeviceSettings: unable to read " + SettingsFile + ": " + ex.Message);
						settings = new DeviceSettings();
					}
				}
				return settings;
			}
		}

		// A label as the device shows it: without a leading "<drive>" and without "(TM)".
		private static string CleanLabel(string label)
		{
			if (label == null)
				return string.Empty;
			if (label.StartsWith("<") && label.Contains(">"))
				label = label.Substring(label.IndexOf('>') + 1);
			// Mono reports a drive's mount point as its label: the label is its last folder name
			if (label.Contains("/"))
				label = label.Substring(label.TrimEnd('/').LastIndexOf('/') + 1).TrimEnd('/');
			return label.Replace("(TM)", string.Empty).Trim();
		}

		public static Device GetDevice(string label)
		{
			string clean = CleanLabel(label);
			return Settings.Devices.Find(d => string.Equals(d.label, clean, StringComparison.OrdinalIgnoreCase));
		}

		public static DeviceType GetDeviceType(string label)
		{
			Device device = GetDevice(label);
			if (device == null)
				return null;
			return Settings.DeviceTypes.Find(t => string.Equals(t.name, device.type, StringComparison.OrdinalIgnoreCase));
		}

		public static bool IsDortaTroDevice(string label)
		{
			return GetDevice(label) != null;
		}

		public static bool IsDortaTroDevice(DriveInfo drive)
		{
			try
			{
				return drive.IsReady && IsDortaTroDevice(drive.VolumeLabel);
			}
			catch (IOException)
			{
				return false;
			}
		}

		public static bool IsSMXDevice(string label)
		{
			DeviceType type = GetDeviceType(label);
			return type != null && type.smx;
		}

		public static bool IsMicroscanDevice(string label)
		{
			DeviceType type = GetDeviceType(label);
			return type != null && type.microscan;
		}
	}
}
