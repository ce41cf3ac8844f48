using System;

namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// Peripheral Device Pairing Event Handler.
	/// </summary>
   [Obsolete("[June2013]: Deprecated, no longer need. See IPeripheralConnectionManager4 instead.")]
	public delegate void PairDeviceCompletedEventHandler(object sender, PairDeviceCompletedEventArgs eventArgs);
}
