using System;

namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// DortaTro Peripheral device object.
	/// </summary>
	[Obsolete("[June2013]: Deprecated, no longer need. See IDortaTroDevice instead.")]
	public class DortaTroDevice
	{
		#region Private Attributes

		/// <summary>
		/// Device name of DortaTro Peripheral device.
		/// </summary>
		private string m_deviceName = null;

		/// <summary>
		/// Device Type of DortaTro Peripheral device.
		/// </summary>
		private PeripheralDeviceType m_deviceType;

		/// <summary>
		/// Device Description name of DortaTro Peripheral device.
		/// </summary>
		private string m_description = null;

		/// <summary>
		/// Device Service Type name of DortaTro Peripheral device.
		/// </summary>
		private string m_serviceType = null;

		/// <summary>
		/// Device's address (MAC or IP Address).
		/// </summary>
		private string m_deviceAddress = null;

		/// <summary>
		/// Device's connection Type.
		/// </summary>
		private ConnectionType m_connectionType = ConnectionType.USB;

		/// <summary>
		/// Index of the COM port.
		/// </summary>
		private int m_comPortIndex;

		#endregion Private Attributes

		#region Public Methods

		/// <summary>
		/// Device name of this peripheral. This will be the display name in UI.
		/// The value should be used as a hash key to represent each peripheral device.
		/// </summary>
		public string DeviceName
		{
			// The summary calls this a hash key, yet nothing here enforces uniqueness or stops it
			// being null.
			get
			{
				return m_deviceName;
			}
			set
			{
				m_deviceName = value;
			}
		}

		/// <summary>
		/// Description of this peripheral computer.
		/// </summary>
		public string Description
		{
			get
			{
				return m_description;
			}
			set
			{
				m_description = value;
			}
		}

		/// <summary>
		/// IP Address / MAC address of this peripheral device.
		/// That is the device's address.
		/// </summary>
		public string DeviceAddress
		{
			get
			{
				return m_deviceAddress;
			}
			set
			{
				m_deviceAddress = value;
			}
		}

		/// <summary>
		/// Service Type of a Peripheral device.
		/// This is the service offered by the peripheral device.
		/// </summary>
		public string ServiceType
		{
			get
			{
				return m_serviceType;
			}
			set
			{
				m_serviceType = value;
			}
		}

		/// <summary>
		/// Connection Type, could be USB or BlueTooth at this moment.
		/// Windows Mobile Platform could see device as COM Ports, USB and maybe LAN if
		/// Microsoft Active Sync is installed.
		/// </summary>
		public ConnectionType ConnectType
		{
			get
			{
				return m_connectionType;
			}
			// Defaults to USB, the field initializer, unless it is set.
			set
			{
				m_connectionType = value;
			}
		}

		/// <summary>
		/// Device Type of DortaTro Peripheral device.
		/// </summary>
		public PeripheralDeviceType DeviceType
		{
			get
			{
				return m_deviceType;
			}
			set
			{
				m_deviceType = value;
			}
		}

		/// <summary>
		/// Numeric identifier for COM port index.
		/// If the device uses COM port to connect to the Windows Mobile Tablet,
		/// that is, the peripheral share the same connection to multiple Windows Mobile
		/// applications, the value should be in the range
		/// of [1 .. 8], in this case, the communication PC will look for a free device's COM port
		/// to establish communication. Otherwise [-1, 9 .. 255], in this case, the communication
		/// PC will connect to the specified COM Port.
		/// </summary>
		public int COMPortIndex
		{
			// The documented ranges are not checked; any int is stored, including 0, which is also
			// the default value.
			get
			{
				return m_comPortIndex;
			}
			set
			{
				m_comPortIndex = value;
			}
		}

		#endregion Public Methods
	}
}
