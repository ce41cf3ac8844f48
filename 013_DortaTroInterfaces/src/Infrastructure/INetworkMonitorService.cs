using System;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Defines an interface to monitor network connectivity.
	/// </summary>
	public interface INetworkMonitorService
	{
		/// <summary>
		/// Event handler for network availability changing.
		/// </summary>
		event EventHandler<NetworkAvailabilityChangedEventArgs> NetworkAvailabilityChanged;

		/// <summary>
		/// Indicates whether you are connected to the Internet.
		/// </summary>
		bool IsConnectedToInternet { get; }

		/// <summary>
		/// Indicates whether you are successfully connected to any network.
		/// </summary>
		bool IsConnectedToNetwork { get; }
	}
}
