using System;

namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// Use ConnectionNotificationEventArgs instead to get rid of a bool.
	/// </summary>
	[Obsolete("[June2013]: Deprecated, no longer need. See EventHandler<ConnectionNotificationEventArgs2> instead.")]
	public delegate void DeviceRemovedDelegate(ConnectionNotificationEventArgs connectionEventArgs);
}
