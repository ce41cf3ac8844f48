/*
 * Obsolete delegate taking a sender and a DeviceStatusChangedEventArgs that carries hardware type
 * and connectivity status.
 */
using System;

namespace DortaTro.Interfaces.PeripheralManager
{
	[Obsolete("[June2013]: Deprecated, no longer need. See IPeripheralConnectionManager4 instead.")]
	public delegate void DeviceStatusChangedEventHandler(object sender, DeviceStatusChangedEventArgs eventArgs);
}
