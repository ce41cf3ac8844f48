/*
 * A peripheral device: name, description, string and Bluetooth addresses, connection and device
 * type, category, Bluetooth capability, COM port index, connectivity status and display order.
 */
using System;
using DortaTro.Interfaces.Infrastructure;

namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// ICloneable.Clone returns object, so callers must cast the copy back to IPeripheralDevice.
	/// </summary>
	public interface IPeripheralDevice : ICloneable
	{
        string DeviceName { get; }
        string Description { get; }
        string DeviceAddress { get; }
        long BluetoothDeviceAddress { get; }
        PeripheralConnectionType ConnectType { get; }
        PeripheralDeviceType DeviceType { get; }
        PeripheralCategory PeripheralCategory { get; }
        bool CanUseBluetooth { get; }
        int COMPortIndex { get; }
        ConnectivityStatus ConnectivityStatus { get; }
        int DisplayOrder { get; }
    }
}
