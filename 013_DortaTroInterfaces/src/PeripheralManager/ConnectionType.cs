using System;

namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// Connection type between tablet and the peripheral device.
	/// </summary>
	[Obsolete("[June2013]: Deprecated, no longer need. See PeripheralConnectionType instead.")]
	public enum ConnectionType
	{
		/// <summary>
		/// USB connection.
		/// </summary>
		USB = 0,

		/// <summary>
		/// Bluetooth connection.
		/// </summary>
		Bluetooth = 1,
	}
}
