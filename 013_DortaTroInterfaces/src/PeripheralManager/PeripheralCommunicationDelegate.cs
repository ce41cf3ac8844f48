using System;

namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// Use based on PeripheralCommunicationEventArgs instead. To hide two parameters
	/// that do not mean much.
	/// </summary>
	[Obsolete("[June2013]: Deprecated, no longer need. See EventHandler<PeripheralCommunicationEventArgs2> instead.")]
	public delegate void PeripheralCommunicationDelegate(PeripheralCommunicationEventArgs peripheralCommunicationArgs);
}
