using System;

namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// Use DiscoverPeripheralCompletedEventArgs instead to get rid of bool.
	/// </summary>
   [Obsolete("[June2013]: Deprecated, no longer need. See EventHandler<DiscoverPeripheralsCompletedEventArgs> instead.")]
	public delegate void DiscoverPeripheralsCompletedEventHandler(object sender, DiscoverPeripheralsCompletedEventArgs eventArgs);
}
