using System;
using System.Collections.Generic;
using System.Text;

namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// Detailed Information of a peripheral device.
	/// </summary>
	[Obsolete("[July2013]: Deprecated, no longer need. See DortaTroDevice instead.")]
	public class PeripheralDevice : ICloneable
	{
		#region Public Methods

		/// <summary>
		/// Unique device name of this peripheral device.
		/// </summary>
		public string DeviceName
		{
			get;
			set;
		}


		/// <summary>
		/// Hardware type information for this peripheral device.
		/// </summary>
		public HardwareType HardwareType
		{
			get;
			set;
		}

		/// <summary>
		/// Device Description.
		/// </summary>
		public string Description
		{
			get;
			set;
		}

		/// <summary>
		/// IPAddress if connection type is USB, MacAddress if connection
		/// type is bluetooth.
		/// </summary>
		public string DeviceAddress
		{
			get;
			set;
		}

		/// <summary>
		/// Device address needed by the bluetooth API.
		/// This device address will be in long decimal.
		/// Note: This property will ONLY be used if the connection type is BlueTooth.
		/// </summary>
		public long BluetoothDeviceAddress
		{
			// Held as a number apart from the DeviceAddress string; nothing here keeps the two
			// values in step.
			get;
			set;
		}

		/// <summary>
		/// Current Status of the device.
		/// </summary>
		public ConnectivityStatus ConnectivityStatus
		{
			get;
			set;
		}

		/// <summary>
		/// Connection Type between tablet and the peripheral device.
		/// </summary>
		public ConnectionType ConnectionType
		{
			get;
			set;
		}

		/// <summary>
		/// Override ToString() method for debugging purpose.
		/// </summary>
		/// <returns>Print debug information.</returns>
		public override string ToString()
		{
			// Null strings are written as "name=null" so the output still shows which fields were
			// unset, while the enum fields are always written by name.
			string retString = string.Empty;
			StringBuilder strBuilder = new StringBuilder();
			if (DeviceName != null)
			{
				strBuilder.Append("DeviceName=");
				strBuilder.Append(DeviceName);
			}
			else
			{
				strBuilder.Append("DeviceName=null");
			}
			strBuilder.Append(", ");
			if (DeviceAddress != null)
			{
				strBuilder.Append("DeviceAddress=");
				strBuilder.Append(DeviceAddress);
			}
			else
			{
				strBuilder.Append("DeviceAddress=null");
			}
			strBuilder.Append(", ");
			strBuilder.Append("DeviceType=");
			// Enum ToString gives the member name, or the bare number for a value with no defined
			// member.
			strBuilder.Append(HardwareType.ToString());
			strBuilder.Append(", ");
			strBuilder.Append("ConnectionType=");
			strBuilder.Append(ConnectionType.ToString());
			strBuilder.Append(", ");
			strBuilder.Append("ConnectionStatus=");
			strBuilder.Append(ConnectivityStatus.ToString());
			strBuilder.Append(", ");
			if (Description != null)
			{
				strBuilder.Append("Description=");
				strBuilder.Append(Description);
			}
			else
			{
				strBuilder.Append("Description=null");
			}
			retString = strBuilder.ToString();
			return retString;
		}

		/// <summary>
		/// Clone a Peripheral Device.
		/// </summary>
		/// <returns>Cloned of this peripheral device object.</returns>
		public PeripheralDevice Clone()
		{
			// A member-by-member copy; the strings are shared references, which is harmless
			// because strings are immutable, and the value-type fields are copied outright.
			PeripheralDevice device = new PeripheralDevice();
			device.DeviceName = this.DeviceName;
			device.HardwareType = this.HardwareType;
			device.Description = this.Description;
			device.DeviceAddress = this.DeviceAddress;
			device.BluetoothDeviceAddress = this.BluetoothDeviceAddress;
			device.ConnectivityStatus = this.ConnectivityStatus;
			device.ConnectionType = this.ConnectionType;
			return device;
		}

		#region ICloneable Members

		/// <summary>
		/// Clone a Peripheral Device.
		/// </summary>
		/// <returns>Cloned of this peripheral device object.</returns>
		object ICloneable.Clone()
		{
			// The explicit ICloneable implementation forwards to the typed Clone, so both paths
			// give the same copy.
			return this.Clone();
		}

		#endregion ICloneable Members

		/// <summary>
		/// Clone a list of device.
		/// </summary>
		/// <param name="devices">
		/// A list of device to be cloned
		/// </param>
		/// <returns>
		/// Returned a cloned list of peripheral device.
		/// </returns>
		public static List<PeripheralDevice> CloneList(IList<PeripheralDevice> devices)
		{
			// A null input gives a null result, not an empty list, so callers must check for null.
			List<PeripheralDevice> devicesCloned = null;
			if (devices != null)
			{
				devicesCloned = new List<PeripheralDevice>();
				foreach (PeripheralDevice pd in devices)
				{
					// A null element in the list throws a NullReferenceException here, because
					// Clone is called on each item.
					devicesCloned.Add(pd.Clone());
				}
			}
			return devicesCloned;
		}

		#endregion Public Methods
	}
}
