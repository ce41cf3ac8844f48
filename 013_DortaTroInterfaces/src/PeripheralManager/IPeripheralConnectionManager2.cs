using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// Peripheral Connection Manager Interface. This interface provide submitting
	/// information regarding
	///   correctly submit.
	/// </summary>
	/// 
	[Obsolete("[28June12]: Deprecated, no longer need. See IPeripheralConnectionManager3 instead.")]
	public interface IPeripheralConnectionManager2
	{
		/// <summary>
		/// Get a list of paired device.
		/// </summary>
		/// <returns>List<PeripheralDevice></returns>
		List<PeripheralDevice> GetPairedDeviceList();

		/// <summary>
		/// Start Peripheral Discover.
		/// </summary>
		string StartPeripheralDiscovery();

		/// <summary>
		/// Cancel Peripheral Discover.
		/// </summary>
		/// <param name="taskID">
		/// The Peripheral Discover Task ID.
		/// </param>
		void CancelPeripheralDiscovery(string taskID);

		/// <summary>
		/// Peripheral Discovering Completed Event Handler.
		/// </summary>
		event DiscoverPeripheralsCompletedEventHandler DiscoverPeripheralsCompleted;

		/// <summary>
		/// Add a device to the paired device list.</summary>
		/// <param name="device"></param>
		/// <returns>Returns a GUID indicating the Task ID. If the add
		/// paired device commands failed, a null string is returned.</returns>
		string AddPairedDevice(PeripheralDevice device);

		/// <summary>
		/// Remove a device to the paired device list.</summary>
		/// <param name="device"></param>
		/// <returns>
		///   Returns a GUID indicating the Task ID. If the remove
		///   paired device commands failed, a null string is returned.
		/// </returns>
		string RemovePairedDevice(PeripheralDevice device);

		/// <summary>
		/// The two manager versions differ only in the reprogramming interface this method returns.
		/// </summary>
		IPeripheralReprogramming3 GetPeripheralReprogramming(HardwareType hardwareType);

		/// <summary>
		/// Refresh the reprogramming cache, which would trigger predownload to
		/// be reviewed in the background.
		/// </summary>
		void RefreshPeripheralReprogrammingCache();

		/// <summary>
		/// Obtains the unhandled reprogramming request, if any, and clear the unhandled reprogramming
		/// request flag associated to the hardware type.  Requests for unknown hardware types
		/// are evaluated when this method is called.  Any newly discovered hardware types will
		/// set the latest flags, and the earlier other hardware types may potentially be released
		/// even though they might have had outstanding requests earlier.  This call effectively
		/// clears the outstanding request that was being maintained, effectively assuming that the
		/// requests were handled.
		/// </summary>
		/// <param name="hardwareType">The media type for which the key is being requested.</param>
		/// <returns>True indicates that either download, or update of peripheral has
		/// been requested for the specified hardware, false otherwise.</returns>
		/// <exception cref="">InvalidOperationException</exception>
		/// <exception cref="">ArgumentOutOfRangeException</exception>
		bool GetAndClearUnhandledReprogrammingRequest(HardwareType hardwareType);

		/// <summary>
		/// Peripheral Device Pairing Event Arguments.
		/// </summary>
		event PairDeviceCompletedEventHandler PairDeviceCompleted;

		/// <summary>
		/// Device Status Changed Event Handler.
		/// </summary>
		event DeviceStatusChangedEventHandler DeviceStatusChanged;


		/// <summary>
		/// Subscribes to events indicating that an updated for the model reprogramming is available.
		/// Download or update of peripheral can then be initiated via the call to
		/// <see cref="GetPeripheralReprogramming"/>.
		/// </summary>
		event PeripheralReprogrammingRequestEventHandler3 PeripheralReprogrammingRequest;
	}
}
