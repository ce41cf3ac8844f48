/*
 * Obsolete delegate taking a sender and a PeripheralReprogrammingRequestEventArgs3;
 * IPeripheralConnectionManager2 and 3 expose events of this type.
 */
using System;

namespace DortaTro.Interfaces.PeripheralManager
{
   [Obsolete("[June2013]: Deprecated, no longer need. See IPeripheralConnectionManager4 instead.")]
	public delegate void PeripheralReprogrammingRequestEventHandler3(object sender, PeripheralReprogrammingRequestEventArgs3 eventArgs);
}
